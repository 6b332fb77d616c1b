using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Configuration.Install;
using System.Reflection;
using System.ComponentModel;
using System.Security.Permissions;
using System.Diagnostics;
using Microsoft.Win32;
using System.IO;

namespace REClientManagerInstall
{
    /// <summary>
    /// RunInstaller(true) marks this class for installer tools such as InstallUtil, which then call
    /// Install, Commit, Rollback and Uninstall on it, with Rollback after a failed Install and
    /// Uninstall on removal.
    /// </summary>
    [System.ComponentModel.RunInstaller(true)]
	public class InstallerRECMClass :System.Configuration.Install.Installer
	{
        /// <summary>
        /// Saved-state key that records a successful COM registration of RECMOutlookIO; Rollback
        /// unregisters only when this key is present and true.
        /// </summary>
        private const string RECM_W_KEY = "REClientManager.OutlookAddin.ComInterop";

        /// <summary>
        /// Runs once, before the first instance is built, so every Trace call in this class writes
        /// to the log file; clearing the listeners first drops the default output so only this file
        /// receives messages.
        /// </summary>
        static InstallerRECMClass()
        {
            Trace.Listeners.Clear();
            // The folder must exist before the listener below opens the log file inside it.
            if (!Directory.Exists(@"C:\RECM Logs"))
            {
                Directory.CreateDirectory(@"C:\RECM Logs");
            }
            System.Diagnostics.TextWriterTraceListener tw1 = new 
                System.Diagnostics.TextWriterTraceListener(@"C:\RECM Logs\RECM.log");
            tw1.TraceOutputOptions = TraceOptions.None;
            Trace.Listeners.Add(tw1);
            // Flushing after each write keeps entries logged just before a rethrown exception,
            // even if the installer process ends right after.
            Trace.AutoFlush = true; 
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

		public InstallerRECMClass()
		{
			InitializeComponent();
		}

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            try
            {
                
                Trace.TraceInformation("InstallerRECMClass::Install()");
                // The base call runs first, so any nested installers are handled before the COM
                // registration below.
                base.Install(stateSaver);

                RegistrationServices regAsm = new RegistrationServices();

                // RegisterAssembly returns false when the assembly has nothing to register, and
                // that case is turned into an InstallException; SetCodeBase writes the file path
                // into the registry so COM can load the assembly from its install folder.
                // Assembly.Load is repeated on each use and throws if RECMOutlookIO cannot be
                // resolved, which the catch below logs.
                if (!regAsm.RegisterAssembly (Assembly.Load("RECMOutlookIO"),
                    AssemblyRegistrationFlags.SetCodeBase)) 
                {
					Trace.TraceError("InstallerRECMClass::Failed to register()");
                    throw new InstallException("Failed to register "+Assembly.Load("RECMOutlookIO").ToString()
                        +" assembly for COM Interop.");
                }
                // From here on a failed install rolls back, and Rollback unregisters when it finds this flag.
                stateSaver[RECM_W_KEY] = true;
                Trace.TraceInformation("InstallerRECMClass::Registered!");
                Trace.TraceInformation("Assembly Location:="+Assembly.Load("RECMOutlookIO").Location);
                Trace.TraceInformation("Assembly FullName:="+Assembly.Load("RECMOutlookIO").FullName);
                Trace.TraceInformation("Assembly Version:="+Assembly.Load("RECMOutlookIO").GetName().Version.ToString());
            }
            catch (Exception ex )
            {
                
                Trace.TraceError("Install error: "+ex.Message);
                // The bare throw keeps the original stack trace, and the exception escaping
                // Install is what makes the installer framework roll back.
                throw ;
            }
        }

        public override void Commit(System.Collections.IDictionary stateSaver)
        {
            try
            {
                Trace.TraceInformation("InstallerRECMClass::Commit()");
                base.Commit(stateSaver);
                // This flag is what Rollback reads before it unregisters; Install has set it
                // already, and the indexer keeps it without throwing.
                stateSaver[RECM_W_KEY] = true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("Commit error: "+ex.Message);
                throw;
            }
        }

        public override void Rollback(System.Collections.IDictionary stateSaver)
        {
            try
            {
                Trace.TraceInformation("InstallerRECMClass::Rollback()");
                base.Rollback(stateSaver);
                // Contains is checked first because the key is missing when Install failed before
                // registration, and then there is nothing to undo.
                if(stateSaver.Contains(RECM_W_KEY) && ((bool)stateSaver[RECM_W_KEY]))
                {
                    RegistrationServices regAsm = new RegistrationServices();
                    // A failed unregistration is reported as an InstallException, which the catch
                    // below logs and rethrows.
                    if(!regAsm.UnregisterAssembly(Assembly.Load("RECMOutlookIO")))
                    {
                        throw new InstallException("Failed to unregister "+Assembly.Load("RECMOutlookIO").ToString()
                            +" assembly for COM Interop.");
                    }
                }
            }
            catch(Exception ex)
            {
                Trace.TraceError("Rollback error: "+ex.Message);
                throw;
            }
        }

        public override void Uninstall(System.Collections.IDictionary stateSaver)
        {

            try
            {
                Trace.TraceInformation("CustomActions::Uninstall()");

                // Unlike Rollback, Uninstall checks no saved flag and always tries to unregister,
                // throwing if UnregisterAssembly returns false.
                base.Uninstall(stateSaver);
                RegistrationServices regAsm = new RegistrationServices();
                if (!regAsm.UnregisterAssembly(Assembly.Load("RECMOutlookIO")))
                {
                    throw new InstallException("Failed to unregister " + Assembly.Load("RECMOutlookIO").ToString()
                        + " assembly for COM Interop.");
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Uninstall error: "+ex.Message);
                throw;
            }

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only an explicit Dispose call passes true here; the designer container is disposed
            // only then, and the base class always runs.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

	}
}
