/*
 * Names where folders are kept, with NotSelected as the zero default.
 */
namespace REClientManager.Common
{
    public enum RECMFoldersLocation
    {
        NotSelected,
        PublicFolders,
        ContactsFolder
    }
}
