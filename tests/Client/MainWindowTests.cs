/*
 * Checks the main window by itself: which buttons in pnlButtons are visible for each ViewType, and
 * that the licence list reads the store on Show and again after a dialog closes. Each test makes
 * its own ClientProfile, while LicenseTestBase keeps the licence store in a temp folder.
 */
using System.Linq;
using System.Windows.Forms;
using Ixvilix.Construction.Activation.ActClient;
using Ixvilix.Construction.Systems.License;
using Ixvilix.Construction.Tests.License;
using Xunit;

namespace Ixvilix.Construction.Tests.Client
{
    /// <summary>P2: the main window's licence list (the store is a temp folder) and its actions per ViewType.</summary>
    public class MainWindowTests : LicenseTestBase
    {
        /// <summary>
        /// ViewType 4 shows the buttons of 1 and 3 together, and btnSetting appears in every view.
        /// </summary>
        [Theory]
        [InlineData(1, "btnNew btnUpdate btnSetting")]
        [InlineData(2, "btnExport btnInstall btnSetting")]
        [InlineData(3, "btnProxy btnSetting")]
        [InlineData(4, "btnNew btnUpdate btnProxy btnSetting")]
        public void ShowsTheActionsOfTheViewType(int viewType, string actions)
        {
            using (new ClientProfile())
            using (AppMainFormClient form = new AppMainFormClient())
            {
                // Set after construction but before Show, so the form applies it when shown.
                AppSettingsClient.ProFile.Apps.ViewType = viewType;
                form.Show();
                // The names are joined in the panel's Controls order, so each expected string
                // fixes the order as well as the set.
                Assert.Equal(actions, string.Join(" ", ClientProfile.Field<Control>(form, "pnlButtons").Controls
                    .Cast<Control>().Where(button => button.Visible).Select(button => button.Name)));
            }
        }

        [Fact]
        public void ListsTheStoredLicencesAndReloadsAfterEachDialog()
        {
            using (new ClientProfile())
            using (AppMainFormClient form = new AppMainFormClient())
            {
                // Different indexes give separate files, so two licences of one package can be
                // stored side by side.
                SelriniaActivation.SaveLicense(SelriniaActivation.GetLicFileName(App, 1), new SelriniaLicenseFile { PackageName = "テスト", PackageAsmName = App, ProductKeyCode = "AAAA-BBBB-CCCC-0001" });
                form.Show();
                Assert.Equal(new[] { "AAAA-BBBB-CCCC-0001" }, Keys(form));

                SelriniaActivation.SaveLicense(SelriniaActivation.GetLicFileName(App, 2), new SelriniaLicenseFile { PackageName = "テスト", PackageAsmName = App, ProductKeyCode = "AAAA-BBBB-CCCC-0002" });
                // Changed while the form is open. After the settings dialog closes, even with
                // Cancel, the form re-reads ViewType (btnProxy shows) and the store (the second
                // key appears).
                AppSettingsClient.ProFile.Apps.ViewType = 3;
                using (new ModalAnswer())   // the settings dialog is closed with Cancel
                {
                    ClientProfile.Field<Button>(form, "btnSetting").PerformClick();
                }
                Assert.Equal(new[] { "AAAA-BBBB-CCCC-0001", "AAAA-BBBB-CCCC-0002" }, Keys(form));
                Assert.True(ClientProfile.Field<Button>(form, "btnProxy").Visible);
            }
        }

        private static string[] Keys(AppMainFormClient form)
        {
            // Sorted so the expected keys do not depend on the list's row order.
            return ClientProfile.Field<ListView>(form, "lvwLicense").Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).OrderBy(key => key).ToArray();
        }
    }
}
