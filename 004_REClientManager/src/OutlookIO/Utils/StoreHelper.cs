using System;
using System.Text;
using REClientManager.Common;

namespace OutlookIO.Utils
{
    public class StoreHelper
    {
        /// <summary>
        /// The kind of store a store entry ID names: its hex digits hold the provider's DLL name
        /// (MSPST.DLL or MSUPST.DLL for personal folders, EMSMDB.DLL for an Exchange mailbox).
        /// </summary>
        public StoreType GetStorePath(string storeID)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i + 1 < storeID.Length; i += 2)
            {
                text.Append((char)Convert.ToByte(storeID.Substring(i, 2), 16));
            }

            string path = text.ToString().ToUpperInvariant();
            if (path.Contains("MSPST.DLL") || path.Contains("MSUPST.DLL"))
            {
                return StoreType.Pst;
            }

            return path.Contains("EMSMDB.DLL") ? StoreType.Exchange : StoreType.Unknown;
        }
    }
}
