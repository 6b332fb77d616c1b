using System;

using Outlook = Microsoft.Office.Interop.Outlook;

namespace REClientManager.Common
{
    public static partial class Utils
    {
        /// <summary>
        /// The major version of the host, e.g. 12 for Outlook 2007 ("12.0.0.4518").
        /// </summary>
        public static int GetVersionOfApplication(Outlook.Application application)
        {
            return int.Parse(application.Version.Split('.')[0]);
        }
    }
}
