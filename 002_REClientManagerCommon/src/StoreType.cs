/*
 * Kinds of mail store, with Unknown last at value 3.
 */
namespace REClientManager.Common
{
    public enum StoreType
    {
        Pst,
        Mapi,
        Exchange,
        Unknown
    }
}
