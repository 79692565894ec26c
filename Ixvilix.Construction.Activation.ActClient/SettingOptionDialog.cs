/*
 * A settings dialog that copies the values in AppSettingsClient.ProFile into its controls when it
 * loads, lets the user edit them across tabs, and writes them back and saves the profile when
 * closed with OK. On close with OK, CheckValidity runs first and a failure cancels the close. The
 * export folder is then created if missing, and only after that does SaveScreen run. The proxy
 * group box is shown only while the proxy type is 2, and the Communication tab is removed unless
 * Ctrl is held as the form loads. The connection check builds its SOAP client from the current
 * on-screen values, not from the saved profile.
 */
using System;
using System.Windows.Forms;
using System.ServiceModel;
using System.IO;
using Ixvilix.Construction.Activation.ActClient.ActServer;
using Ixvilix.Construction.Systems.Utility;
using Ixvilix.Construction.Windows.Controls;

namespace Ixvilix.Construction.Activation.ActClient {
	/// <summary>
	/// 環境設定ダイアログ
	/// </summary>
	public partial class SettingOptionDialog : SelriniaForm {
		/// <summary>
		/// Constructor
		/// </summary>
		public SettingOptionDialog() {
			InitializeComponent();

			// Each radio item's Value is converted to an int, so the item values have the same
			// type that the rest of this class compares against, such as 2 in SetScreenFormat and
			// CheckValidity.
			foreach (SelriniaRadioGroup.RadioItem item in rdoViewType.Items) {
				item.Value = Convert.ToInt32(item.Value);
				item.Visible = true;
			}
			foreach (SelriniaRadioGroup.RadioItem item in rdoProxyType.Items) {
				item.Value = Convert.ToInt32(item.Value);
				item.Visible = true;
			}
		}

		/// <summary>
		/// 設定値の元となる AppSettingsClient を画面にローディング
		/// </summary>
		private void LoadScreen() {
			// Form_Load calls this before SetScreenFormat, so the proxy group's visibility matches
			// the loaded proxy type.
			this.txtExportFilePath.Value = AppSettingsClient.ProFile.Apps.ExportFilePath;
			this.txtSiteUri.Value = AppSettingsClient.ProFile.Apps.SiteUriString;
			this.numTimeOutSeconds.Value = AppSettingsClient.ProFile.Apps.TimeOutSeconds;
			this.rdoViewType.Value = AppSettingsClient.ProFile.Apps.ViewType;

			this.txtCompanyName.Value = AppSettingsClient.ProFile.User.CampanyName;
			this.txtPlantName.Value = AppSettingsClient.ProFile.User.PlantName;
			this.txtPerson.Value = AppSettingsClient.ProFile.User.Person;
			this.txtTel.Value = AppSettingsClient.ProFile.User.Tel;
			this.txtMail.Value = AppSettingsClient.ProFile.User.Mail;
			this.txtAddress.Value = AppSettingsClient.ProFile.User.Address;

			this.rdoProxyType.Value = AppSettingsClient.ProFile.Proxy.ProxyType;
			this.txtProxyServerName.Value = AppSettingsClient.ProFile.Proxy.ServerName;
			this.numProxyPortNo.Value = AppSettingsClient.ProFile.Proxy.PortNo;
			this.chkNo100Continue.Value = AppSettingsClient.ProFile.Proxy.No100Continue;
         }

		/// <summary>
		/// 画面の値を AppSettingsClient.ProFile へ保存
		/// </summary>
		private void SaveScreen() {
			// Form_Closing calls this only after CheckValidity passes, and it mirrors LoadScreen
			// field for field.
			AppSettingsClient.ProFile.Apps.ExportFilePath = this.txtExportFilePath.Value;
			AppSettingsClient.ProFile.Apps.SiteUriString = this.txtSiteUri.Value;
			// CheckValidity has refused an empty box; casting to int drops any fraction.
			AppSettingsClient.ProFile.Apps.TimeOutSeconds = (int)this.numTimeOutSeconds.Value.Value;
			AppSettingsClient.ProFile.Apps.ViewType = this.rdoViewType.Value.Value;

			AppSettingsClient.ProFile.User.CampanyName = this.txtCompanyName.Value;
			AppSettingsClient.ProFile.User.PlantName = this.txtPlantName.Value;
			AppSettingsClient.ProFile.User.Person = this.txtPerson.Value;
			AppSettingsClient.ProFile.User.Tel = this.txtTel.Value;
			AppSettingsClient.ProFile.User.Mail = this.txtMail.Value;
			AppSettingsClient.ProFile.User.Address = this.txtAddress.Value;

			AppSettingsClient.ProFile.Proxy.ProxyType = this.rdoProxyType.Value;
			AppSettingsClient.ProFile.Proxy.ServerName = this.txtProxyServerName.Value;
			// The nullable decimal is cast to int?, so an empty box stays null and any fraction is
			// dropped; for example, 8080.0 becomes 8080.
			AppSettingsClient.ProFile.Proxy.PortNo = (int?)this.numProxyPortNo.Value;
			AppSettingsClient.ProFile.Proxy.No100Continue = this.chkNo100Continue.Value;

			// The profile is persisted only after every field has been assigned.
			AppSettingsClient.SaveProFile();
		}

		/// <summary>
		/// 状況により、画面の書式を変更する
		/// </summary>
		public void SetScreenFormat() {
			// Only the manual setting (2) shows the HTTP proxy fields. Values 0, 1 and null all
			// hide them, because the lifted comparison null != 2 is true.
			bool enable = true;
			if (this.rdoProxyType.Value != 2) {
				enable = false;
			}
			this.gboProxyHttp.Visible = enable;
		}

		/// <summary>
		/// 入力チェックを行う
		/// </summary>
		public bool CheckValidity() {
			// Each check runs only if the earlier ones passed, so at most one message is shown,
			// for the first missing value in the order folder, timeout, server name, port.
			bool valid = true;

			// '既定フォルダ' のチェック
			if (valid) {
				if (string.IsNullOrEmpty(this.txtExportFilePath.Value)) {
					SelriniaMessageBox.Show("環境設定タブの既定フォルダが入力されていません。", SelriniaMessageBoxStyle.Exclamation);
					valid = false;
				}
			}

			// 'タイムアウト' のチェック
			if (valid) {
				if (this.numTimeOutSeconds.Value == null) {
					SelriniaMessageBox.Show("CommunicationタブのHTTPタイムアウト（秒）が入力されていません。", SelriniaMessageBoxStyle.Exclamation);
					valid = false;
				}
			}

			// 'プロキシ' のチェック
			if (valid) {
				// The server name and port are required only when the proxy type is manual (2).
				if (this.rdoProxyType.Value == 2 && this.txtProxyServerName.Value == null) {
					SelriniaMessageBox.Show("プロキシ設定タブのサーバ名が入力されていません。", SelriniaMessageBoxStyle.Exclamation);
					valid = false;
				}
			}
			if (valid) {
				if (this.rdoProxyType.Value == 2 && this.numProxyPortNo.Value == null) {
					SelriniaMessageBox.Show("プロキシ設定タブのポート番号が入力されていません。", SelriniaMessageBoxStyle.Exclamation);
					valid = false;
				}
			}

			return valid;
		}

		#region ' Event handlers '
		/// <summary>
		/// Handles the FormLoad event of the Page control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void Form_Load(object sender, EventArgs e) {
			// 通信のタブは Ctrl キーが押されていなければ表示しない
			if ((Control.ModifierKeys & Keys.Control) != Keys.Control) {
				// Removing the page only hides it. txtSiteUri and numTimeOutSeconds still exist,
				// so LoadScreen and SaveScreen carry their values through unchanged.
				this.selriniaTabControl.TabPages.Remove(this.tabPageCommunication);
				this.selriniaTabControl.Select();
			}

			LoadScreen();
			SetScreenFormat();
		}

		/// <summary>
		/// ダイアログを閉じる時
		/// </summary>
		private void Form_Closing(object sender, FormClosingEventArgs e) {
			// Closing with any other result, such as Cancel or the window's close box, skips
			// validation and saves nothing.
			if (this.DialogResult == System.Windows.Forms.DialogResult.OK) {
				if (CheckValidity()) {
					// The folder is created before saving, so the stored path exists once the
					// dialog closes.
					if (!Directory.Exists(this.txtExportFilePath.Value)) {
						SelriniaFolder.CreateFolder(this.txtExportFilePath.Value);
					}
					SaveScreen();
				} else {
					// Cancelling the close keeps the dialog open, so the user can correct the
					// field named in the message.
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// 'フォルダの変更' ボタンがクリックされた時の処理
		/// </summary>
		private void btnFolderSelect_Click(object sender, EventArgs e) {
			// The browser starts at the current path, or at the profile's default path when the
			// box is null.
			string folderPath = SelriniaFolder.BrowserDialog(
				"既定フォルダの選択",
				this.txtExportFilePath.Value ?? AppSettingsClient.ProFile.Apps.GetDefaultExportFilePathString()
			);
			// A null or empty result from the browser leaves the current path unchanged.
			if( !string.IsNullOrEmpty( folderPath )) {
				this.txtExportFilePath.Value = folderPath;
			}
		}

		/// <summary>
		/// 'サーバとの接続を確認する' ボタンがクリックされた時の処理
		/// </summary>
		private void btnServerConnectCheck_Click(object sender, EventArgs e) {
			// The endpoint, binding and 100-continue choice come from the screen, so unsaved edits
			// can be tested.
			bool isException = false;
			bool isFault = false;
			DateTime? serverTime = null;
			string msgException = "";

			try {
				EndpointAddress endpointAddress = new EndpointAddress(new Uri(this.txtSiteUri.Value));
				var binding = AppSettingsClient.ProFile.Apps.GetBinding(this.rdoProxyType.Value, this.txtProxyServerName.Value, (int?)this.numProxyPortNo.Value);
				ActivationService1SoapClient client = new ActivationService1SoapClient(binding, endpointAddress);

				// ServicePointManager.Expect100Continue is a static, process-wide setting, so the
				// value set here stays in effect after this check.
				if (this.chkNo100Continue.Value == 1) {
					System.Net.ServicePointManager.Expect100Continue = false;
				}
				else {
					System.Net.ServicePointManager.Expect100Continue = true;
				}
				var response = client.GetServerTime(new GetServerTimeRequest());
				serverTime = response.GetServerTimeResult;
			} catch (Exception ex) {
				isException = true;
				msgException = ex.Message;
			}
			// serverTime is also null after an exception. Because isException is tested first
			// below, the exception message is the one shown in that case.
			if (serverTime == null) {
				isFault = true;
			}

			if (isException) {
				SelriniaMessageBox.Show("サーバに接続できません。" + "\r" + msgException, SelriniaMessageBoxStyle.Stop);
			} else if (isFault) {
				// This case is reached when the call returned without throwing but gave no time.
				// msgException is still empty here.
				SelriniaMessageBox.Show("サーバは稼働を停止しています。" + "\r" + msgException, SelriniaMessageBoxStyle.Stop);
			} else {
				SelriniaMessageBox.Show("サーバは正常に稼働しています。", SelriniaMessageBoxStyle.Information);
			}
		}

		/// <summary>
		/// プロキシサーバの利用タイプに応じて、画面の表示形式を変更
		/// </summary>
		private void controls_ValueModified(object sender, EventArgs e) {
			// Only a change of proxy type alters the layout.
			if (sender == this.rdoProxyType) {
				SetScreenFormat();
			}
		}
		#endregion
	}

    partial class SettingOptionDialog {
		/// <summary>
		/// The Dispose override releases this container.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose( bool disposing ) {
			if( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The placeholder values set here are overwritten by LoadScreen when the form loads.
		/// </summary>
		private void InitializeComponent() {
            Ixvilix.Construction.Windows.Controls.SelriniaRadioGroup.RadioItem radioItem1 = new Ixvilix.Construction.Windows.Controls.SelriniaRadioGroup.RadioItem();
            Ixvilix.Construction.Windows.Controls.SelriniaRadioGroup.RadioItem radioItem2 = new Ixvilix.Construction.Windows.Controls.SelriniaRadioGroup.RadioItem();
            Ixvilix.Construction.Windows.Controls.SelriniaRadioGroup.RadioItem radioItem3 = new Ixvilix.Construction.Windows.Controls.SelriniaRadioGroup.RadioItem();
            Ixvilix.Construction.Windows.Controls.SelriniaRadioGroup.RadioItem radioItem4 = new Ixvilix.Construction.Windows.Controls.SelriniaRadioGroup.RadioItem();
            Ixvilix.Construction.Windows.Controls.SelriniaRadioGroup.RadioItem radioItem5 = new Ixvilix.Construction.Windows.Controls.SelriniaRadioGroup.RadioItem();
            Ixvilix.Construction.Windows.Controls.SelriniaRadioGroup.RadioItem radioItem6 = new Ixvilix.Construction.Windows.Controls.SelriniaRadioGroup.RadioItem();
            Ixvilix.Construction.Windows.Controls.SelriniaRadioGroup.RadioItem radioItem7 = new Ixvilix.Construction.Windows.Controls.SelriniaRadioGroup.RadioItem();
            this.btnOK = new Ixvilix.Construction.Windows.Controls.SelriniaButton();
            this.btnCancel = new Ixvilix.Construction.Windows.Controls.SelriniaButton();
            this.selriniaTabControl = new Ixvilix.Construction.Windows.Controls.SelriniaTabControl();
            this.tabPageCommunication = new System.Windows.Forms.TabPage();
            this.selriniaGroupBox1 = new Ixvilix.Construction.Windows.Controls.SelriniaGroupBox();
            this.btnServerConnectCheck = new Ixvilix.Construction.Windows.Controls.SelriniaButton();
            this.numTimeOutSeconds = new Ixvilix.Construction.Windows.Controls.SelriniaNumberBox();
            this.selriniaLabel2 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaLabel31 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.txtSiteUri = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.tabPageDefaultValue = new System.Windows.Forms.TabPage();
            this.selriniaLabel5 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaLabel6 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaLabel4 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.txtTel = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.txtMail = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.txtAddress = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.selriniaLabel10 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.txtPerson = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.selriniaLabel1 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaLabel9 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaLabel14 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.txtPlantName = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.selriniaLabel8 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaLabel7 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.txtCompanyName = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.tabPageSettings = new System.Windows.Forms.TabPage();
            this.rdoViewType = new Ixvilix.Construction.Windows.Controls.SelriniaRadioGroup();
            this.btnFolderSelect = new Ixvilix.Construction.Windows.Controls.SelriniaButton();
            this.selriniaLabel3 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaLabel25 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.txtExportFilePath = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.tabPageSpecial = new System.Windows.Forms.TabPage();
            this.chkNo100Continue = new Ixvilix.Construction.Windows.Controls.SelriniaCheckBox();
            this.gboProxyHttp = new Ixvilix.Construction.Windows.Controls.SelriniaGroupBox();
            this.numProxyPortNo = new Ixvilix.Construction.Windows.Controls.SelriniaNumberBox();
            this.selriniaLabel13 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaLabel12 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.txtProxyServerName = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.rdoProxyType = new Ixvilix.Construction.Windows.Controls.SelriniaRadioGroup();
            this.selriniaLabel17 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaLabel11 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaTabControl.SuspendLayout();
            this.tabPageCommunication.SuspendLayout();
            this.selriniaGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numTimeOutSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSiteUri)).BeginInit();
            this.tabPageDefaultValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerson)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlantName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName)).BeginInit();
            this.tabPageSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtExportFilePath)).BeginInit();
            this.tabPageSpecial.SuspendLayout();
            this.gboProxyHttp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numProxyPortNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyServerName)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(592, 264);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(696, 264);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 28);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // selriniaTabControl
            // 
            this.selriniaTabControl.Controls.Add(this.tabPageCommunication);
            this.selriniaTabControl.Controls.Add(this.tabPageDefaultValue);
            this.selriniaTabControl.Controls.Add(this.tabPageSettings);
            this.selriniaTabControl.Controls.Add(this.tabPageSpecial);
            this.selriniaTabControl.Location = new System.Drawing.Point(0, 16);
            this.selriniaTabControl.Name = "selriniaTabControl";
            this.selriniaTabControl.SelectedIndex = 0;
            this.selriniaTabControl.Size = new System.Drawing.Size(808, 244);
            this.selriniaTabControl.TabIndex = 0;
            // 
            // tabPageCommunication
            // 
            this.tabPageCommunication.Controls.Add(this.selriniaGroupBox1);
            this.tabPageCommunication.Controls.Add(this.numTimeOutSeconds);
            this.tabPageCommunication.Controls.Add(this.selriniaLabel2);
            this.tabPageCommunication.Controls.Add(this.selriniaLabel31);
            this.tabPageCommunication.Controls.Add(this.txtSiteUri);
            this.tabPageCommunication.Location = new System.Drawing.Point(4, 24);
            this.tabPageCommunication.Name = "tabPageCommunication";
            this.tabPageCommunication.Size = new System.Drawing.Size(800, 216);
            this.tabPageCommunication.TabIndex = 0;
            this.tabPageCommunication.Text = "Communication";
            this.tabPageCommunication.UseVisualStyleBackColor = true;
            // 
            // selriniaGroupBox1
            // 
            this.selriniaGroupBox1.Controls.Add(this.btnServerConnectCheck);
            this.selriniaGroupBox1.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaGroupBox1.Location = new System.Drawing.Point(16, 112);
            this.selriniaGroupBox1.Name = "selriniaGroupBox1";
            this.selriniaGroupBox1.Size = new System.Drawing.Size(204, 80);
            this.selriniaGroupBox1.TabIndex = 4;
            this.selriniaGroupBox1.TabStop = false;
            this.selriniaGroupBox1.Text = "診断";
            // 
            // btnServerConnectCheck
            // 
            this.btnServerConnectCheck.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btnServerConnectCheck.Location = new System.Drawing.Point(16, 20);
            this.btnServerConnectCheck.Name = "btnServerConnectCheck";
            this.btnServerConnectCheck.Size = new System.Drawing.Size(172, 44);
            this.btnServerConnectCheck.TabIndex = 0;
            this.btnServerConnectCheck.Text = "サーバとの接続を確認する";
            this.btnServerConnectCheck.UseVisualStyleBackColor = true;
            this.btnServerConnectCheck.Click += new System.EventHandler(this.btnServerConnectCheck_Click);
            // 
            // numTimeOutSeconds
            // 
            this.numTimeOutSeconds.DisabledBackColor = System.Drawing.Color.LightGray;
            this.numTimeOutSeconds.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.numTimeOutSeconds.DisplayFormat = new GrapeCity.Win.Input.NumberDisplayFormat("#####0", "", "", "-", "", "", "");
            this.numTimeOutSeconds.DropDown = new GrapeCity.Win.Input.DropDown(GrapeCity.Win.Input.ButtonPosition.Right, true, GrapeCity.Win.Input.Visibility.Auto, System.Windows.Forms.FlatStyle.System);
            this.numTimeOutSeconds.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numTimeOutSeconds.Location = new System.Drawing.Point(192, 68);
            this.numTimeOutSeconds.Name = "numTimeOutSeconds";
            this.numTimeOutSeconds.Size = new System.Drawing.Size(52, 24);
            this.numTimeOutSeconds.Spin = new GrapeCity.Win.Input.Spin(0, 1, false, true, GrapeCity.Win.Input.ButtonPosition.Right, false, GrapeCity.Win.Input.Visibility.Auto, System.Windows.Forms.FlatStyle.System);
            this.numTimeOutSeconds.TabIndex = 3;
            this.numTimeOutSeconds.Value = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            // 
            // selriniaLabel2
            // 
            this.selriniaLabel2.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel2.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel2.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel2.Location = new System.Drawing.Point(12, 68);
            this.selriniaLabel2.Name = "selriniaLabel2";
            this.selriniaLabel2.Size = new System.Drawing.Size(180, 24);
            this.selriniaLabel2.TabIndex = 2;
            this.selriniaLabel2.Value = "HTTPタイムアウト（秒）";
            // 
            // selriniaLabel31
            // 
            this.selriniaLabel31.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel31.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel31.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel31.Location = new System.Drawing.Point(12, 12);
            this.selriniaLabel31.Name = "selriniaLabel31";
            this.selriniaLabel31.Size = new System.Drawing.Size(180, 24);
            this.selriniaLabel31.TabIndex = 0;
            this.selriniaLabel31.Value = "アクティベーションサーバURI";
            // 
            // txtSiteUri
            // 
            this.txtSiteUri.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtSiteUri.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtSiteUri.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtSiteUri.InputLength = 1024;
            this.txtSiteUri.Location = new System.Drawing.Point(12, 36);
            this.txtSiteUri.Name = "txtSiteUri";
            this.txtSiteUri.Size = new System.Drawing.Size(780, 24);
            this.txtSiteUri.TabIndex = 1;
            this.txtSiteUri.TabStop = false;
            this.txtSiteUri.Value = "MAX = X(1024)";
            // 
            // tabPageDefaultValue
            // 
            this.tabPageDefaultValue.Controls.Add(this.selriniaLabel5);
            this.tabPageDefaultValue.Controls.Add(this.selriniaLabel6);
            this.tabPageDefaultValue.Controls.Add(this.selriniaLabel4);
            this.tabPageDefaultValue.Controls.Add(this.txtTel);
            this.tabPageDefaultValue.Controls.Add(this.txtMail);
            this.tabPageDefaultValue.Controls.Add(this.txtAddress);
            this.tabPageDefaultValue.Controls.Add(this.selriniaLabel10);
            this.tabPageDefaultValue.Controls.Add(this.txtPerson);
            this.tabPageDefaultValue.Controls.Add(this.selriniaLabel1);
            this.tabPageDefaultValue.Controls.Add(this.selriniaLabel9);
            this.tabPageDefaultValue.Controls.Add(this.selriniaLabel14);
            this.tabPageDefaultValue.Controls.Add(this.txtPlantName);
            this.tabPageDefaultValue.Controls.Add(this.selriniaLabel8);
            this.tabPageDefaultValue.Controls.Add(this.selriniaLabel7);
            this.tabPageDefaultValue.Controls.Add(this.txtCompanyName);
            this.tabPageDefaultValue.Location = new System.Drawing.Point(4, 24);
            this.tabPageDefaultValue.Name = "tabPageDefaultValue";
            this.tabPageDefaultValue.Size = new System.Drawing.Size(800, 216);
            this.tabPageDefaultValue.TabIndex = 3;
            this.tabPageDefaultValue.Text = "既定値";
            this.tabPageDefaultValue.UseVisualStyleBackColor = true;
            // 
            // selriniaLabel5
            // 
            this.selriniaLabel5.BackColor = System.Drawing.Color.Transparent;
            this.selriniaLabel5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.selriniaLabel5.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel5.ForeColor = System.Drawing.Color.Tomato;
            this.selriniaLabel5.Location = new System.Drawing.Point(272, 108);
            this.selriniaLabel5.Name = "selriniaLabel5";
            this.selriniaLabel5.Size = new System.Drawing.Size(72, 23);
            this.selriniaLabel5.TabIndex = 10;
            this.selriniaLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.selriniaLabel5.Value = "※必須";
            // 
            // selriniaLabel6
            // 
            this.selriniaLabel6.BackColor = System.Drawing.Color.Transparent;
            this.selriniaLabel6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.selriniaLabel6.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel6.ForeColor = System.Drawing.Color.Tomato;
            this.selriniaLabel6.Location = new System.Drawing.Point(416, 32);
            this.selriniaLabel6.Name = "selriniaLabel6";
            this.selriniaLabel6.Size = new System.Drawing.Size(140, 23);
            this.selriniaLabel6.TabIndex = 4;
            this.selriniaLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.selriniaLabel6.Value = "※どちらか必須";
            // 
            // selriniaLabel4
            // 
            this.selriniaLabel4.BackColor = System.Drawing.Color.Transparent;
            this.selriniaLabel4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.selriniaLabel4.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel4.ForeColor = System.Drawing.Color.Tomato;
            this.selriniaLabel4.Location = new System.Drawing.Point(272, 76);
            this.selriniaLabel4.Name = "selriniaLabel4";
            this.selriniaLabel4.Size = new System.Drawing.Size(72, 23);
            this.selriniaLabel4.TabIndex = 7;
            this.selriniaLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.selriniaLabel4.Value = "※必須";
            // 
            // txtTel
            // 
            this.txtTel.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtTel.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtTel.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtTel.InputLength = 15;
            this.txtTel.Location = new System.Drawing.Point(120, 108);
            this.txtTel.Name = "txtTel";
            this.txtTel.Size = new System.Drawing.Size(116, 24);
            this.txtTel.TabIndex = 9;
            this.txtTel.Value = "XXXXXXXXXXXXXXX";
            // 
            // txtMail
            // 
            this.txtMail.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtMail.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtMail.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtMail.InputLength = 60;
            this.txtMail.Location = new System.Drawing.Point(120, 140);
            this.txtMail.Name = "txtMail";
            this.txtMail.Size = new System.Drawing.Size(428, 24);
            this.txtMail.TabIndex = 12;
            this.txtMail.Value = "ＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮ";
            // 
            // txtAddress
            // 
            this.txtAddress.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtAddress.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtAddress.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtAddress.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtAddress.InputLength = 60;
            this.txtAddress.Location = new System.Drawing.Point(120, 172);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(428, 24);
            this.txtAddress.TabIndex = 14;
            this.txtAddress.Value = "ＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮ";
            // 
            // selriniaLabel10
            // 
            this.selriniaLabel10.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel10.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel10.Location = new System.Drawing.Point(12, 108);
            this.selriniaLabel10.Name = "selriniaLabel10";
            this.selriniaLabel10.Size = new System.Drawing.Size(108, 24);
            this.selriniaLabel10.TabIndex = 8;
            this.selriniaLabel10.Value = "電話番号";
            // 
            // txtPerson
            // 
            this.txtPerson.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtPerson.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPerson.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtPerson.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtPerson.InputLength = 20;
            this.txtPerson.Location = new System.Drawing.Point(120, 76);
            this.txtPerson.Name = "txtPerson";
            this.txtPerson.Size = new System.Drawing.Size(148, 24);
            this.txtPerson.TabIndex = 6;
            this.txtPerson.Value = "ＮＮＮＮＮＮＮＮＮＮ";
            // 
            // selriniaLabel1
            // 
            this.selriniaLabel1.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel1.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel1.Location = new System.Drawing.Point(12, 140);
            this.selriniaLabel1.Name = "selriniaLabel1";
            this.selriniaLabel1.Size = new System.Drawing.Size(108, 24);
            this.selriniaLabel1.TabIndex = 11;
            this.selriniaLabel1.Value = "e-mail";
            // 
            // selriniaLabel9
            // 
            this.selriniaLabel9.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel9.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel9.Location = new System.Drawing.Point(12, 172);
            this.selriniaLabel9.Name = "selriniaLabel9";
            this.selriniaLabel9.Size = new System.Drawing.Size(108, 24);
            this.selriniaLabel9.TabIndex = 13;
            this.selriniaLabel9.Value = "住所";
            // 
            // selriniaLabel14
            // 
            this.selriniaLabel14.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel14.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel14.Location = new System.Drawing.Point(12, 76);
            this.selriniaLabel14.Name = "selriniaLabel14";
            this.selriniaLabel14.Size = new System.Drawing.Size(108, 24);
            this.selriniaLabel14.TabIndex = 5;
            this.selriniaLabel14.Value = "担当者名";
            // 
            // txtPlantName
            // 
            this.txtPlantName.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtPlantName.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPlantName.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtPlantName.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtPlantName.InputLength = 40;
            this.txtPlantName.Location = new System.Drawing.Point(120, 44);
            this.txtPlantName.Name = "txtPlantName";
            this.txtPlantName.Size = new System.Drawing.Size(288, 24);
            this.txtPlantName.TabIndex = 3;
            this.txtPlantName.Value = "ＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮ";
            // 
            // selriniaLabel8
            // 
            this.selriniaLabel8.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel8.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel8.Location = new System.Drawing.Point(12, 44);
            this.selriniaLabel8.Name = "selriniaLabel8";
            this.selriniaLabel8.Size = new System.Drawing.Size(108, 24);
            this.selriniaLabel8.TabIndex = 2;
            this.selriniaLabel8.Value = "プラント名";
            // 
            // selriniaLabel7
            // 
            this.selriniaLabel7.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel7.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel7.Location = new System.Drawing.Point(12, 12);
            this.selriniaLabel7.Name = "selriniaLabel7";
            this.selriniaLabel7.Size = new System.Drawing.Size(108, 24);
            this.selriniaLabel7.TabIndex = 0;
            this.selriniaLabel7.Value = "会社名";
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtCompanyName.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtCompanyName.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtCompanyName.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtCompanyName.InputLength = 40;
            this.txtCompanyName.Location = new System.Drawing.Point(120, 12);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(288, 24);
            this.txtCompanyName.TabIndex = 1;
            this.txtCompanyName.Value = "ＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮ";
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.Controls.Add(this.rdoViewType);
            this.tabPageSettings.Controls.Add(this.btnFolderSelect);
            this.tabPageSettings.Controls.Add(this.selriniaLabel3);
            this.tabPageSettings.Controls.Add(this.selriniaLabel25);
            this.tabPageSettings.Controls.Add(this.txtExportFilePath);
            this.tabPageSettings.Location = new System.Drawing.Point(4, 24);
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.Size = new System.Drawing.Size(800, 216);
            this.tabPageSettings.TabIndex = 4;
            this.tabPageSettings.Text = "環境設定";
            this.tabPageSettings.UseVisualStyleBackColor = true;
            // 
            // rdoViewType
            // 
            this.rdoViewType.ItemAutoSize = false;
            radioItem1.CheckedBackColor = System.Drawing.Color.Gold;
            radioItem1.Text = "オンライン申請のみ";
            radioItem1.Value = 1;
            radioItem2.CheckedBackColor = System.Drawing.Color.Gold;
            radioItem2.Text = "申請用ファイル作成のみ";
            radioItem2.Value = 2;
            radioItem3.CheckedBackColor = System.Drawing.Color.Gold;
            radioItem3.Text = "代理申請のみ";
            radioItem3.Value = 3;
            radioItem4.CheckedBackColor = System.Drawing.Color.Gold;
            radioItem4.Text = "オンライン申請と代理申請";
            radioItem4.Value = 4;
            this.rdoViewType.Items.Add(radioItem1);
            this.rdoViewType.Items.Add(radioItem2);
            this.rdoViewType.Items.Add(radioItem3);
            this.rdoViewType.Items.Add(radioItem4);
            this.rdoViewType.ItemSize = new System.Drawing.Size(180, 24);
            this.rdoViewType.Location = new System.Drawing.Point(12, 36);
            this.rdoViewType.Name = "rdoViewType";
            this.rdoViewType.Size = new System.Drawing.Size(188, 116);
            this.rdoViewType.TabIndex = 1;
            this.rdoViewType.Value = 1;
            // 
            // btnFolderSelect
            // 
            this.btnFolderSelect.Location = new System.Drawing.Point(304, 160);
            this.btnFolderSelect.Name = "btnFolderSelect";
            this.btnFolderSelect.Size = new System.Drawing.Size(108, 24);
            this.btnFolderSelect.TabIndex = 3;
            this.btnFolderSelect.Text = "フォルダの変更";
            this.btnFolderSelect.UseVisualStyleBackColor = true;
            this.btnFolderSelect.Click += new System.EventHandler(this.btnFolderSelect_Click);
            // 
            // selriniaLabel3
            // 
            this.selriniaLabel3.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel3.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel3.Location = new System.Drawing.Point(12, 12);
            this.selriniaLabel3.Name = "selriniaLabel3";
            this.selriniaLabel3.Size = new System.Drawing.Size(188, 24);
            this.selriniaLabel3.TabIndex = 0;
            this.selriniaLabel3.Value = "アプリケーションの動作";
            // 
            // selriniaLabel25
            // 
            this.selriniaLabel25.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel25.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel25.Location = new System.Drawing.Point(12, 160);
            this.selriniaLabel25.Name = "selriniaLabel25";
            this.selriniaLabel25.Size = new System.Drawing.Size(288, 24);
            this.selriniaLabel25.TabIndex = 2;
            this.selriniaLabel25.Value = "各種ファイル出力・入力用フォルダの既定フォルダ";
            // 
            // txtExportFilePath
            // 
            this.txtExportFilePath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtExportFilePath.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtExportFilePath.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtExportFilePath.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtExportFilePath.InputLength = 1024;
            this.txtExportFilePath.Location = new System.Drawing.Point(12, 184);
            this.txtExportFilePath.Name = "txtExportFilePath";
            this.txtExportFilePath.ReadOnly = true;
            this.txtExportFilePath.Size = new System.Drawing.Size(780, 24);
            this.txtExportFilePath.TabIndex = 4;
            this.txtExportFilePath.TabStop = false;
            this.txtExportFilePath.Value = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
            // 
            // tabPageSpecial
            // 
            this.tabPageSpecial.Controls.Add(this.chkNo100Continue);
            this.tabPageSpecial.Controls.Add(this.gboProxyHttp);
            this.tabPageSpecial.Controls.Add(this.rdoProxyType);
            this.tabPageSpecial.Controls.Add(this.selriniaLabel17);
            this.tabPageSpecial.Controls.Add(this.selriniaLabel11);
            this.tabPageSpecial.Location = new System.Drawing.Point(4, 24);
            this.tabPageSpecial.Name = "tabPageSpecial";
            this.tabPageSpecial.Size = new System.Drawing.Size(800, 216);
            this.tabPageSpecial.TabIndex = 5;
            this.tabPageSpecial.Text = "プロキシ設定";
            this.tabPageSpecial.UseVisualStyleBackColor = true;
            // 
            // chkNo100Continue
            // 
            this.chkNo100Continue.Location = new System.Drawing.Point(12, 156);
            this.chkNo100Continue.Name = "chkNo100Continue";
            this.chkNo100Continue.Size = new System.Drawing.Size(220, 24);
            this.chkNo100Continue.TabIndex = 3;
            this.chkNo100Continue.Text = "Expect100-Continueの送信なし";
            // 
            // gboProxyHttp
            // 
            this.gboProxyHttp.Controls.Add(this.numProxyPortNo);
            this.gboProxyHttp.Controls.Add(this.selriniaLabel13);
            this.gboProxyHttp.Controls.Add(this.selriniaLabel12);
            this.gboProxyHttp.Controls.Add(this.txtProxyServerName);
            this.gboProxyHttp.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.gboProxyHttp.Location = new System.Drawing.Point(244, 12);
            this.gboProxyHttp.Name = "gboProxyHttp";
            this.gboProxyHttp.Size = new System.Drawing.Size(544, 112);
            this.gboProxyHttp.TabIndex = 4;
            this.gboProxyHttp.TabStop = false;
            this.gboProxyHttp.Text = "プロキシサーバ(HTTP)";
            // 
            // numProxyPortNo
            // 
            this.numProxyPortNo.DisabledBackColor = System.Drawing.Color.LightGray;
            this.numProxyPortNo.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.numProxyPortNo.DisplayFormat = new GrapeCity.Win.Input.NumberDisplayFormat("####0", "", "", "-", "", "", "");
            this.numProxyPortNo.DropDown = new GrapeCity.Win.Input.DropDown(GrapeCity.Win.Input.ButtonPosition.Right, true, GrapeCity.Win.Input.Visibility.Auto, System.Windows.Forms.FlatStyle.System);
            this.numProxyPortNo.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.numProxyPortNo.Location = new System.Drawing.Point(104, 56);
            this.numProxyPortNo.Name = "numProxyPortNo";
            this.numProxyPortNo.Size = new System.Drawing.Size(44, 24);
            this.numProxyPortNo.Spin = new GrapeCity.Win.Input.Spin(0, 1, false, true, GrapeCity.Win.Input.ButtonPosition.Right, false, GrapeCity.Win.Input.Visibility.Auto, System.Windows.Forms.FlatStyle.System);
            this.numProxyPortNo.TabIndex = 3;
            this.numProxyPortNo.Value = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            // 
            // selriniaLabel13
            // 
            this.selriniaLabel13.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel13.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel13.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel13.Location = new System.Drawing.Point(12, 56);
            this.selriniaLabel13.Name = "selriniaLabel13";
            this.selriniaLabel13.Size = new System.Drawing.Size(92, 24);
            this.selriniaLabel13.TabIndex = 2;
            this.selriniaLabel13.Value = "ポート番号";
            // 
            // selriniaLabel12
            // 
            this.selriniaLabel12.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel12.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel12.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel12.Location = new System.Drawing.Point(12, 24);
            this.selriniaLabel12.Name = "selriniaLabel12";
            this.selriniaLabel12.Size = new System.Drawing.Size(92, 24);
            this.selriniaLabel12.TabIndex = 0;
            this.selriniaLabel12.Value = "サーバ名";
            // 
            // txtProxyServerName
            // 
            this.txtProxyServerName.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtProxyServerName.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtProxyServerName.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtProxyServerName.InputLength = 60;
            this.txtProxyServerName.Location = new System.Drawing.Point(104, 24);
            this.txtProxyServerName.Name = "txtProxyServerName";
            this.txtProxyServerName.Size = new System.Drawing.Size(428, 24);
            this.txtProxyServerName.TabIndex = 1;
            this.txtProxyServerName.Value = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
            // 
            // rdoProxyType
            // 
            this.rdoProxyType.ItemAutoSize = false;
            radioItem5.CheckedBackColor = System.Drawing.Color.Gold;
            radioItem5.Text = "Windowsの設定に従う（既定値）";
            radioItem5.Value = 0;
            radioItem6.CheckedBackColor = System.Drawing.Color.Gold;
            radioItem6.Text = "プロキシを使用しない";
            radioItem6.Value = 1;
            radioItem7.CheckedBackColor = System.Drawing.Color.Gold;
            radioItem7.Text = "プロキシを手動設定する";
            radioItem7.Value = 2;
            this.rdoProxyType.Items.Add(radioItem5);
            this.rdoProxyType.Items.Add(radioItem6);
            this.rdoProxyType.Items.Add(radioItem7);
            this.rdoProxyType.ItemSize = new System.Drawing.Size(212, 24);
            this.rdoProxyType.Location = new System.Drawing.Point(12, 36);
            this.rdoProxyType.Name = "rdoProxyType";
            this.rdoProxyType.Size = new System.Drawing.Size(220, 88);
            this.rdoProxyType.TabIndex = 1;
            this.rdoProxyType.Value = 0;
            this.rdoProxyType.ValueModified += new System.EventHandler(this.controls_ValueModified);
            // 
            // selriniaLabel17
            // 
            this.selriniaLabel17.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel17.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel17.Location = new System.Drawing.Point(12, 132);
            this.selriniaLabel17.Name = "selriniaLabel17";
            this.selriniaLabel17.Size = new System.Drawing.Size(220, 24);
            this.selriniaLabel17.TabIndex = 2;
            this.selriniaLabel17.Value = "特殊な設定";
            // 
            // selriniaLabel11
            // 
            this.selriniaLabel11.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel11.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel11.Location = new System.Drawing.Point(12, 12);
            this.selriniaLabel11.Name = "selriniaLabel11";
            this.selriniaLabel11.Size = new System.Drawing.Size(220, 24);
            this.selriniaLabel11.TabIndex = 0;
            this.selriniaLabel11.Value = "プロキシ設定";
            // 
            // SettingOptionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(806, 298);
            this.Controls.Add(this.selriniaTabControl);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingOptionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "環境設定";
            this.Load += new System.EventHandler(this.Form_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            this.selriniaTabControl.ResumeLayout(false);
            this.tabPageCommunication.ResumeLayout(false);
            this.selriniaGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numTimeOutSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSiteUri)).EndInit();
            this.tabPageDefaultValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtTel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPerson)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPlantName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCompanyName)).EndInit();
            this.tabPageSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtExportFilePath)).EndInit();
            this.tabPageSpecial.ResumeLayout(false);
            this.gboProxyHttp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numProxyPortNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProxyServerName)).EndInit();
            this.ResumeLayout(false);

		}

		private SelriniaButton btnOK;
		private SelriniaButton btnCancel;
		private SelriniaTabControl selriniaTabControl;
		private System.Windows.Forms.TabPage tabPageCommunication;
		private System.Windows.Forms.TabPage tabPageDefaultValue;
		private SelriniaLabel selriniaLabel7;
		private SelriniaTextBox txtCompanyName;
		private SelriniaTextBox txtPlantName;
		private SelriniaLabel selriniaLabel8;
		private SelriniaTextBox txtPerson;
		private SelriniaLabel selriniaLabel14;
		private SelriniaTextBox txtTel;
		private SelriniaTextBox txtAddress;
		private SelriniaLabel selriniaLabel10;
		private SelriniaLabel selriniaLabel9;
		private SelriniaLabel selriniaLabel31;
		private SelriniaTextBox txtSiteUri;
		private SelriniaTextBox txtExportFilePath;
		private SelriniaLabel selriniaLabel25;
		private SelriniaTextBox txtMail;
		private SelriniaLabel selriniaLabel1;
		private SelriniaLabel selriniaLabel2;
		private SelriniaNumberBox numTimeOutSeconds;
		private System.Windows.Forms.TabPage tabPageSettings;
		private SelriniaButton btnFolderSelect;
		private SelriniaLabel selriniaLabel3;
		/// <summary>
		/// The designer gives the items values 1 to 4, and the selected value is saved as ViewType.
		/// </summary>
		private SelriniaRadioGroup rdoViewType;
		private SelriniaLabel selriniaLabel4;
		private SelriniaLabel selriniaLabel5;
		private SelriniaLabel selriniaLabel6;
		private SelriniaButton btnServerConnectCheck;
		private SelriniaGroupBox selriniaGroupBox1;
		private System.Windows.Forms.TabPage tabPageSpecial;
		/// <summary>
		/// The designer gives the items values 0, 1 and 2, and 2 is the value that shows
		/// gboProxyHttp and makes the server name and port required.
		/// </summary>
		private SelriniaRadioGroup rdoProxyType;
		private SelriniaLabel selriniaLabel11;
		private SelriniaGroupBox gboProxyHttp;
		private SelriniaCheckBox chkNo100Continue;
		private SelriniaTextBox txtProxyServerName;
		private SelriniaNumberBox numProxyPortNo;
		private SelriniaLabel selriniaLabel12;
		private SelriniaLabel selriniaLabel13;
		private SelriniaLabel selriniaLabel17;
	}
}
