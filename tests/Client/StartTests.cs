using System.Windows.Forms;
using ActivationServer;
using Ixvilix.Construction.Activation.ActClient;
using Xunit;

namespace Ixvilix.Construction.Tests.Client
{
    /// <summary>P1: the profile load and the splash's first server call.</summary>
    public class StartTests
    {
        [Fact]
        public void ProfileStartsWithDefaultsAndKeepsWhatIsSaved()
        {
            using (new ClientProfile())
            {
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
        public void SplashMakesTheFirstServerCallAtTheProfilesSite()
        {
            const string failure = "起動時初回通信エラー";
            using (new ClientProfile())
            using (ActivationServerStub server = ActivationServerStub.Start(0))
            {
                int failures = ClientProfile.EventLogCount(failure);
                AppSettingsClient.ProFile.Apps.SiteUriString = server.Uri.ToString();
                SplashScreen.ShowSplash();
                Assert.Equal(failures, ClientProfile.EventLogCount(failure));

                // Nothing listens there: the failed call is logged and startup goes on.
                AppSettingsClient.ProFile.Apps.SiteUriString = ClientProfile.DeadUri();
                SplashScreen.ShowSplash();
                Assert.Equal(failures + 1, ClientProfile.EventLogCount(failure));
                Assert.Empty(Application.OpenForms);
            }
        }
    }
}
