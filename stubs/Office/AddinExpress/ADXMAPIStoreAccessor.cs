// Replacement for AddinExpress.MAPI.ADXMAPIStoreAccessor (Add-in Express MAPI Store Accessor, an outside library that
// can't be had): reaches a folder's MAPI properties in the Outlook stand-in.
using System;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.MAPI
{
    public partial class ADXMAPIStoreAccessor
    {
        public bool Initialized { get; private set; }

        public void Initialize(bool useOutlookSession)
        {
            Initialized = true;
        }

        public void LogOff()
        {
            Initialized = false;
        }

        /// <summary>The MAPI side of an Outlook folder; throws when not initialized, as the library does.</summary>
        public Folder GetMapiFolder(MAPIFolder folder)
        {
            if (!Initialized)
            {
                throw new InvalidOperationException("The MAPI store accessor is not initialized.");
            }
            return new Folder(folder);
        }
    }
}
