/*
 * Installer component run by setup that registers the add-in assembly for COM Interop, checks for
 * a supported mail client executable, writes version and migration flags to the stored
 * configuration, and creates per-user template folders. Install registers first and then records a
 * marker in the state dictionary. A later InstallException lets the setup engine call Rollback,
 * which reads that marker to decide whether to unregister. Commit rewrites the version and
 * migration settings, while Uninstall unregisters without consulting the marker. Each stage logs
 * entry and exit, and most side steps only log or swallow their own errors.
 */
namespace REClientManager
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Configuration.Install;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Runtime.InteropServices;

    using REClientManagerInstall;

    using Microsoft.Win32;

    /// <summary>
    ///    Registers the add-in assembly for COM Interop during installation.
    /// </summary>
    [RunInstaller(true)]
    public class InstallerIO : Installer
    {
        /// <summary>
        /// The Stateful Saver key for RECM Office Installation.
        /// </summary>
        private const string RecmWKey = "REClientManager.OutlookAddin.ComInterop";

        private const string RegKey = "Software\\Microsoft\\Windows\\CurrentVersion\\App Paths";

        /// <summary>
        /// Category passed to every log call in this class.
        /// </summary>
        private const string GeneralCategory = "General";

        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private IContainer components = null;

        public InstallerIO()
        {
            // Creates the container that Dispose releases when disposing is true.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Dispose(false) comes from finalization, where the container is left alone and only
            // the base class cleans up.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Create directories for logging if they don't exist.
        /// </summary>
        static InstallerIO()
        {
            // Runs once before the type is first used, so the fixed folder exists before any
            // installer override runs; a failure to create it is swallowed and setup continues.
            try
            {
                if (!Directory.Exists("C:\\RECM Logs"))
                {
                    Directory.CreateDirectory("C:\\RECM Logs");
                }
            }
            catch { }
        }
        #region Installer Overrides
        /// <summary>
        /// Order matters: base installers run first, then the assembly is registered with its code
        /// base path recorded, the marker is set, and only then is the client version checked, so a
        /// rejected version leads to a rollback that unregisters. Configuration and template
        /// failures are logged or ignored and do not fail the install.
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            string strInstallError;
            try
            {
                Log.LogMessageAlways(GeneralCategory, TraceEventType.Information, "Entering InstallerRECMClass::Install()");
                // based on the chain of command in Microsoft KB 317503, Install code must be invoked before
                // COM Interop is initialized
                
                base.Install(stateSaver);

                // register your assembly for COM Interop
                var r = new RegistrationServices();
                // A false result is logged and turned into an InstallException, aborting Install
                // before the marker is written, so Rollback will not try to unregister.
                if (!r.RegisterAssembly(GetType().Assembly, AssemblyRegistrationFlags.SetCodeBase))
                {
                    strInstallError = String.Format("Failed to register {0} assembly for COM Interop.", GetType().Assembly);
                    Log.LogMessageAlways(GeneralCategory, TraceEventType.Error, strInstallError);
                    throw new InstallException(strInstallError);
                }
                // From here on a failed install rolls back, and Rollback unregisters when it finds this marker.
                stateSaver[RecmWKey] = true;

                // Throws InstallException when the client is missing or too old; because the
                // marker is already set, the resulting rollback unregisters the assembly.
                CheckForInstalledOutlook();

                try
                {
                    // Everything in this block is best-effort: any exception is logged by the
                    // catch below and Install carries on with the template folders.
                    REClientManager.Common.Configuration.Load();

                    REClientManager.Common.Configuration.AppConfiguration.MigrationScheduled = "1";
                    // Determine whether or not this is a New Version Install
                    AssemblyName currentAssemblyInfo = (this.GetType().Assembly.GetName());
                    Version currentAssemblyVersion = currentAssemblyInfo.Version;

                    // A missing stored major version counts as 1, and so does one that does not
                    // parse as an integer.
                    string priorMajorVersionText = REClientManager.Common.Configuration.AppConfiguration.CurrentMajorVersion == null ? "1" : REClientManager.Common.Configuration.AppConfiguration.CurrentMajorVersion;
                    Int32 priorMajorVersion;
                    if (!Int32.TryParse(priorMajorVersionText, out priorMajorVersion))
                    {
                        priorMajorVersion = 1;
                    }

                    // Example: stored "1" with assembly version 2.0.x.x gives 1 < 2, so
                    // NewVersionInstalled becomes "1"; stored "2" with the same assembly leaves
                    // the flag as it was rather than resetting it to "0".
                    if (priorMajorVersion < currentAssemblyVersion.Major)
                    {
                        REClientManager.Common.Configuration.AppConfiguration.NewVersionInstalled = "1";
                    }

                    // The stored version is overwritten after the comparison, so running Install
                    // again with the same assembly no longer sees a new major version.
                    REClientManager.Common.Configuration.AppConfiguration.CurrentMajorVersion = currentAssemblyVersion.Major.ToString();
                    REClientManager.Common.Configuration.AppConfiguration.CurrentMinorVersion = currentAssemblyVersion.Minor.ToString();
                    // Logging is switched off in the saved configuration on each install that
                    // reaches this point.
                    REClientManager.Common.Configuration.AppConfiguration.LoggingEnabled = "0";
                    REClientManager.Common.Configuration.Save();
                }
                catch (Exception ex)
                {
                    Log.LogError(GeneralCategory, ex, true);
                }

                // Create templates directories if they don't exist
                try
                {
                    // Personal resolves to the documents folder of the user the installer runs as;
                    // CreateDirectory also creates missing parents and does nothing for folders
                    // that already exist, so repeated runs do not fail.
                    string userRootDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    string templateRootDirectory = Path.Combine(userRootDirectory, "RECM Templates");
                    Directory.CreateDirectory(templateRootDirectory);
                    string directoryName = Path.Combine(templateRootDirectory, "Client Templates");
                    Directory.CreateDirectory(directoryName);
                    directoryName = Path.Combine(templateRootDirectory, "Listing Templates");
                    Directory.CreateDirectory(directoryName);
                    directoryName = Path.Combine(templateRootDirectory, "Purchase Templates");
                    Directory.CreateDirectory(directoryName);
                }
                catch { }

                // These lines run only when nothing above threw; they record where and which build
                // of the assembly was registered.
                Log.LogMessageAlways(GeneralCategory, TraceEventType.Information, "InstallerRECMClass::Registered!");

                Log.LogMessageAlways(GeneralCategory, TraceEventType.Information, "Assembly Location:=" + this.GetType().Assembly.Location);
                Log.LogMessageAlways(GeneralCategory, TraceEventType.Information, "Assembly FullName:=" + this.GetType().Assembly.FullName);
                Log.LogMessageAlways(GeneralCategory, TraceEventType.Information, "Assembly Version:=" + this.GetType().Assembly.GetName().Version.ToString());
            }
            catch (Exception ex)
            {
                // Any exception escaping the steps above is logged and rethrown unchanged so the
                // setup engine sees the failure and can roll back.
                Log.LogError(GeneralCategory, ex, true);
                throw;
            }
            Log.LogMessageAlways(GeneralCategory, TraceEventType.Information, "Exiting InstallerRECMClass::Install()");
        }

        /// <summary>
        /// Add a value to the state saver that shows that installation was sucessful
        /// </summary>
        /// <param name="stateSaver"></param>
        public override void Commit(IDictionary stateSaver)
        {
            // Commit repeats the configuration update from Install but leaves NewVersionInstalled
            // and LoggingEnabled as Install stored them; configuration errors are only logged,
            // while other exceptions are logged and rethrown.
            try
            {
                Log.LogMessageAlways(GeneralCategory, TraceEventType.Information, "Entering InstallerRECMClass::Commit()");
                base.Commit(stateSaver);

                try
                {
                    REClientManager.Common.Configuration.Load();
                    REClientManager.Common.Configuration.AppConfiguration.MigrationScheduled = "1";

                    AssemblyName currentAssemblyInfo = (this.GetType().Assembly.GetName());
                    Version currentAssemblyVersion = currentAssemblyInfo.Version;
                    REClientManager.Common.Configuration.AppConfiguration.CurrentMajorVersion = currentAssemblyVersion.Major.ToString();
                    REClientManager.Common.Configuration.AppConfiguration.CurrentMinorVersion = currentAssemblyVersion.Minor.ToString();
                    REClientManager.Common.Configuration.Save();
                }
                catch (Exception ex)
                {
                    Log.LogError(GeneralCategory, ex, true);
                }

                // Rollback only unregisters when this marker exists and is true; Install has set it already.
                stateSaver[RecmWKey] = true;
            }
            catch (Exception ex)
            {
                Log.LogError(GeneralCategory, ex, true);
                throw;
            }

            Log.LogMessageAlways(GeneralCategory, TraceEventType.Information, "Exiting InstallerRECMClass::Commit()");
        }

        public override void Rollback(IDictionary stateSaver)
        {
            try
            {
                Log.LogMessageAlways(GeneralCategory, TraceEventType.Information, "Entering InstallerRECMClass::Rollback()");
                // Base rollback runs before unregistering, the reverse of Install, where base
                // install ran before registering.
                base.Rollback(stateSaver);

                // If the marker is absent, Install never registered the assembly, and
                // unregistering is skipped.
                if (stateSaver.Contains(RecmWKey))
                {
                    // A marker stored as false also skips unregistering.
                    if ((bool)stateSaver[RecmWKey])
                    {
                        var regService = new RegistrationServices();
                        // A failed unregister throws after base rollback has already run; the
                        // catch logs and rethrows, so the web page below is not opened.
                        if (!regService.UnregisterAssembly(GetType().Assembly))
                        {
                            throw new InstallException("Failed to unregister " + GetType().Assembly.ToString() + " assembly for COM Interop.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.LogError(GeneralCategory, ex, true);
                throw;
            }

            try
            {
                // Opens a fixed web address through the shell's default handler; any failure is
                // swallowed so rollback still completes.
                System.Diagnostics.Process.Start("https://www.kampyle.com/sifa/index.php?id=FEEDBACK_FORM_ID");
            }
            catch{}

            Log.LogMessageAlways(GeneralCategory, TraceEventType.Information, "Exiting InstallerRECMClass::Rollback()");
        }

        public override void Uninstall(IDictionary stateSaver)
        {
            try
            {
                Log.LogMessageAlways(GeneralCategory, TraceEventType.Information, "Entering InstallerRECMClass::Uninstall()");
                base.Uninstall(stateSaver);
                // Unlike Rollback, no marker is consulted: unregistration is attempted every time,
                // and a failure aborts the uninstall after logging.
                var regService = new RegistrationServices();
                if (!regService.UnregisterAssembly(GetType().Assembly))
                {
                    throw new InstallException("Failed to unregister " + GetType().Assembly.ToString() + " assembly for COM Interop.");
                }
            }
            catch (Exception ex)
            {
                Log.LogError(GeneralCategory, ex, true);
                throw;
            }

            try
            {
                // Same best-effort page launch as in Rollback; it is reached only when
                // unregistration succeeded.
                System.Diagnostics.Process.Start("https://www.kampyle.com/sifa/index.php?id=FEEDBACK_FORM_ID");
            }
            catch {}
            Log.LogMessageAlways(GeneralCategory, TraceEventType.Information, "Exiting InstallerRECMClass::Uninstall()");
        }
#endregion

        #region Private Modules
        /// <summary>
        /// Gets the executable path, then requires the file to exist, its version information to be
        /// readable, and its file version to reach the minimum; each failure shows
        /// BadVersionMessage and throws InstallException. The second argument to ShowMessage is
        /// true only when a readable version has major number 11.
        /// </summary>
        public void CheckForInstalledOutlook()
        {
            Log.LogMessageAlways(GeneralCategory, TraceEventType.Information, "Entering InstallerRECMClass::CheckForInstalledOutlook()");
            var oPath = GetOutlookPath();
            if (File.Exists(oPath))
            {
                FileVersionInfo fileVersion = null;
                try
                {
                    fileVersion = FileVersionInfo.GetVersionInfo(oPath);
                }
                catch { }
                if (fileVersion != null)
                {
                    // Example: a FileVersion of "11.0.8100.0" compares below the minimum, so the
                    // message is shown with the major-11 flag set; "12.0.4518.1014" passes.
                    var outlookVersion = new Version(fileVersion.FileVersion);
                    var minVersion = new Version("11.0.8160");
                    if (outlookVersion < minVersion)
                    {
                        var badVersionMessage = new BadVersionMessage();
                        badVersionMessage.ShowMessage("You must have at least Microsoft Outlook 2003 with SP3 to install RECM", (outlookVersion.Major == 11));
                        Log.LogMessageAlways(GeneralCategory, TraceEventType.Error, "Bad version");
                        throw new InstallException("Bad version");
                    }
                }
                else
                {
                    // Reached when GetVersionInfo threw; the flag is false because no version is
                    // known.
                    var badVersionMessage = new BadVersionMessage();
                    badVersionMessage.ShowMessage("You must have at least Microsoft Outlook 2003 with SP3 to install RECM", false);
                    Log.LogMessageAlways(GeneralCategory, TraceEventType.Error, "Bad version");
                    throw new InstallException("Bad version");
                }
            }
            else
            {
                // Also reached when GetOutlookPath returned an empty string, since File.Exists is
                // false for it.
                var badVersionMessage = new BadVersionMessage();
                badVersionMessage.ShowMessage("You must have at least Microsoft Outlook 2003 with SP3 to install RECM", false);
                Log.LogMessageAlways(GeneralCategory, TraceEventType.Error, "No Outlook");
                throw new InstallException("No Outlook");
            }
            Log.LogMessageAlways(GeneralCategory, TraceEventType.Information, "Exiting InstallerRECMClass::CheckForInstalledOutlook()");
        }

        /// <summary>
        /// Reads the default value of the App Paths entry for outlook.exe, first from the current
        /// user's hive and then, only if that gave nothing, from the local machine hive; returns an
        /// empty string when neither yields a value.
        /// </summary>
        private string GetOutlookPath()
        {
            Log.LogMessageAlways(GeneralCategory, TraceEventType.Information, "Entering InstallerRECMClass::GetOutlookPath()");
            var result = string.Empty;
            var path = "outlook.exe";
            var key = Registry.CurrentUser;
            try
            {
                key = key.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + path, false);
                if (key != null)
                {
                    // GetValue with an empty name reads the key's default value; if it is absent,
                    // ToString throws inside the try and result stays empty, which sends the
                    // lookup on to the machine hive.
                    result = key.GetValue(string.Empty).ToString();
                }
            }
            catch {}
            // The per-user key (or the root, when it could not be opened) is closed before the
            // machine-wide lookup reuses the variable.
            if (key != null)
            {
                key.Close();
            }
            // The machine hive root is assigned even when its lookup is skipped, so the close
            // below then applies to that root.
            key = Registry.LocalMachine;
            if (string.IsNullOrEmpty(result))
            {
                try
                {
                    key = key.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\" + path, false);
                    if (key != null)
                    {
                        result = key.GetValue(string.Empty).ToString();
                    }
                }
                catch {}
            }
            if (key != null)
            {
                key.Close();
            }
            Log.LogMessageAlways(GeneralCategory, TraceEventType.Information, "Exiting InstallerRECMClass::GetOutlookPath()");
            return result;
        }
        #endregion
    }
}
