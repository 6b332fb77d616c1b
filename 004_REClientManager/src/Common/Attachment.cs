using System;

namespace REClientManager.Common
{
    /// <summary>
    /// A document attached to a listing or a purchase: its name as shown in the list and the path it opens from.
    /// </summary>
    [Serializable]
    public class Attachment
    {
        public string FileName { get; set; }

        public string FilePath { get; set; }
    }
}
