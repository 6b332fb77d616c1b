using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using RECM.Tests.Helpers;
using REClientManager;
using REClientManager.Common;
using REClientManagerInstall;
using Xunit;

namespace RECM.Tests
{
    // Install and Uninstall stop at COM registration on Mono (NotImplementedException); their other steps are run here.
    public class InstallerTests
    {
        const string Marker = "REClientManager.OutlookAddin.ComInterop";

        // App Paths\outlook.exe (Mono's registry under ~/.mono/registry) names a copy of the file; null: no key.
        static void SetOutlook(string file)
        {
            const string appPath = @"Software\Microsoft\Windows\CurrentVersion\App Paths\outlook.exe";
            Registry.CurrentUser.DeleteSubKeyTree(appPath, false);
            if (file == null)
                return;
            var exe = Path.Combine(Path.GetTempPath(), "outlook.exe");
            File.Copy(file, exe, true);
            using (var key = Registry.CurrentUser.CreateSubKey(appPath))
                key.SetValue(string.Empty, exe);
        }

        [Fact]
        public void OutlookOf2003Sp3OrLaterPasses()
        {
            // The Outlook stand-in carries file version 16.0.0.0.
            SetOutlook(typeof(Microsoft.Office.Interop.Outlook.Application).Assembly.Location);
            Assert.Equal(0, Modal.Answer(() => new InstallerIO().CheckForInstalledOutlook(), f => { }));
        }

        [Theory]
        [InlineData(true, "Bad version")]
        [InlineData(false, "No Outlook")]
        public void OlderOrMissingOutlookIsToldAndRefused(bool older, string refusal)
        {
            // REClientManagerInstall.dll has file version 1.0.0.0.
            SetOutlook(older ? typeof(BadVersionMessage).Assembly.Location : null);
            InstallException error = null;
            string told = null;
            Modal.Answer(() => error = Assert.Throws<InstallException>(() => new InstallerIO().CheckForInstalledOutlook()),
                f => { told = Modal.Find<Label>(f, "lblMessage").Text; Modal.Click(f, "btnOK"); });
            Assert.Equal(refusal, error.Message);
            Assert.Equal("You must have at least Microsoft Outlook 2003 with SP3 to install RECM", told);
        }

        [Fact]
        public void CommitWritesSettingsAndTheMarkerThatRollbackReads()
        {
            Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RECM"));
            Configuration.Load();
            Configuration.AppConfiguration.MigrationScheduled = "0";
            Configuration.AppConfiguration.CurrentMajorVersion = "1";
            Configuration.Save();
            var state = new Hashtable();
            new InstallerIO().Commit(state);
            new InstallerIO().Commit(state); // as after Install, which saves the marker once registered

            Configuration.Load();
            Assert.Equal("1", Configuration.AppConfiguration.MigrationScheduled);
            Assert.Equal("3", Configuration.AppConfiguration.CurrentMajorVersion);
            Assert.Equal("6", Configuration.AppConfiguration.CurrentMinorVersion);
            // With the marker Rollback goes on to unregister (not implemented by Mono); without it, registration is left alone.
            Assert.Throws<NotImplementedException>(() => new InstallerIO().Rollback(state));
            new InstallerIO().Rollback(new Hashtable());
        }

        [Fact]
        public void RecmInstallerCommitWritesTheMarker()
        {
            var state = new Hashtable();
            new InstallerRECMClass().Commit(state);
            Assert.Equal(true, state[Marker]);
            // Install sets the marker once registered; Commit then keeps it.
            new InstallerRECMClass().Commit(state);
        }
    }
}
