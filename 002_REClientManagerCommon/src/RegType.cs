/*
 * Registration states, ordered so Unregistered is 0 and Release is 2.
 */
namespace REClientManager.Common
{
    public enum RegType
    {
        Unregistered,
        Beta,
        Release
    }
}
