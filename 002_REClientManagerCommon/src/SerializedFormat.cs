/*
 * Choices of serialization format; Binary is the default zero value.
 */
namespace REClientManager.Common
{
    public enum SerializedFormat
    {
        Binary,
        Document,
        Soap
    }
}
