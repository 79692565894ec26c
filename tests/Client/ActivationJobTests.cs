/*
 * Drives the main window's activation jobs from start to finish. Each test seeds the licence
 * store, sets ViewType and clicks a button through Run. ModalAnswer then answers each modal window
 * in the order the answers are passed: a DialogResult for a message box, a Press action for a
 * RequestActivationDialog, or a path string where the job asks for a file. Requests go to
 * ActivationServerStub through HttpRelay, so relay.Bodies keeps every request body, and Sent
 * decrypts the licences inside them. Run stores the keys left in the list in listed, which each
 * test checks after the job.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using ActivationServer;
using Ixvilix.Construction.Activation.ActClient;
using Ixvilix.Construction.Systems.License;
using Ixvilix.Construction.Tests.License;
using Ixvilix.Construction.Tests.Shared;
using Ixvilix.Construction.Windows.Controls;
using Xunit;

namespace Ixvilix.Construction.Tests.Client
{
    /// <summary>
    /// P3-P8: the activation jobs started from the main window, against the licence-server stand-in (it always refuses
    /// with Error_1100) behind a relay that keeps what the program sent. The licence store is a temp folder
    /// (LicenseTestBase); the profile is a fresh one (ClientProfile) with the applicant's details as its defaults.
    /// </summary>
    public class ActivationJobTests : LicenseTestBase, IDisposable
    {
        /// <summary>
        /// Key is the key of the licence the tests put in the store. OtherKey is never stored, so
        /// the dialog's already-listed check lets it through.
        /// </summary>
        private const string Key = "ABCD-EFGH-JKLM-NPQR";
        private const string OtherKey = "WXYZ-2345-6789-STUV";

        /// <summary>
        /// Field initializers run before the constructor body, so the fresh profile and its loaded
        /// defaults are in place before the constructor writes to AppSettingsClient.ProFile.
        /// </summary>
        private readonly ClientProfile profile = new ClientProfile();
        private readonly ActivationServerStub server = ActivationServerStub.Start(0);
        /// <summary>
        /// Assigned in the constructor because it needs server.Uri, and a field initializer cannot
        /// read another instance field.
        /// </summary>
        private readonly HttpRelay relay;
        /// <summary>
        /// Set by Run: the second column of each row left in the licence list after the job.
        /// </summary>
        private string[] listed;

        public ActivationJobTests()
        {
            relay = new HttpRelay(server.Uri);
            // Every request goes to the relay rather than straight to the server, so relay.Bodies
            // shows exactly what the program sent.
            AppSettingsClient.ProFile.Apps.SiteUriString = relay.Uri.ToString();
            // These become the request dialog's starting values; P3 and P4 check that they reach
            // the request unchanged.
            AppSettingsClient.ProFile.User.CampanyName = "テスト建設";
            AppSettingsClient.ProFile.User.Person = "山田";
            AppSettingsClient.ProFile.User.Tel = "03-0000-0000";
        }

        /// <summary>
        /// Hides LicenseTestBase's Dispose. Because this class lists IDisposable again, an
        /// interface call reaches this method, which must call base.Dispose itself so the temp
        /// licence store is still removed.
        /// </summary>
        public new void Dispose()
        {
            relay.Dispose();
            server.Dispose();
            profile.Dispose();
            base.Dispose();
        }

        [Fact]
        public void P3_NewActivationSendsTheEncryptedRequestAndDeletesTheRefusedKeysLicence()
        {
            // A licence for Key issued to another PC, stored at index 0, so typing Key in the
            // dialog raises the already-listed question.
            WriteLicense(OtherPcLicense(Key), 0);

            // The answers go in order: Press types Key and sends; Yes goes on past the
            // already-listed question; OK accepts the send confirmation; Yes answers the YesNo
            // refusal, which leads to deleting the stored licence.
            List<ModalAnswer.Message> messages = Run(1, "btnNew",
                Press("btnApplicate", Key), DialogResult.Yes, DialogResult.OK, DialogResult.Yes);

            Assert.Equal(3, messages.Count);
            Assert.StartsWith("入力したプロダクトキーは既に一覧に存在します。", messages[0].Text);
            Assert.StartsWith("入力した内容で申請を行います。", messages[1].Text);
            Assert.Contains("キー【" + Key + "】", messages[2].Text);
            Assert.Equal(MessageBoxButtons.YesNo, messages[2].Buttons);
            SelriniaLicenseFile sent = Assert.Single(Sent());
            // The raw body never contains the key in plain text, yet Sent recovers it, so the
            // licence travels encrypted.
            Assert.DoesNotContain(Key, relay.Bodies.Single());
            Assert.Equal(Key, sent.ProductKeyCode);
            Assert.Equal("テスト建設", sent.UserCampanyName);
            Assert.Equal("山田", sent.UserPerson);
            Assert.Equal("03-0000-0000", sent.UserTel);
            // The hash is this machine's, not the stored licence's "other PC", so the request is
            // built from the current machine.
            Assert.Equal(SelriniaActivation.CollectComputerDiagnostics(null).HardwareHash, sent.HardwareHash);
            // Answering Yes to the refusal removes both the licence file and its info file, and
            // the list is left empty.
            Assert.False(File.Exists(SelriniaActivation.GetLicFileName(App)));
            Assert.False(File.Exists(SelriniaActivation.GetLicInfoFileName(App)));
            Assert.Empty(listed);
        }

        [Fact]
        public void P3_DialogChecksTheInputBeforeAskingToSend()
        {
            WriteLicense(OtherPcLicense(Key), 0);
            // With the applicant's details cleared, the dialog starts with empty fields and each
            // missing one is reported in turn.
            AppSettingsClient.ProFile.User.CampanyName = null;
            AppSettingsClient.ProFile.User.Person = null;
            AppSettingsClient.ProFile.User.Tel = null;
            // The dialog is shown modelessly so the test can press its send button again and
            // again. The seven answers line up with the seven messages checked below.
            using (RequestActivationDialog dialog = new RequestActivationDialog(RequestActivationDialog.FunctionMode.New))
            using (ModalAnswer answers = new ModalAnswer(DialogResult.OK, DialogResult.No, DialogResult.Yes,
                DialogResult.OK, DialogResult.OK, DialogResult.OK, DialogResult.Cancel))
            {
                dialog.Show();
                Button send = ClientProfile.Field<Button>(dialog, "btnApplicate");
                SelriniaComboBox key = ClientProfile.Field<SelriniaComboBox>(dialog, "cboProductKeyCode");
                // A key of two groups instead of four fails the first check, before the list is
                // consulted.
                key.Text = "ABCD-EFGH";
                send.PerformClick();
                key.Text = Key;
                send.PerformClick();    // installed: No stops here
                send.PerformClick();    // Yes goes on to the next check
                // OtherKey is not in the store, so the already-listed question no longer appears
                // and the checks reach the applicant fields.
                key.Text = OtherKey;
                // Only the plant name is filled: the check is satisfied by either the company or
                // the plant name.
                ClientProfile.Field<SelriniaTextBox>(dialog, "txtUserPlantName").Value = "第一工場";
                send.PerformClick();
                ClientProfile.Field<SelriniaTextBox>(dialog, "txtUserPerson").Value = "山田";
                send.PerformClick();
                ClientProfile.Field<SelriniaTextBox>(dialog, "txtUserTel").Value = "03-0000-0000";
                send.PerformClick();    // the confirmation, answered Cancel

                // Only each message's first sentence is compared: the text is split at '。' and the
                // mark is added back.
                Assert.Equal(new[] {
                    "プロダクトキーが正しく入力されていません。",
                    "入力したプロダクトキーは既に一覧に存在します。",
                    "入力したプロダクトキーは既に一覧に存在します。",
                    "会社名またはプラント名が入力されていません。",
                    "担当者名が入力されていません。",
                    "電話番号が入力されていません。",
                    "入力した内容で申請を行います。" }, answers.Messages.Select(message => message.Text.Split('。')[0] + "。"));
                // Every queued answer was used. After Cancel on the confirmation the dialog is
                // still open, and nothing was sent.
                Assert.True(answers.Messages.All(message => message.Answered));
                Assert.True(dialog.Visible);
            }
            Assert.Empty(relay.Bodies);
        }

        [Fact]
        public void P4_ExportSavesARequestFileThatLoadsWithTheFormsValues()
        {
            // Lies under the profile's export folder; the path is the answer to the save dialog.
            string file = profile.Folder["export/request.lia"];

            // ViewType 2 shows btnExport. OK accepts the creation message, and file answers the
            // save dialog.
            List<ModalAnswer.Message> messages = Run(2, "btnExport", Press("btnApplicate", Key), DialogResult.OK, file);

            Assert.StartsWith("入力した内容で申請ファイルを作成します。", messages.Single().Text);
            // The saved file loads back with the form's key, the applicant values and this
            // machine's hash.
            SelriniaLicenseFile request = SelriniaActivation.LoadLicense(file);
            Assert.Equal(Key, request.ProductKeyCode);
            Assert.Equal("テスト建設", request.UserCampanyName);
            Assert.Equal("山田", request.UserPerson);
            Assert.Equal("03-0000-0000", request.UserTel);
            Assert.Equal(SelriniaActivation.CollectComputerDiagnostics(null).HardwareHash, request.HardwareHash);
            // Exporting never contacts the server.
            Assert.Empty(relay.Bodies);
        }

        [Fact]
        public void P5_RenewSendsTheChosenLicenceWithItsKeyReadOnly()
        {
            SelriniaLicenseFile license = OtherPcLicense(Key);
            WriteLicense(license, 0);
            bool readOnly = false;
            string shown = null;

            // Press passes no key, so the key comes from the selected licence. look reads the
            // combo box before the press: it must show Key and be read-only. OK confirms the
            // renewal; No answers the refusal, so the licence is kept.
            List<ModalAnswer.Message> messages = Run(1, "btnUpdate", Press("btnApplicate", null, form =>
            {
                SelriniaComboBox key = ClientProfile.Field<SelriniaComboBox>(form, "cboProductKeyCode");
                readOnly = key.ReadOnly;
                shown = key.Text;
            }), DialogResult.OK, DialogResult.No);

            Assert.True(readOnly);
            Assert.Equal(Key, shown);
            Assert.StartsWith("ライセンスの更新を行います。", messages[0].Text);
            Assert.Contains("キー【" + Key + "】", messages[1].Text);
            SelriniaLicenseFile sent = Assert.Single(Sent());
            Assert.Equal(Key, sent.ProductKeyCode);
            // The request carries the stored licence's package and person, not the profile's
            // applicant details.
            Assert.Equal(App, sent.PackageAsmName);
            Assert.Equal(license.UserPerson, sent.UserPerson);
            // Because No was answered to the refusal, the licence stays installed and still
            // listed.
            Assert.True(SelriniaActivation.ExistsEnvironment(App));
            Assert.Equal(new[] { Key }, listed);
        }

        [Fact]
        public void P6_DeleteRemovesTheChosenLicenceAndItsInfoFile()
        {
            WriteLicense(OtherPcLicense(Key), 0);

            // btnLicDelete in the dialog opened by btnUpdate works on the selected licence; OK
            // accepts the delete question.
            List<ModalAnswer.Message> messages = Run(1, "btnUpdate", Press("btnLicDelete", null), DialogResult.OK);

            Assert.Equal("このライセンスを削除してよろしいですか？", messages.Single().Text);
            Assert.False(File.Exists(SelriniaActivation.GetLicFileName(App)));
            Assert.False(File.Exists(SelriniaActivation.GetLicInfoFileName(App)));
            Assert.Empty(listed);
            Assert.Empty(relay.Bodies);
        }

        [Fact]
        public void P7_ProxyActivationSendsTheOtherPcsRequestFileAndShowsTheRefusal()
        {
            // A request file for OtherKey from another PC, saved where the open dialog will be
            // answered with its path.
            SelriniaLicenseFile request = OtherPcLicense(OtherKey);
            string file = profile.Folder["export/other.lia"];
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            SelriniaActivation.SaveLicense(file, request);

            // ViewType 3 shows btnProxy. file answers the open dialog, and OK dismisses the
            // refusal.
            List<ModalAnswer.Message> messages = Run(3, "btnProxy", file, DialogResult.OK);

            // Comparing ToString shows the request reached the server exactly as it was saved.
            Assert.Equal(request.ToString(), Assert.Single(Sent()).ToString());
            Assert.Contains("キー【" + OtherKey + "】", messages.Single().Text);
            // The message shown ends with the server's refusal text.
            Assert.EndsWith(ActivationServerStub.RefusalMessage, messages.Single().Text);
            Assert.Empty(listed);
        }

        [Fact]
        public void P8_InstallsALicenceFileAndRefusesAnOlderOne()
        {
            // This machine's licence, long expired: installed, it passes no check.
            SelriniaLicenseFile license = MachineLicense();
            license.ProductKeyCode = Key;
            license.ExpiredDate = new DateTime(2000, 1, 1);
            string newer = profile.Folder["export/newer.lic"];
            string older = profile.Folder["export/older.lic"];
            Directory.CreateDirectory(Path.GetDirectoryName(newer));
            SelriniaActivation.SaveLicense(newer, license);
            // The older copy is identical except that its UpdateDate is one day earlier.
            license.UpdateDate = license.UpdateDate.Value.AddDays(-1);
            SelriniaActivation.SaveLicense(older, license);

            // The newer file installs without any message and becomes the listed licence.
            Assert.Empty(Run(2, "btnInstall", newer));
            Assert.Equal(new[] { Key }, listed);
            Assert.True(SelriniaActivation.ExistsEnvironment(App));

            // Installing the copy with the earlier UpdateDate is refused with the Error_0010
            // message.
            List<ModalAnswer.Message> messages = Run(2, "btnInstall", older, DialogResult.OK);

            Assert.EndsWith(SelriniaActivation.GetErrorMessage(SelriniaActivation.ErrorCode.Error_0010), messages.Single().Text);
            // The stored licence is still the newer one, whose UpdateDate this assertion takes to
            // be today.
            Assert.Equal(DateTime.Today, SelriniaActivation.LoadLicense(SelriniaActivation.GetLicFileName(App)).UpdateDate);
        }

        /// <summary>A licence of App issued for another PC (its hardware hash is not this machine's).</summary>
        private static SelriniaLicenseFile OtherPcLicense(string key)
        {
            // ExpiredDate is today, and the hash is a fixed text that cannot match this machine's.
            return new SelriniaLicenseFile
            {
                PackageName = "テストパッケージ", PackageAsmName = App, ProductKeyCode = key, HardwareHash = "other PC",
                UserCampanyName = "別会社", UserPerson = "佐藤", UserTel = "06-0000-0000", ExpiredDate = DateTime.Today,
            };
        }

        /// <summary>
        /// Opens the main window with the view type, selects the first licence of the list, presses the button and
        /// answers the modal windows in turn; keeps the keys listed afterwards in listed.
        /// </summary>
        private List<ModalAnswer.Message> Run(int viewType, string button, params object[] answers)
        {
            // Set before Show; MainWindowTests shows that the buttons follow ViewType when it is
            // set after construction but before Show.
            AppSettingsClient.ProFile.Apps.ViewType = viewType;
            using (AppMainFormClient form = new AppMainFormClient())
            using (ModalAnswer answer = new ModalAnswer(answers))
            {
                form.Show();
                ListView list = ClientProfile.Field<ListView>(form, "lvwLicense");
                // Update and delete act on the selected row. An empty list leaves nothing
                // selected.
                if (list.Items.Count > 0) list.Items[0].Selected = true;
                // The click returns only after the job's modal windows have been answered and
                // closed.
                ClientProfile.Field<Button>(form, button).PerformClick();
                Assert.Null(answer.Thrown);
                // The second column holds the product key.
                listed = list.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToArray();
                return answer.Messages;
            }
        }

        /// <summary>
        /// An answer for RequestActivationDialog: types the key (if any), runs look, presses the button and closes the
        /// dialog if it stays open.
        /// </summary>
        private static Action<Form> Press(string button, string key, Action<Form> look = null)
        {
            return form =>
            {
                if (key != null) ClientProfile.Field<SelriniaComboBox>(form, "cboProductKeyCode").Text = key;
                if (look != null) look(form);
                ClientProfile.Field<Button>(form, button).PerformClick();
                // If the button left the dialog open, setting DialogResult closes the modal form
                // so the job's ShowDialog returns and Run does not hang.
                if (form.DialogResult == DialogResult.None) form.DialogResult = DialogResult.Cancel;
            };
        }

        /// <summary>The licences that reached the stand-in, decrypted from the DoActivation requests.</summary>
        private IEnumerable<SelriniaLicenseFile> Sent()
        {
            // The XML namespace of the service's messages; each LicenseFile element holds the
            // encrypted licence text. ToList fixes the result at the time of the call.
            XNamespace act = "http://activation.example/";
            return relay.Bodies.Select(XDocument.Parse).SelectMany(body => body.Descendants(act + "LicenseFile"))
                .Select(element => SelriniaActivation.DecryptResponseLicense(element.Value)).ToList();
        }
    }
}
