/*
 * Describes one file attached to a campaign item, kept in the item's Attachments list, by ID,
 * file, file name and short path.
 */
using System;

namespace REClientManager.Common
{
    [Serializable]
    public class CampaignItemAttachments
    {
        public virtual Guid ID
        {
            get;
            set;
        }

        public virtual string File
        {
            get;
            set;
        }

        public virtual string FileName
        {
            get;
            set;
        }

        public virtual string ShortFilePath
        {
            get;
            set;
        }
    }
}
