/*
 * Main window that lists the license files SelriniaActivation reports as installed and starts the
 * request actions on them. Button visibility comes from AppSettingsClient.ProFile.Apps.ViewType.
 * ProFile stays null until LoadProFile runs, so LoadProFile must have run before this form loads.
 * Each action opens a dialog or reads a chosen file, and the list is then rebuilt from disk. Each
 * row keeps its loaded license in Tag, so the update action can hand it to the dialog without
 * reading the file again.
 */
#region 参照名前空間
using System;
using System.IO;
using System.Windows.Forms;

using Ixvilix.Construction.Windows.Controls;
using Ixvilix.Construction.Systems.License;
using Ixvilix.Construction.Systems.Utility;

#endregion

namespace Ixvilix.Construction.Activation.ActClient
{
    /// <summary>
    /// メインフォーム（インストール済みライセンスの一覧と申請の各操作）
    /// </summary>
    public class AppMainFormClient : SelriniaForm
    {
        #region private フィールド

        private ListView lvwLicense;
        private FlowLayoutPanel pnlButtons;
        private SelriniaButton btnNew;
        private SelriniaButton btnUpdate;
        private SelriniaButton btnExport;
        private SelriniaButton btnInstall;
        private SelriniaButton btnProxy;
        /// <summary>
        /// SetScreenFormat never touches this button, so it stays visible for every ViewType. That
        /// includes values outside 1 to 4, which hide every other button.
        /// </summary>
        private SelriniaButton btnSetting;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AppMainFormClient()
        {
            InitializeComponent();
        }

        #endregion

        #region private メソッド

        /// <summary>
        /// The list is added to Controls before the panel, which puts it at the front of the
        /// z-order. WinForms docks from back to front, so the Bottom panel takes its 40 pixels
        /// first and the Fill list gets only the space left, instead of running under the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.lvwLicense = new ListView();
            this.pnlButtons = new FlowLayoutPanel();
            this.btnNew = CreateButton("btnNew", "新規申請", this.btnNew_Click);
            this.btnUpdate = CreateButton("btnUpdate", "更新・削除", this.btnUpdate_Click);
            this.btnExport = CreateButton("btnExport", "申請ファイル作成", this.btnExport_Click);
            this.btnInstall = CreateButton("btnInstall", "ライセンス登録", this.btnInstall_Click);
            this.btnProxy = CreateButton("btnProxy", "代理申請", this.btnProxy_Click);
            this.btnSetting = CreateButton("btnSetting", "環境設定", this.btnSetting_Click);
            // 
            // lvwLicense
            // 
            this.lvwLicense.Name = "lvwLicense";
            this.lvwLicense.Dock = DockStyle.Fill;
            this.lvwLicense.View = View.Details;
            this.lvwLicense.FullRowSelect = true;
            this.lvwLicense.MultiSelect = false;
            this.lvwLicense.HideSelection = false;
            this.lvwLicense.Columns.Add("名称", 240);
            this.lvwLicense.Columns.Add("プロダクトキー", 160);
            this.lvwLicense.Columns.Add("有効期限", 100);
            this.lvwLicense.Columns.Add("コメント", 100);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Height = 40;
            this.pnlButtons.Controls.AddRange(new Control[] { this.btnNew, this.btnUpdate, this.btnExport, this.btnInstall, this.btnProxy, this.btnSetting });
            // 
            // AppMainFormClient
            // 
            this.ClientSize = new System.Drawing.Size(640, 320);
            this.Controls.Add(this.lvwLicense);
            this.Controls.Add(this.pnlButtons);
            this.Name = "AppMainFormClient";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = SelriniaAssemblyInfo.EntryAssembly.Description;
            this.Load += new EventHandler(this.Form_Load);
        }

        private static SelriniaButton CreateButton(string name, string text, EventHandler click)
        {
            SelriniaButton button = new SelriniaButton();
            button.Name = name;
            button.Text = text;
            button.Size = new System.Drawing.Size(100, 28);
            button.Click += click;
            return button;
        }

        /// <summary>
        /// プロファイルの ViewType に従い、操作ボタンを表示する
        /// </summary>
        private void SetScreenFormat()
        {
            // 1:オンライン申請のみ 2:申請用ファイル作成のみ 3:代理申請のみ 4:オンライン申請と代理申請
            int viewType = AppSettingsClient.ProFile.Apps.ViewType;
            // Example: ViewType 4 shows New, Update and Proxy; 2 shows only Export and Install; 3
            // shows only Proxy.
            this.btnNew.Visible = (viewType == 1 || viewType == 4);
            this.btnUpdate.Visible = (viewType == 1 || viewType == 4);
            this.btnExport.Visible = (viewType == 2);
            this.btnInstall.Visible = (viewType == 2);
            this.btnProxy.Visible = (viewType == 3 || viewType == 4);
        }

        /// <summary>
        /// インストール済みライセンスの一覧を読み込む
        /// </summary>
        private void LoadLicenseList()
        {
            this.lvwLicense.Items.Clear();
            foreach (string licenseFilePath in SelriniaActivation.GetLicensePaths())
            {
                // There is no exception handling here. A failure while loading one file stops the
                // loop with the earlier rows already added, and the exception passes to the event
                // handler that called this method.
                SelriniaLicenseFile license = SelriniaActivation.LoadLicense(licenseFilePath);
                // The subitem order must match the four columns added in InitializeComponent. The
                // / in the date format is the current culture's date separator.
                ListViewItem item = new ListViewItem(new string[] {
                    license.PackageName,
                    license.ProductKeyCode,
                    string.Format("{0:yyyy/MM/dd}", license.ExpiredDate),
                    license.Comment });
                item.Tag = license;
                this.lvwLicense.Items.Add(item);
            }
        }

        /// <summary>
        /// ダイアログを表示し、閉じた後に一覧を読み込み直す
        /// </summary>
        private void ShowDialogAndReload(Form dialog)
        {
            // ShowDialog does not dispose the form it shows, so the using takes ownership of the
            // dialog the caller created.
            using (dialog)
            {
                dialog.ShowDialog(this);
            }
            // ViewType is read again after every dialog, so a value changed in the settings dialog
            // takes effect without a restart.
            this.SetScreenFormat();
            this.LoadLicenseList();
        }

        /// <summary>
        /// 既定フォルダからファイルを選択する（キャンセル時は null）
        /// </summary>
        private static string OpenFile(string extension, string filter)
        {
            return SelriniaFile.OpenDialog(AppSettingsClient.ProFile.Apps.ExportFilePath + Path.DirectorySeparatorChar, extension, filter, false);
        }

        #endregion

        #region コントロールイベント

        private void Form_Load(object sender, EventArgs e)
        {
            this.SetScreenFormat();
            this.LoadLicenseList();
        }

        /// <summary>
        /// 新規申請（オンライン）
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            this.ShowDialogAndReload(new RequestActivationDialog(RequestActivationDialog.FunctionMode.New));
        }

        /// <summary>
        /// 一覧で選択したライセンスの更新・削除
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (this.lvwLicense.SelectedItems.Count == 0) return;

            // LoadLicenseList set Tag to the loaded license, so the dialog receives the same
            // object the row shows. MultiSelect is off, so index 0 is the only selected row.
            SelriniaLicenseFile license = (SelriniaLicenseFile)this.lvwLicense.SelectedItems[0].Tag;
            this.ShowDialogAndReload(new RequestActivationDialog(RequestActivationDialog.FunctionMode.Update, license));
        }

        /// <summary>
        /// 他のＰＣで申請するための申請ファイル（.lia）の作成
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            this.ShowDialogAndReload(new RequestActivationDialog(RequestActivationDialog.FunctionMode.Export));
        }

        /// <summary>
        /// 代理申請したライセンスファイル（.lic）の登録
        /// </summary>
        private void btnInstall_Click(object sender, EventArgs e)
        {
            string filePath = OpenFile(SelriniaActivation.LicenseFileExtension, "Ixvilix ライセンスファイル (*.lic)|*.lic|全てのファイル (*.*)|*.*");
            if (filePath == null) return;

            SelriniaLicenseFile license = SelriniaActivation.LoadLicense(filePath);
            // The license is registered under its PackageAsmName. The message box appears only for
            // results other than CHECK_OK, and the list is reloaded either way.
            SelriniaActivation.ErrorCode errorCode = SelriniaActivation.UpdateLicenseEnvironment(license.PackageAsmName, license);
            if (errorCode != SelriniaActivation.ErrorCode.CHECK_OK)
            {
                SelriniaMessageBox.Show("名称【" + license.PackageName + "】\r\nキー【" + license.ProductKeyCode + "】\r\n" + SelriniaActivation.GetErrorMessage(errorCode), SelriniaMessageBoxStyle.OKOnly | SelriniaMessageBoxStyle.Error);
            }
            this.LoadLicenseList();
        }

        /// <summary>
        /// 他のＰＣの申請ファイル（.lia）による代理申請
        /// </summary>
        private void btnProxy_Click(object sender, EventArgs e)
        {
            // Unlike the other actions, no dialog is shown here. A New-mode dialog is built around
            // the chosen .lia file only to call UpdateLicenseOnOuter, then disposed. Afterwards
            // only the list is reloaded, not the button layout.
            string filePath = OpenFile(SelriniaActivation.LicenseExportFileExtension, "Ixvilix ライセンス申請ファイル (*.lia)|*.lia|全てのファイル (*.*)|*.*");
            if (filePath == null) return;

            // 他のＰＣ用に発行されたライセンスは、持ち帰るための .lic として保存される
            using (RequestActivationDialog dialog = new RequestActivationDialog(RequestActivationDialog.FunctionMode.New, SelriniaActivation.LoadLicense(filePath)))
            {
                dialog.UpdateLicenseOnOuter();
            }
            this.LoadLicenseList();
        }

        /// <summary>
        /// 環境設定
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            this.ShowDialogAndReload(new SettingOptionDialog());
        }

        #endregion
    }
}
