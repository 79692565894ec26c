/*
 * Collects a product key, product details and user contact details, then either sends an encrypted
 * activation request to the license server (New and Update) or saves the request as a file for
 * another PC to submit (Export). On load, the fields are filled from the supplied license or from
 * profile defaults, the layout is set per mode, and the product keys of installed licenses are
 * cached. The apply button validates and confirms, and DoApplicate rebuilds _licenseFile from
 * machine diagnostics and screen values before it picks the server path or the file path.
 * UpdateLicenseOnOuter takes the same paths without reading the screen, and the delete button
 * removes the installed files that carry the current key.
 */
#region 参照名前空間
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using System.ServiceModel;
using System.Net;
using System.Net.Sockets;

using System.Reflection;
using System.Runtime.CompilerServices;

using Ixvilix.Construction.Windows.Controls;
using Ixvilix.Construction.Systems.License;
using Ixvilix.Construction.Systems.Utility;
using Ixvilix.Construction.Activation.ActClient.ActServer;
using Ixvilix.Construction.Activation.ActCommon;

using GrapeCity.Win.Input;

#endregion

namespace Ixvilix.Construction.Activation.ActClient
{
    /// <summary>
    /// ライセンス申請入力フォーム
    /// </summary>
    public partial class RequestActivationDialog : SelriniaForm
    {
        #region enum

        /// <summary>
        /// モード
        /// </summary>
        public enum FunctionMode
        {
            /// <summary>
            /// Sends the request to the server; the key field is editable and the delete button is
            /// hidden.
            /// </summary>
            New,    // 新規申請モード
            /// <summary>
            /// Writes a .lia request file instead of contacting the server; the key field is
            /// editable.
            /// </summary>
            Export, // エクスポート申請モード
            /// <summary>
            /// Sends the request to the server for an existing license; the key is read-only and
            /// the delete button is shown.
            /// </summary>
            Update  // 更新モード
        }

        #endregion

        #region 列挙インスタンス
        #endregion

        #region 列挙対象リスト
        #endregion

        #region static メソッド
        #endregion

        #region 静的コンストラクタ
        #endregion

        #region 静的フィールド
        #endregion

        #region イベント
        #endregion

        #region private フィールド

        /// <summary>
        /// Fixed at construction, it decides the layout, whether the duplicate-key check runs (New
        /// only), and whether a request goes to the server or to a file.
        /// </summary>
        private FunctionMode _functionMode;
        /// <summary>
        /// The license being worked on; a successful server call replaces it with the decrypted
        /// response, and DoApplicate replaces it for New and Export.
        /// </summary>
        private SelriniaLicenseFile _licenseFile;
        /// <summary>
        /// Product keys of every license file found at load time, used only by the New-mode
        /// duplicate check; it stays null until Form_Load runs.
        /// </summary>
        private string[] _productKeyCodeList = null;

        #endregion

        #region public プロパティ

        /// <summary>
        /// 変更された新しいライセンス
        /// </summary>
        public SelriniaLicenseFile NewLicense { get; private set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="functionMode"></param>
        public RequestActivationDialog(FunctionMode functionMode)
        {
            _functionMode = functionMode;
            // An empty license has no product key, so LoadScreen falls back to ClearScreen and
            // shows profile defaults.
            _licenseFile = new SelriniaLicenseFile();

            InitializeComponent();
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="functionMode"></param>
        /// <param name="license"></param>
        public RequestActivationDialog(FunctionMode functionMode, SelriniaLicenseFile license)
        {
            _functionMode = functionMode;
            // The caller's object itself is kept, so fields written in Update mode also change
            // that object; a license with a key makes LoadScreen show its values.
            _licenseFile = license;

            InitializeComponent();
        }
        #endregion

        #region public static メソッド
        #endregion

        #region public メソッド

        /// <summary>
        /// 外部用アクティベート及び更新
        /// </summary>
        /// <returns></returns>
        public bool UpdateLicenseOnOuter()
        {
            // In Update only the two version fields are refreshed from this machine, and the key,
            // hardware data and user details of the existing license are kept; New and Export send
            // _licenseFile as it is, with no re-collection as DoApplicate does.
            if (_functionMode == FunctionMode.Update)
            {
                SelriniaLicenseFile computerDiagnostics = SelriniaActivation.CollectComputerDiagnostics(_licenseFile.PackageAsmName);

                _licenseFile.SystemVersion = computerDiagnostics.SystemVersion;
                _licenseFile.DBVersion = computerDiagnostics.DBVersion;
            }

            // ボタン動作
            bool returnValue = true;
            // Same dispatch as DoApplicate; the result is true only when the mode matches neither
            // branch.
            if (_functionMode == FunctionMode.New || _functionMode == FunctionMode.Update)
            {
                // サーバに通信して、処理を実行
                returnValue = this.ActivateCommunication();
            }
            else if (_functionMode == FunctionMode.Export)
            {
                // ファイル出力して処理を実行
                returnValue = this.ExportFile();
            }

            return returnValue;
        }
        #endregion

        #region protected メソッド
        #endregion

        #region private メソッド

        /// <summary>
        /// レイアウト画面
        /// </summary>
        private void ChangeLayoutScreen()
        {
            // Set on every call so the banner colour does not depend on the mode.
            lblMessage.BackColor = System.Drawing.Color.Cornsilk;

            switch (_functionMode)
            {
                case FunctionMode.New:

                    // 新規モード
                    lblMessage.Text = "[ライセンスの新規申請]";

                    // The key is typed by the user in New and Export, so the field must accept
                    // input.
                    cboProductKeyCode.ReadOnly = false;
                    cboProductKeyCode.BackColor = System.Drawing.SystemColors.Window;
                    
                    // ボタン
                    btnLicDelete.Visible = false;
                    btnApplicate.Text = "申請";
                    
                    break;

                case FunctionMode.Export:

                    // エクスポートモード
                    lblMessage.Text = "[このＰＣのライセンス申請を他のＰＣで実行]";

                    cboProductKeyCode.ReadOnly = false;
                    cboProductKeyCode.BackColor = System.Drawing.SystemColors.Window;

                    // ボタン
                    btnLicDelete.Visible = false;
                    btnApplicate.Text = "保存";

                    break;

                case FunctionMode.Update:

                    // 更新モード
                    lblMessage.Text = "[ライセンスの更新]";

                    // The key identifies the license being renewed, so it is locked and shown with
                    // the read-only colour.
                    cboProductKeyCode.ReadOnly = true;
                    cboProductKeyCode.BackColor = AppColors.ReadOnly;

                    // ボタン
                    btnLicDelete.Visible = true;
                    // Update is the only mode where the delete button is visible.
                    btnApplicate.Text = "更新";

                    break;
            }
        }

        /// <summary>
        /// 画面表示初期化
        /// </summary>
        private void ClearScreen()
        {
            // Product fields start empty, while the user fields are prefilled from the saved
            // profile so earlier contact details carry over.
            cboProductKeyCode.Text = null;
            txtPackageName.Value = null;
            dteExpiredDate.Value = null; 
            txtComment.Value = null;

            txtUserCampanyName.Value = AppSettingsClient.ProFile.User.CampanyName;
            txtUserPlantName.Value = AppSettingsClient.ProFile.User.PlantName;
            txtUserPerson.Value = AppSettingsClient.ProFile.User.Person;
            txtUserTel.Value = AppSettingsClient.ProFile.User.Tel;
            txtUserMail.Value = AppSettingsClient.ProFile.User.Mail;
            txtUserAddress.Value = AppSettingsClient.ProFile.User.Address;

            // Filled into a hidden field; DoApplicate later copies it into AppClientVersion of the
            // request.
            txtAppClientVersion.Value = SelriniaAssemblyInfo.EntryAssembly.AssemblyVersion.ToString();
        }

        /// <summary>
        /// ライセンスファイルを取得してモード変更
        /// </summary>
        private void LoadScreen()
        {
            // A license without a key is treated as new, so defaults are shown instead of license
            // values.
            if (string.IsNullOrEmpty(_licenseFile.ProductKeyCode))
            {
                ClearScreen();
                return;
            }

            if (!string.IsNullOrEmpty(_licenseFile.ProductKeyCode))
            {
                _licenseFile.ProductKeyCode.Split('-');
            }

            // With a key, every field, including the user details, comes from the license rather
            // than the profile.
            cboProductKeyCode.Text = _licenseFile.ProductKeyCode;
            txtPackageName.Value = _licenseFile.PackageName;
            dteExpiredDate.Value = _licenseFile.ExpiredDate;
            txtComment.Value = _licenseFile.Comment;

            txtUserCampanyName.Value = _licenseFile.UserCampanyName;
            txtUserPlantName.Value = _licenseFile.UserPlantName;
            txtUserPerson.Value = _licenseFile.UserPerson;
            txtUserTel.Value = _licenseFile.UserTel;
            txtUserMail.Value = _licenseFile.UserMail;
            txtUserAddress.Value = _licenseFile.UserAddress;

            txtAppClientVersion.Value = SelriniaAssemblyInfo.EntryAssembly.AssemblyVersion.ToString();
        }

        /// <summary>
        /// 申請実行
        /// </summary>
        private bool DoApplicate()
        {
            // Saved so the cursor can be restored after the blocking server call or save dialog.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            this.ChangeControlEnable(false);

            // 情報設定
            if (_functionMode == FunctionMode.New || _functionMode == FunctionMode.Export)
            {
                // 新規や、エクスポートの場合は、実際の値に取得し直す
                _licenseFile = SelriniaActivation.CollectComputerDiagnostics(_licenseFile.PackageAsmName);

                // プロダクトキーを取得
                _licenseFile.ProductKeyCode = cboProductKeyCode.Text;
            }
            else
            { 
                // Update keeps the existing license, with its key and hardware data, and refreshes
                // only the versions; the New and Export branch above instead rebuilds the whole
                // license from diagnostics of this PC and then takes the typed key.
                SelriniaLicenseFile computerDiagnostics = SelriniaActivation.CollectComputerDiagnostics(_licenseFile.PackageAsmName);

                _licenseFile.SystemVersion = computerDiagnostics.SystemVersion;
                _licenseFile.DBVersion = computerDiagnostics.DBVersion;
            }
            // Comment and user fields are copied from the screen in every mode, overwriting what
            // the license held.
            _licenseFile.Comment = txtComment.Value;

            _licenseFile.UserCampanyName = txtUserCampanyName.Value;
            _licenseFile.UserPlantName = txtUserPlantName.Value;
            _licenseFile.UserPerson = txtUserPerson.Value;
            _licenseFile.UserTel = txtUserTel.Value;
            _licenseFile.UserMail = txtUserMail.Value;
            _licenseFile.UserAddress = txtUserAddress.Value;
            _licenseFile.AppClientVersion = txtAppClientVersion.Value;

            // ボタン動作
            bool returnValue = true;
            // New and Update contact the server; Export only writes a file.
            if (_functionMode == FunctionMode.New || _functionMode == FunctionMode.Update)
            {
                // サーバに通信して、処理を実行
                returnValue = this.ActivateCommunication();
            }
            else if (_functionMode == FunctionMode.Export)
            {
                // ファイル出力して処理を実行
                returnValue = this.ExportFile();
            }

            this.ChangeControlEnable(true);

            // Restored after controls are re-enabled, whichever path ran.
            Cursor.Current = cursor;

            return returnValue;
        }

        /// <summary>
        /// ライセンスサーバと通信して実行
        /// </summary>
        private bool ActivateCommunication()
        {
            bool returnValue = true;

            // Diagnostics of this PC with no package name, kept to compare its hardware hash with
            // the license the server returns.
            SelriniaLicenseFile clientLicense = SelriniaActivation.CollectComputerDiagnostics(null);
            SelriniaLicenseFile responseLicense = null;

            // ライセンスサーバに依頼
            DoActivationRequest launchRequest = new DoActivationRequest();
            launchRequest.Body = new DoActivationRequestBody();
            launchRequest.Body.request = new ActServer.ServerRequest();
            // Only the encrypted form of the license is placed in the request body.
            launchRequest.Body.request.LicenseFile = SelriniaActivation.EncryptRequestLicense(_licenseFile);

            // サーバ通信
            BasicHttpBinding binding = AppSettingsClient.ProFile.Apps.GetBinding(
                AppSettingsClient.ProFile.Proxy.ProxyType,
                AppSettingsClient.ProFile.Proxy.ServerName,
                AppSettingsClient.ProFile.Proxy.PortNo);

            // Binding and endpoint both come from the profile, so proxy type, server and port
            // settings apply to this call.
            ActivationService1SoapClient client = new ActivationService1SoapClient(binding, AppSettingsClient.ProFile.Apps.GetEndPointAddress());

            // Expect100Continue is a process-wide setting and must be set before the request; a
            // profile value of 1 turns the header off, and any other value turns it on.
            if (AppSettingsClient.ProFile.Proxy.No100Continue == 1)
            {
                ServicePointManager.Expect100Continue = false;
            }
            else
            {
                ServicePointManager.Expect100Continue = true;
            }
            // Blocks the UI thread until the server answers.
            DoActivationResponse response = client.DoActivation(launchRequest);

            // サーバの応答に結果がなければエラー
            if (response.Body.DoActivationResult.ErrorCode == ErrorCode.CHECK_OK)
            {
                // サーバからの応答を復号化
                responseLicense = SelriniaActivation.DecryptResponseLicense(response.Body.DoActivationResult.LicenseFile);

                // ライセンス情報取得後、実行環境設定
                SelriniaActivation.ErrorCode errorCode = SelriniaActivation.UpdateLicenseEnvironment(responseLicense.PackageAsmName, responseLicense);

                // The response has been installed into the environment for its package, so it
                // becomes the working license.
                if (errorCode == SelriniaActivation.ErrorCode.CHECK_OK)
                {
                    _licenseFile = responseLicense;

                    string installedLicensePath = null;

                    // On a hash match the package's standard license file name is used; otherwise
                    // installed licenses are scanned and the first one with the same key is taken.
                    bool isValidHash = SelriniaActivation.VerfyLicenseHardwareHash(responseLicense, clientLicense);
                    if (isValidHash == false)
                    {
                        List<string> licensePathList = SelriniaActivation.GetLicensePaths(responseLicense.PackageAsmName);

                        foreach (string licenseFilePath in licensePathList)
                        {
                            SelriniaLicenseFile license = SelriniaActivation.LoadLicense(licenseFilePath);
                            if (license.ProductKeyCode == responseLicense.ProductKeyCode)
                            {
                                installedLicensePath = licenseFilePath;
                                break;
                            }
                        }
                    }
                    else
                    {
                        installedLicensePath = SelriniaActivation.GetLicFileName(responseLicense.PackageAsmName);
                    }

                    // When a file was located, it is reloaded from disk and applied again; if the
                    // scan found no match, nothing is reloaded.
                    if (installedLicensePath != null)
                    {
                        SelriniaLicenseFile license = SelriniaActivation.LoadLicense(installedLicensePath);
                        SelriniaActivation.UpdateLicenseEnvironment(responseLicense.PackageAsmName, license);

                        _licenseFile = responseLicense;
                    }
                }
                else if (errorCode != SelriniaActivation.ErrorCode.CHECK_OK)
                {
                    // Shows the package name, key and local error text, and the call reports
                    // failure.
                    SelriniaMessageBox.Show("名称【" + _licenseFile.PackageName + "】\r\nキー【" + _licenseFile.ProductKeyCode + "】\r\n" + SelriniaActivation.GetErrorMessage(errorCode), SelriniaMessageBoxStyle.OKOnly | SelriniaMessageBoxStyle.Error);
                    returnValue = false;
                }
            }
            else if (response.Body.DoActivationResult.ErrorCode == ErrorCode.Error_1100)
            {
                // For this server code, any local files with the same key are offered for
                // deletion; if none exist, only the server's message is shown.
                returnValue = false;

                bool isExist = false;

                string removeLicFile = null;
                string removeLicInfoFile = null;

                // SearchLicFile always returns a two-slot array, slot 0 for the license file and
                // slot 1 for its info file.
                string[] licFiles = SearchLicFile(_licenseFile.ProductKeyCode);
                if (licFiles != null)
                {
                    if (licFiles[0] != null) { removeLicFile = licFiles[0]; isExist = true; }
                    if (licFiles[1] != null) { removeLicInfoFile = licFiles[1]; isExist = true; }
                }

                if (isExist)
                {
                    // Deletion happens only on Yes; the call returns false either way.
                    DialogResult result = SelriniaMessageBox.Show("下記のライセンスは取得できません。削除してもよろしいですか？\r\n名称【" + _licenseFile.PackageName + "】\r\nキー【" + _licenseFile.ProductKeyCode + "】", SelriniaMessageBoxStyle.YesNo | SelriniaMessageBoxStyle.Question);
                    if (result == DialogResult.Yes)
                    {
                        if (removeLicFile != null) { File.Delete(removeLicFile); }
                        if (removeLicInfoFile != null) { File.Delete(removeLicInfoFile); }
                    }
                }
                else
                {
                    SelriniaMessageBox.Show("名称【" + _licenseFile.PackageName + "】\r\nキー【" + _licenseFile.ProductKeyCode + "】\r\n" + response.Body.DoActivationResult.ErrorDescriptionMessage, SelriniaMessageBoxStyle.OKOnly | SelriniaMessageBoxStyle.Error);
                }
            }
            else
            {
                // Any other server code is a failure that shows the server's description.
                returnValue = false;

                SelriniaMessageBox.Show("名称【" + _licenseFile.PackageName + "】\r\nキー【" + _licenseFile.ProductKeyCode + "】\r\n" + response.Body.DoActivationResult.ErrorDescriptionMessage, SelriniaMessageBoxStyle.OKOnly | SelriniaMessageBoxStyle.Error);
            }

            // ハッシュ
            bool isNotMatchHash = false;
            // responseLicense is non-null here, because returnValue stays true only on the path
            // where it was decrypted and installed successfully.
            if (returnValue) isNotMatchHash = (SelriniaActivation.VerfyLicenseHardwareHash(responseLicense, clientLicense) == false);

            // ファイルエクスポート
            if (returnValue && isNotMatchHash)
            {
                // Reached only after a successful activation whose hash does not match this PC, so
                // the user is offered a .lic copy; the folder is created first so the dialog can
                // open in it.
                SelriniaFolder.CreateFolder(AppSettingsClient.ProFile.Apps.ExportFilePath);

                SaveFileDialog saFileDialog = new SaveFileDialog();
                saFileDialog.DefaultExt = SelriniaActivation.LicenseFileExtension;
                saFileDialog.Filter = "Ixvilix ライセンスファイル (*.lic)|*.lic|全てのファイル (*.*)|*.*";
                saFileDialog.RestoreDirectory = true;
                saFileDialog.InitialDirectory = AppSettingsClient.ProFile.Apps.ExportFilePath;
                // The default name is the comment text, then today's date as yyyyMMdd, then the
                // extension.
                saFileDialog.FileName = _licenseFile.Comment + SelriniaConvert.ToString(DateTime.Today, "yyyyMMdd") + SelriniaActivation.LicenseFileExtension;
                DialogResult result = saFileDialog.ShowDialog();
                string fileName = saFileDialog.FileName;
                saFileDialog.Dispose();

                // Cancelling skips only the save; activation already succeeded, so true is still
                // returned.
                if (result == DialogResult.Cancel) return returnValue;

                // Saves the decrypted server response, not the request.
                SelriniaActivation.SaveLicense(fileName, responseLicense);
            }

            return returnValue;
        }

        /// <summary>
        /// ファイルを出力して処理を実行
        /// </summary>
        private bool ExportFile()
        {
            // Ensures the initial directory of the dialog exists.
            SelriniaFolder.CreateFolder(AppSettingsClient.ProFile.Apps.ExportFilePath);

            // 出力フォルダの設定を行い変更

            SaveFileDialog saFileDialog = new SaveFileDialog();
            saFileDialog.DefaultExt = SelriniaActivation.LicenseExportFileExtension;
            saFileDialog.Filter = "Ixvilix ライセンス申請ファイル (*.lia)|*.lia|全てのファイル (*.*)|*.*";
            saFileDialog.RestoreDirectory = true;
            saFileDialog.InitialDirectory = AppSettingsClient.ProFile.Apps.ExportFilePath;
            // The request file name follows the same comment, date and extension pattern as the
            // license export.
            saFileDialog.FileName = _licenseFile.Comment + SelriniaConvert.ToString(DateTime.Today, "yyyyMMdd") + SelriniaActivation.LicenseExportFileExtension;
            DialogResult result = saFileDialog.ShowDialog();
            string fileName = saFileDialog.FileName;
            saFileDialog.Dispose();

            // Returning false makes DoApplicate fail, so the dialog stays open.
            if (result == DialogResult.Cancel) return false;

            // Saves the request license built in DoApplicate as a .lia file.
            SelriniaActivation.SaveLicense(fileName, _licenseFile);

            return true;
        }

        /// <summary>
        /// コントロールの使用可否
        /// </summary>
        /// <param name="enabled"></param>
        private void ChangeControlEnable(bool enabled)
        {
            // The delete button is not part of this set.
            cboProductKeyCode.Enabled = enabled;
            txtPackageName.Enabled = enabled;
            dteExpiredDate.Enabled = enabled;
            txtComment.Enabled = enabled;
            txtAppClientVersion.Enabled = enabled;

            txtUserCampanyName.Enabled = enabled;
            txtUserPlantName.Enabled = enabled;
            txtUserPerson.Enabled = enabled;
            txtUserTel.Enabled = enabled;
            txtUserMail.Enabled = enabled;
            txtUserAddress.Enabled = enabled;

            btnApplicate.Enabled = enabled;
            btnCancel.Enabled = enabled;
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns></returns>
        private DialogResult CheckValidity()
        {
            // Checks run in order, and each runs only while the result is still OK, so only the
            // first failure is reported.
            DialogResult dr = DialogResult.OK;

            if (dr == DialogResult.OK)
            {
                // The mask fills unentered positions with the space prompt, so a space or fewer
                // than 19 characters (four groups of 4 plus 3 hyphens) means the key is
                // incomplete.
                if (cboProductKeyCode.Text.Contains(" ") || cboProductKeyCode.Text.Length < 19)
                {
                    dr = DialogResult.Abort;
                    SelriniaMessageBox.Show("プロダクトキーが正しく入力されていません。", SelriniaMessageBoxStyle.OKOnly | SelriniaMessageBoxStyle.Exclamation);
                }
            }

            if (dr == DialogResult.OK)
            {
                if (_functionMode == FunctionMode.New)
                {
                    // New mode only: a key already installed asks for overwrite, Yes maps back to
                    // OK, and No is returned and stops the request.
                    if (_productKeyCodeList.Count(row => row == cboProductKeyCode.Text) > 0)
                    {
                        dr = SelriniaMessageBox.Show("入力したプロダクトキーは既に一覧に存在します。上書きしてもよろしいですか？\n※一覧のライセンスは削除されます。", SelriniaMessageBoxStyle.YesNo | SelriniaMessageBoxStyle.Question);
                        if (dr == DialogResult.Yes) dr = DialogResult.OK;
                    }
                }
            }

            if (dr == DialogResult.OK)
            {
                // At least one of company name and plant name is required.
                if (string.IsNullOrEmpty(txtUserCampanyName.Value) && string.IsNullOrEmpty(txtUserPlantName.Value))
                {
                    dr = DialogResult.Abort;
                    SelriniaMessageBox.Show("会社名またはプラント名が入力されていません。", SelriniaMessageBoxStyle.OKOnly | SelriniaMessageBoxStyle.Exclamation);
                }
            }

            if (dr == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(txtUserPerson.Value))
                {
                    dr = DialogResult.Abort;
                    SelriniaMessageBox.Show("担当者名が入力されていません。", SelriniaMessageBoxStyle.OKOnly | SelriniaMessageBoxStyle.Exclamation);
                }
            }

            if (dr == DialogResult.OK)
            {
                if (string.IsNullOrEmpty(txtUserTel.Value))
                {
                    dr = DialogResult.Abort;
                    SelriniaMessageBox.Show("電話番号が入力されていません。", SelriniaMessageBoxStyle.OKOnly | SelriniaMessageBoxStyle.Exclamation);
                }
            }

            // Returns OK, Abort, or No from the overwrite question.
            return dr;
        }

        /// <summary>
        /// ライセンスファイル名検索
        /// </summary>
        /// <param name="productKeyCode"></param>
        /// <returns></returns>
        private string[] SearchLicFile(string productKeyCode)
        {
            // Both slots stay null when no installed license has the key.
            string[] returnValue = new string[2];

            // Called without a package name, unlike ActivateCommunication, so the search covers
            // installed licenses across packages.
            List<string> licenseFilePathList = SelriniaActivation.GetLicensePaths();
            foreach (string licenseFilePath in licenseFilePathList)
            {
                SelriniaLicenseFile license = SelriniaActivation.LoadLicense(licenseFilePath);
                // The first license with a matching key wins.
                if (license.ProductKeyCode == productKeyCode)
                {
                    returnValue[0] = licenseFilePath;

                    string licInfoFilePath = SelriniaActivation.GetLicInfoFileName(license.PackageAsmName);
                    // The info file path is recorded only if that file exists; the license path is
                    // kept either way.
                    if (!File.Exists(licInfoFilePath)) break;

                    returnValue[1] = licInfoFilePath;
                    break;
                }
            }

            return returnValue;
        }
        #endregion

        #region イベント
        #endregion

        #region コントロールイベント

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_Load(object sender, EventArgs e)
        {
            // 画面表示初期化
            this.LoadScreen();

            // 画面を変更
            this.ChangeLayoutScreen();

            // キーとなるプロダクトキーの一覧
            List<SelriniaLicenseFile> licensesList = new List<SelriniaLicenseFile>();
            // Runs after LoadScreen and ChangeLayoutScreen, so the key list is ready before the
            // user can press apply.
            List<string> licenseFilePathList = SelriniaActivation.GetLicensePaths();
            foreach (string licenseFilePath in licenseFilePathList)  licensesList.Add(SelriniaActivation.LoadLicense(licenseFilePath));
            _productKeyCodeList = licensesList.Select(row => row.ProductKeyCode).ToArray();
        }

        /// <summary>
        /// クローズ前
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_Closing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// ボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApplicate_Click(object sender, EventArgs e)
        {
            // 入力チェック
            DialogResult result = this.CheckValidity();

            // If validation fails, the dialog stays open with the user's input intact.
            if (result == DialogResult.OK)
            {
                // 確認メッセージ
                result = DialogResult.Cancel;
                switch (_functionMode)
                {
                    case FunctionMode.New:
                        result = SelriniaMessageBox.Show("入力した内容で申請を行います。よろしいですか？\nOKを押すと、サーバからライセンスを取得します。\n(※１台のＰＣ用に同じソフトウェアのライセンスを複数おく事はできません。)", SelriniaMessageBoxStyle.OKCancel | SelriniaMessageBoxStyle.Question);
                        break;

                    case FunctionMode.Export:
                        result = SelriniaMessageBox.Show("入力した内容で申請ファイルを作成します。よろしいですか？\n(※１台のＰＣ用に同じソフトウェアのライセンスを複数おく事はできません。)", SelriniaMessageBoxStyle.OKCancel | SelriniaMessageBoxStyle.Question);
                        break;

                    case FunctionMode.Update:
                        result = SelriniaMessageBox.Show("ライセンスの更新を行います。よろしいですか？\nOKを押すと、サーバからライセンスを取得します。\n(※１台のＰＣ用に同じソフトウェアのライセンスを複数おく事はできません。)", SelriniaMessageBoxStyle.OKCancel | SelriniaMessageBoxStyle.Question);
                        break;
                }
                // Cancelling the confirmation leaves the dialog open without sending anything.
                if (result != DialogResult.OK) return;

                // Only a successful request sets DialogResult, which closes the modal dialog; a
                // failure leaves it open to retry.
                if (this.DoApplicate())
                {
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// ライセンスを一覧より削除するボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLicDelete_Click(object sender, EventArgs e)
        {
            // Nothing is deleted unless the user confirms.
            DialogResult result = SelriniaMessageBox.Show("このライセンスを削除してよろしいですか？", SelriniaMessageBoxStyle.OKCancel | SelriniaMessageBoxStyle.Question);
            if (result != DialogResult.OK) return;

            string removeLicFile = null;
            string removeLicInfoFile = null;

            // Files are found by product key, so every file holding the current key's license is
            // removed, whichever package it belongs to.
            string[] licFiles = SearchLicFile(_licenseFile.ProductKeyCode);
            if (licFiles != null)
            {
                if (licFiles[0] != null) removeLicFile = licFiles[0];
                if (licFiles[1] != null) removeLicInfoFile = licFiles[1];
            }

            if (removeLicFile != null) { File.Delete(removeLicFile); }
            if (removeLicInfoFile != null) { File.Delete(removeLicInfoFile); }

            // Closes the dialog with OK whether or not any file was found.
            DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
