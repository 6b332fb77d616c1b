using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Extensibility;
using OutlookIO.OutlookWrapper;

namespace REClientManager
{
    /// <summary>
    /// .NET Managed interop assembly to connect Outlook to ReClient Manager.
    /// </summary>
    [Guid("199FDF40-6E21-4657-A614-10AF29A2F826")]
    [ProgId("REClientManager.OutlookAddin")]
    [ComVisible(true)]
    public class OutlookAddin : IDTExtensibility2
    {
        /// <summary>
        /// Category name passed to every log call in this class.
        /// </summary>
        private const string GeneralCategory = "General";
        private object appObject;
        private object addinInstance;
        private OutlookApplication app;

        /// <summary>
        /// Initializes static members of the <see cref="OutlookAddin"/> class.
        /// </summary>
        static OutlookAddin()
        {
            // Creates the log folder once per process before any instance logs; any failure is
            // ignored so loading still goes on.
            try
            {
                if (!Directory.Exists(@"C:\RECM Logs"))
                {
                    Directory.CreateDirectory(@"C:\RECM Logs");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OutlookAddin"/> class.
        /// </summary>
        public OutlookAddin()
        {
            Log.LogInfo(GeneralCategory, "Entering OutlookAddin::OutlookAddin()");
            try
            {
                // Must run before any form is created, since these settings only take effect ahead
                // of the first window.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
            }
            catch (Exception ex)
            {
                Log.LogError(GeneralCategory, ex);
            }

            Log.LogInfo(GeneralCategory, "Exiting OutlookAddin::OutlookAddin()");
        }

        /// <summary>
        /// This method is called when the add-in is loaded into Outlook successfully.
        /// </summary>
        /// <param name="application">The outlook application that loadded this instance.</param>
        /// <param name="connectMode">Determines how the Add-In was loaded.</param>
        /// <param name="addInInst">The Com Add-in object for this instance.</param>
        /// <param name="custom">Per host custom data.</param>
        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            Log.LogInfo(GeneralCategory, "Entering OutlookAddin::OnConnection()");
            this.appObject = application;
            this.addinInstance = addInInst;

            // custom is always empty if you are using Outlook 97-2002.  
            // If you are using Outlook 2003 or later, then this value depends upon
            // where the add-in lives and how it is installed.
            if (!(connectMode == ext_ConnectMode.ext_cm_Startup))
            {
                this.OnStartupComplete(ref custom);
            }

            Log.LogInfo(GeneralCategory, "Exiting OutlookAddin::OnConnection()");
        }

        /// <summary>
        /// This method is called when the add-in is unloaded from Outlook.
        /// </summary>
        /// <param name="disconnectMode">This value depends on where the add-in lives 
        /// and how it is installed.
        /// This parameter is not supported for add-ins created in versions of
        /// Microsoft Visual Studio 2003 or in Outlook 97-2002.</param>
        /// <param name="custom">Per host custom data.</param>
        public void OnDisconnection(ext_DisconnectMode disconnectMode, ref Array custom)
        {
            Log.LogInfo(GeneralCategory, "Entering OutlookAddin::OnDisconnection()");
            // On host shutdown OnBeginShutdown has already been raised by the host, so it is only
            // called here for other unload reasons.
            if (!(disconnectMode == ext_DisconnectMode.ext_dm_HostShutdown))
            {
                this.OnBeginShutdown(ref custom);
            }

            this.addinInstance = null;
            this.appObject = null;
            Log.LogInfo(GeneralCategory, "Exiting OutlookAddin::OnDisconnection()");
        }

        /// <summary>
        /// This method is called when the host updates its collection of add-ins.
        /// Supported in Outlook 2003 and later.
        /// </summary>
        /// <param name="custom">Per host custom data.</param>
        public void OnAddInsUpdate(ref Array custom)
        {
            Log.LogInfo(GeneralCategory, "Entering OutlookAddin::OnAddInsUpdate()");
            Log.LogInfo(GeneralCategory, "Exiting OutlookAddin::OnAddInsUpdate()");
        }

        /// <summary>
        /// This method is called when the add-in has been successfully 
        /// loaded into the host application and all add-ins are loaded.
        /// </summary>
        /// <param name="custom">Per host custom data.</param>
        public void OnStartupComplete(ref Array custom)
        {
            Log.LogInfo(GeneralCategory, "Entering OutlookAddin::OnStartupComplete()");
            try
            {
                // A wrapper failure is logged and rethrown so Outlook sees the load fail.
                this.app = new OutlookApplication(this.appObject);
            }
            catch (Exception ex)
            {
                Log.LogError(GeneralCategory, ex);
                throw;
            }

            // The logged exit message is written before throwing so the log shows the method
            // ended.
            if (this.app.Version < 9.0)
            {
                Log.LogInfo(GeneralCategory, "Exiting OutlookAddin::OnStartupComplete()");
                throw new ApplicationException("This version of Outlook is not supported. Required version is 9.0 or later.");
            }

            // The menu is deleted first so a menu left over from an earlier session is not
            // duplicated when added again.
            this.app.DeleteMenu();
            this.app.CreateRECMFolders2(true);
            this.app.AddMenu();
            this.app.Init();
            Log.LogInfo(GeneralCategory, "Exiting OutlookAddin::OnStartupComplete()");
        }

        /// <summary>
        /// This method is called before the addin is unloaded.
        /// </summary>
        /// <param name="custom">Per host custom data.</param>
        public void OnBeginShutdown(ref Array custom)
        {
            Log.LogInfo(GeneralCategory, "Entering OutlookAddin::OnBeginShutdown()");
            try
            {
                // Errors are logged and swallowed so shutdown can continue; app may be null if
                // startup failed, which ends up here too.
                this.app.CleanUp();
                this.app.DeleteMenu();
            }
            catch (Exception ex)
            {
                Log.LogError(GeneralCategory, ex);
            }

            Log.LogInfo(GeneralCategory, "Exiting OutlookAddin::OnBeginShutdown()");
        }
    }
}
