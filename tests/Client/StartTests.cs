/*
 * Runs the client's start-up and its pieces: the assembly entry point with a saved profile, the
 * profile's defaults and save/load round trip, and the splash screen's first server call when it
 * cannot connect. A Windows Forms timer ends the entry point's message loop: it waits for the
 * visible main window, records its visible buttons and closes it.
 */
using System.Linq;
using System.Windows.Forms;
using ActivationServer;
using Ixvilix.Construction.Activation.ActClient;
using Xunit;

namespace Ixvilix.Construction.Tests.Client
{
    /// <summary>P1: the program's start, the profile load and the splash's first server call.</summary>
    public class StartTests
    {
        [Fact]
        public void MainLoadsTheProfileShowsTheSplashAndRunsTheMainWindow()
        {
            // The event log outlives each test, so the tests compare counts from before and after
            // rather than absolute numbers.
            const string failure = "起動時初回通信エラー";
            using (new ClientProfile())
            using (ActivationServerStub server = ActivationServerStub.Start(0))
            using (Timer timer = new Timer { Interval = 50 })
            using (ModalAnswer answers = new ModalAnswer())
            {
                int failures = ClientProfile.EventLogCount(failure);
                AppSettingsClient.ProFile.Apps.SiteUriString = server.Uri.ToString();
                AppSettingsClient.ProFile.Apps.ViewType = 2;
                AppSettingsClient.SaveProFile();
                // Only what Main loads from the file reaches the stand-in and shows the view type's buttons.
                AppSettingsClient.ProFile.Apps.SiteUriString = ClientProfile.DeadUri();
                AppSettingsClient.ProFile.Apps.ViewType = 1;
                string[] shown = null;
                // Ticks run on the UI thread inside the loop the entry point starts. Until the
                // main window is visible, for example while the splash is shown, the tick does
                // nothing.
                timer.Tick += delegate
                {
                    Form main = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form is AppMainFormClient && form.Visible);
                    if (main == null) return;
                    shown = main.Controls.Find("pnlButtons", false)[0].Controls.Cast<Control>().Where(c => c.Visible).Select(c => c.Name).ToArray();
                    // The test relies on closing the main window to make the entry point's call
                    // return.
                    main.Close();
                };
                timer.Start();

                typeof(AppSettingsClient).Assembly.EntryPoint.Invoke(null, null);

                // No message and no new logged failure mean the first call reached the server at
                // the saved address.
                Assert.Empty(answers.Messages);
                Assert.Equal(new[] { "btnExport", "btnInstall", "btnSetting" }, shown);
                Assert.Equal(failures, ClientProfile.EventLogCount(failure));
            }
        }

        [Fact]
        public void ProfileStartsWithDefaultsAndKeepsWhatIsSaved()
        {
            using (new ClientProfile())
            {
                // Loading from an empty folder resets ExportFilePath, which ClientProfile had set,
                // back to the default checked below.
                AppSettingsClient.LoadProFile();
                AppSettingsClient profile = AppSettingsClient.ProFile;
                Assert.Equal(1, profile.Apps.ViewType);
                Assert.Equal(0, profile.Proxy.ProxyType);
                Assert.Equal(30, profile.Apps.TimeOutSeconds);
                Assert.Equal(profile.Apps.GetDefaultExportFilePathString(), profile.Apps.ExportFilePath);
                Assert.Null(profile.User.CampanyName);

                profile.Apps.ViewType = 3;
                profile.Proxy.ProxyType = 2;
                profile.Proxy.PortNo = 8080;
                profile.User.Tel = "03-0000-0000";
                // Saving and loading again shows the changed values survive the file.
                AppSettingsClient.SaveProFile();
                AppSettingsClient.LoadProFile();

                profile = AppSettingsClient.ProFile;
                Assert.Equal(3, profile.Apps.ViewType);
                Assert.Equal(2, profile.Proxy.ProxyType);
                Assert.Equal(8080, profile.Proxy.PortNo);
                Assert.Equal("03-0000-0000", profile.User.Tel);
            }
        }

        [Fact]
        public void SplashLogsAFailedFirstCallAndGoesOn()
        {
            const string failure = "起動時初回通信エラー";
            using (new ClientProfile())
            {
                int failures = ClientProfile.EventLogCount(failure);
                AppSettingsClient.ProFile.Apps.SiteUriString = ClientProfile.DeadUri();
                // Against the dead address, ShowSplash returns after the failed call; the failure
                // is logged once and no window is left open.
                SplashScreen.ShowSplash();
                Assert.Equal(failures + 1, ClientProfile.EventLogCount(failure));
                Assert.Empty(Application.OpenForms);
            }
        }
    }
}
