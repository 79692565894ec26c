/*
 * Exercises SettingOptionDialog in three ways: OK saves its fields to the profile file;
 * CheckValidity refuses each missing required value with a message; and the connection button
 * tells a running server from a dead address. Every test uses a fresh ClientProfile, so saved
 * settings do not carry over between tests. ModalAnswer answers the dialog and its messages.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ActivationServer;
using Ixvilix.Construction.Activation.ActClient;
using Ixvilix.Construction.Windows.Controls;
using Xunit;

namespace Ixvilix.Construction.Tests.Client
{
    /// <summary>P9 settings dialog and P10 its server connection check.</summary>
    public class SettingsTests
    {
        [Fact]
        public void SettingsDialogSavesTheProfileOnOk()
        {
            using (ClientProfile profile = new ClientProfile())
            using (SettingOptionDialog dialog = new SettingOptionDialog())
            {
                // This folder does not exist yet; the test checks that OK creates it.
                string folder = profile.Folder["chosen"];
                // The action answers the dialog that ShowDialog opens: it fills three fields and
                // presses OK, which saves and closes it.
                using (new ModalAnswer(new Action<Form>(form =>
                {
                    ClientProfile.Field<SelriniaTextBox>(form, "txtExportFilePath").Value = folder;
                    ClientProfile.Field<SelriniaTextBox>(form, "txtPerson").Value = "山田";
                    ClientProfile.Field<SelriniaRadioGroup>(form, "rdoViewType").Value = 4;
                    ClientProfile.Field<Button>(form, "btnOK").PerformClick();
                })))
                {
                    Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                }
                Assert.True(Directory.Exists(folder));
                // Reloading from the file proves the values were saved, not just held in memory.
                AppSettingsClient.LoadProFile();
                Assert.Equal(folder, AppSettingsClient.ProFile.Apps.ExportFilePath);
                Assert.Equal("山田", AppSettingsClient.ProFile.User.Person);
                Assert.Equal(4, AppSettingsClient.ProFile.Apps.ViewType);
            }
        }

        [Fact]
        public void SettingsCheckRefusesAnEmptyFolderOrTimeoutAndAnIncompleteManualProxy()
        {
            using (new ClientProfile())
            using (SettingOptionDialog dialog = new SettingOptionDialog())
            using (ModalAnswer answers = new ModalAnswer(DialogResult.OK, DialogResult.OK, DialogResult.OK, DialogResult.OK))
            {
                dialog.Show();
                SelriniaTextBox folder = ClientProfile.Field<SelriniaTextBox>(dialog, "txtExportFilePath");
                SelriniaTextBox server = ClientProfile.Field<SelriniaTextBox>(dialog, "txtProxyServerName");
                SelriniaNumberBox port = ClientProfile.Field<SelriniaNumberBox>(dialog, "numProxyPortNo");
                SelriniaNumberBox timeout = ClientProfile.Field<SelriniaNumberBox>(dialog, "numTimeOutSeconds");
                string chosen = folder.Value;
                // With proxy type 2, the server name and port become required, as the last two
                // checks below show.
                ClientProfile.Field<SelriniaRadioGroup>(dialog, "rdoProxyType").Value = 2;
                server.Value = "proxy.local";
                port.Value = 8080;

                // Each step empties one required value, expects a refusal, then restores it before
                // the next. Four refusals use the four OK answers; the final valid check adds no
                // message.
                folder.Value = null;
                Assert.False(dialog.CheckValidity());
                folder.Value = chosen;
                timeout.Value = null;
                Assert.False(dialog.CheckValidity());
                timeout.Value = 30;
                server.Value = null;
                Assert.False(dialog.CheckValidity());
                server.Value = "proxy.local";
                port.Value = null;
                Assert.False(dialog.CheckValidity());
                port.Value = 8080;
                Assert.True(dialog.CheckValidity());

                // The messages come in the order the tabs are checked: folder, timeout, proxy
                // server, proxy port.
                Assert.Equal(new[] {
                    "環境設定タブの既定フォルダが入力されていません。",
                    "CommunicationタブのHTTPタイムアウト（秒）が入力されていません。",
                    "プロキシ設定タブのサーバ名が入力されていません。",
                    "プロキシ設定タブのポート番号が入力されていません。" }, answers.Messages.Select(message => message.Text));
            }
        }

        [Fact]
        public void ConnectionCheckTellsARunningServerFromNone()
        {
            // The click handler is private, so it is reached through reflection and called
            // directly with a null sender.
            MethodInfo check = typeof(SettingOptionDialog).GetMethod("btnServerConnectCheck_Click", BindingFlags.NonPublic | BindingFlags.Instance);
            using (new ClientProfile())
            using (ActivationServerStub server = ActivationServerStub.Start(0))
            using (SettingOptionDialog dialog = new SettingOptionDialog())
            using (ModalAnswer answers = new ModalAnswer(DialogResult.OK, DialogResult.OK))
            {
                // Set before Show, so txtSiteUri starts with the server's address. The second call
                // sees the dead address typed into the box, so the check reads the box, not the
                // profile.
                AppSettingsClient.ProFile.Apps.SiteUriString = server.Uri.ToString();
                dialog.Show();
                check.Invoke(dialog, new object[] { null, EventArgs.Empty });
                ClientProfile.Field<SelriniaTextBox>(dialog, "txtSiteUri").Value = ClientProfile.DeadUri();
                check.Invoke(dialog, new object[] { null, EventArgs.Empty });

                Assert.Equal("サーバは正常に稼働しています。", answers.Messages[0].Text);
                Assert.StartsWith("サーバに接続できません。", answers.Messages[1].Text);
            }
        }
    }
}
