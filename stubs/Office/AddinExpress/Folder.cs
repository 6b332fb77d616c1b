// Replacement for AddinExpress.MAPI.Folder: a folder's MAPI properties. PR_DEF_POST_MSGCLASS (0x36E5001E) sets the
// folder's default message class (a new item added there without one gets it), PR_DEF_POST_DISPLAYNAME (0x36E6001E)
// the display name of that default form.
namespace AddinExpress.MAPI
{
    public partial class Folder
    {
        public const uint PR_DEF_POST_MSGCLASS = 0x36E5001E;
        public const uint PR_DEF_POST_DISPLAYNAME = 0x36E6001E;

        private readonly Microsoft.Office.Interop.Outlook.MAPIFolder folder;

        internal Folder(Microsoft.Office.Interop.Outlook.MAPIFolder folder)
        {
            this.folder = folder;
        }

        public bool SetProperty(uint propTag, object value)
        {
            switch (propTag)
            {
                case PR_DEF_POST_MSGCLASS:
                    folder.DefaultMessageClass = (string)value;
                    return true;
                case PR_DEF_POST_DISPLAYNAME:
                    folder.DefaultFormDisplayName = (string)value;
                    return true;
                default:
                    return false;
            }
        }
    }
}
