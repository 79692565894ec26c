namespace Ixvilix.Construction.Activation.ActClient
{
    partial class RequestActivationDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProductKeyCode = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.btnCancel = new Ixvilix.Construction.Windows.Controls.SelriniaButton();
            this.btnApplicate = new Ixvilix.Construction.Windows.Controls.SelriniaButton();
            this.lblMessage = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.txtUserTel = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.txtUserAddress = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.selriniaLabel10 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.txtUserPerson = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.selriniaLabel9 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaLabel14 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.txtUserPlantName = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.selriniaLabel8 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaLabel7 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.txtUserCampanyName = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.selriniaGroupBox1 = new Ixvilix.Construction.Windows.Controls.SelriniaGroupBox();
            this.selriniaLabel11 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaLabel6 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaLabel5 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.txtUserMail = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.selriniaLabel13 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaGroupBox2 = new Ixvilix.Construction.Windows.Controls.SelriniaGroupBox();
            this.cboProductKeyCode = new Ixvilix.Construction.Windows.Controls.SelriniaComboBox();
            this.txtAppClientVersion = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.selriniaLabel4 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaLabel12 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.dteExpiredDate = new Ixvilix.Construction.Windows.Controls.SelriniaDateBox();
            this.txtComment = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.selriniaLabel1 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.selriniaLabel3 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.txtPackageName = new Ixvilix.Construction.Windows.Controls.SelriniaTextBox();
            this.selriniaLabel2 = new Ixvilix.Construction.Windows.Controls.SelriniaLabel();
            this.btnLicDelete = new Ixvilix.Construction.Windows.Controls.SelriniaButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserTel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserPerson)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserPlantName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserCampanyName)).BeginInit();
            this.selriniaGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserMail)).BeginInit();
            this.selriniaGroupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboProductKeyCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAppClientVersion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteExpiredDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPackageName)).BeginInit();
            this.SuspendLayout();
            // 
            // lblProductKeyCode
            // 
            this.lblProductKeyCode.BackColor = System.Drawing.Color.RoyalBlue;
            this.lblProductKeyCode.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblProductKeyCode.ForeColor = System.Drawing.Color.White;
            this.lblProductKeyCode.Location = new System.Drawing.Point(12, 20);
            this.lblProductKeyCode.Name = "lblProductKeyCode";
            this.lblProductKeyCode.Size = new System.Drawing.Size(108, 24);
            this.lblProductKeyCode.TabIndex = 0;
            this.lblProductKeyCode.Value = "プロダクトキー";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(472, 400);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnApplicate
            // 
            this.btnApplicate.Location = new System.Drawing.Point(368, 400);
            this.btnApplicate.Name = "btnApplicate";
            this.btnApplicate.Size = new System.Drawing.Size(100, 28);
            this.btnApplicate.TabIndex = 3;
            this.btnApplicate.Text = "申請";
            this.btnApplicate.UseVisualStyleBackColor = true;
            this.btnApplicate.Click += new System.EventHandler(this.btnApplicate_Click);
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Cornsilk;
            this.lblMessage.ForeColor = System.Drawing.Color.Tomato;
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(560, 27);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Value = "[ライセンスの新規申請]";
            // 
            // txtUserTel
            // 
            this.txtUserTel.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtUserTel.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtUserTel.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtUserTel.InputLength = 15;
            this.txtUserTel.Location = new System.Drawing.Point(120, 104);
            this.txtUserTel.Name = "txtUserTel";
            this.txtUserTel.Size = new System.Drawing.Size(116, 24);
            this.txtUserTel.TabIndex = 9;
            this.txtUserTel.Value = "XXXXXXXXXXXXXXX";
            // 
            // txtUserAddress
            // 
            this.txtUserAddress.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtUserAddress.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtUserAddress.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtUserAddress.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtUserAddress.InputLength = 60;
            this.txtUserAddress.Location = new System.Drawing.Point(120, 160);
            this.txtUserAddress.Name = "txtUserAddress";
            this.txtUserAddress.Size = new System.Drawing.Size(428, 24);
            this.txtUserAddress.TabIndex = 14;
            this.txtUserAddress.Value = "ＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮ";
            // 
            // selriniaLabel10
            // 
            this.selriniaLabel10.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel10.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel10.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel10.Location = new System.Drawing.Point(12, 104);
            this.selriniaLabel10.Name = "selriniaLabel10";
            this.selriniaLabel10.Size = new System.Drawing.Size(108, 24);
            this.selriniaLabel10.TabIndex = 8;
            this.selriniaLabel10.Value = "電話番号";
            // 
            // txtUserPerson
            // 
            this.txtUserPerson.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtUserPerson.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtUserPerson.ExitOnLastChar = true;
            this.txtUserPerson.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtUserPerson.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtUserPerson.InputLength = 20;
            this.txtUserPerson.Location = new System.Drawing.Point(120, 76);
            this.txtUserPerson.Name = "txtUserPerson";
            this.txtUserPerson.Size = new System.Drawing.Size(148, 24);
            this.txtUserPerson.TabIndex = 6;
            this.txtUserPerson.Value = "ＮＮＮＮＮＮＮＮＮＮ";
            // 
            // selriniaLabel9
            // 
            this.selriniaLabel9.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel9.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel9.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel9.Location = new System.Drawing.Point(12, 160);
            this.selriniaLabel9.Name = "selriniaLabel9";
            this.selriniaLabel9.Size = new System.Drawing.Size(108, 24);
            this.selriniaLabel9.TabIndex = 13;
            this.selriniaLabel9.Value = "住所";
            // 
            // selriniaLabel14
            // 
            this.selriniaLabel14.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel14.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel14.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel14.Location = new System.Drawing.Point(12, 76);
            this.selriniaLabel14.Name = "selriniaLabel14";
            this.selriniaLabel14.Size = new System.Drawing.Size(108, 24);
            this.selriniaLabel14.TabIndex = 5;
            this.selriniaLabel14.Value = "担当者名";
            // 
            // txtUserPlantName
            // 
            this.txtUserPlantName.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtUserPlantName.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtUserPlantName.ExitOnLastChar = true;
            this.txtUserPlantName.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtUserPlantName.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtUserPlantName.InputLength = 40;
            this.txtUserPlantName.Location = new System.Drawing.Point(120, 48);
            this.txtUserPlantName.Name = "txtUserPlantName";
            this.txtUserPlantName.Size = new System.Drawing.Size(288, 24);
            this.txtUserPlantName.TabIndex = 3;
            this.txtUserPlantName.Value = "ＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮ";
            // 
            // selriniaLabel8
            // 
            this.selriniaLabel8.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel8.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel8.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel8.Location = new System.Drawing.Point(12, 48);
            this.selriniaLabel8.Name = "selriniaLabel8";
            this.selriniaLabel8.Size = new System.Drawing.Size(108, 24);
            this.selriniaLabel8.TabIndex = 2;
            this.selriniaLabel8.Value = "プラント名";
            // 
            // selriniaLabel7
            // 
            this.selriniaLabel7.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel7.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel7.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel7.Location = new System.Drawing.Point(12, 20);
            this.selriniaLabel7.Name = "selriniaLabel7";
            this.selriniaLabel7.Size = new System.Drawing.Size(108, 24);
            this.selriniaLabel7.TabIndex = 0;
            this.selriniaLabel7.Value = "会社名";
            // 
            // txtUserCampanyName
            // 
            this.txtUserCampanyName.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtUserCampanyName.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtUserCampanyName.ExitOnLastChar = true;
            this.txtUserCampanyName.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtUserCampanyName.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtUserCampanyName.InputLength = 40;
            this.txtUserCampanyName.Location = new System.Drawing.Point(120, 20);
            this.txtUserCampanyName.Name = "txtUserCampanyName";
            this.txtUserCampanyName.Size = new System.Drawing.Size(288, 24);
            this.txtUserCampanyName.TabIndex = 1;
            this.txtUserCampanyName.Value = "ＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮ";
            // 
            // selriniaGroupBox1
            // 
            this.selriniaGroupBox1.Controls.Add(this.txtUserPerson);
            this.selriniaGroupBox1.Controls.Add(this.selriniaLabel7);
            this.selriniaGroupBox1.Controls.Add(this.txtUserTel);
            this.selriniaGroupBox1.Controls.Add(this.selriniaLabel11);
            this.selriniaGroupBox1.Controls.Add(this.selriniaLabel6);
            this.selriniaGroupBox1.Controls.Add(this.selriniaLabel5);
            this.selriniaGroupBox1.Controls.Add(this.txtUserCampanyName);
            this.selriniaGroupBox1.Controls.Add(this.txtUserMail);
            this.selriniaGroupBox1.Controls.Add(this.txtUserAddress);
            this.selriniaGroupBox1.Controls.Add(this.selriniaLabel8);
            this.selriniaGroupBox1.Controls.Add(this.selriniaLabel10);
            this.selriniaGroupBox1.Controls.Add(this.txtUserPlantName);
            this.selriniaGroupBox1.Controls.Add(this.selriniaLabel14);
            this.selriniaGroupBox1.Controls.Add(this.selriniaLabel13);
            this.selriniaGroupBox1.Controls.Add(this.selriniaLabel9);
            this.selriniaGroupBox1.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaGroupBox1.ForeColor = System.Drawing.Color.Green;
            this.selriniaGroupBox1.Location = new System.Drawing.Point(12, 196);
            this.selriniaGroupBox1.Name = "selriniaGroupBox1";
            this.selriniaGroupBox1.Size = new System.Drawing.Size(560, 196);
            this.selriniaGroupBox1.TabIndex = 2;
            this.selriniaGroupBox1.TabStop = false;
            this.selriniaGroupBox1.Text = "ユーザ情報";
            // 
            // selriniaLabel11
            // 
            this.selriniaLabel11.BackColor = System.Drawing.Color.Transparent;
            this.selriniaLabel11.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.selriniaLabel11.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel11.ForeColor = System.Drawing.Color.Tomato;
            this.selriniaLabel11.Location = new System.Drawing.Point(412, 36);
            this.selriniaLabel11.Name = "selriniaLabel11";
            this.selriniaLabel11.Size = new System.Drawing.Size(104, 23);
            this.selriniaLabel11.TabIndex = 4;
            this.selriniaLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.selriniaLabel11.Value = "※どちらか必須";
            // 
            // selriniaLabel6
            // 
            this.selriniaLabel6.BackColor = System.Drawing.Color.Transparent;
            this.selriniaLabel6.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.selriniaLabel6.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel6.ForeColor = System.Drawing.Color.Tomato;
            this.selriniaLabel6.Location = new System.Drawing.Point(272, 104);
            this.selriniaLabel6.Name = "selriniaLabel6";
            this.selriniaLabel6.Size = new System.Drawing.Size(72, 23);
            this.selriniaLabel6.TabIndex = 10;
            this.selriniaLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.selriniaLabel6.Value = "※必須";
            // 
            // selriniaLabel5
            // 
            this.selriniaLabel5.BackColor = System.Drawing.Color.Transparent;
            this.selriniaLabel5.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.selriniaLabel5.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel5.ForeColor = System.Drawing.Color.Tomato;
            this.selriniaLabel5.Location = new System.Drawing.Point(272, 76);
            this.selriniaLabel5.Name = "selriniaLabel5";
            this.selriniaLabel5.Size = new System.Drawing.Size(72, 23);
            this.selriniaLabel5.TabIndex = 7;
            this.selriniaLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.selriniaLabel5.Value = "※必須";
            // 
            // txtUserMail
            // 
            this.txtUserMail.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtUserMail.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtUserMail.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtUserMail.InputLength = 60;
            this.txtUserMail.Location = new System.Drawing.Point(120, 132);
            this.txtUserMail.Name = "txtUserMail";
            this.txtUserMail.Size = new System.Drawing.Size(428, 24);
            this.txtUserMail.TabIndex = 12;
            this.txtUserMail.Value = "ＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮ";
            // 
            // selriniaLabel13
            // 
            this.selriniaLabel13.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel13.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel13.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel13.Location = new System.Drawing.Point(12, 132);
            this.selriniaLabel13.Name = "selriniaLabel13";
            this.selriniaLabel13.Size = new System.Drawing.Size(108, 24);
            this.selriniaLabel13.TabIndex = 11;
            this.selriniaLabel13.Value = "e-mail";
            // 
            // selriniaGroupBox2
            // 
            this.selriniaGroupBox2.Controls.Add(this.cboProductKeyCode);
            this.selriniaGroupBox2.Controls.Add(this.txtAppClientVersion);
            this.selriniaGroupBox2.Controls.Add(this.selriniaLabel4);
            this.selriniaGroupBox2.Controls.Add(this.selriniaLabel12);
            this.selriniaGroupBox2.Controls.Add(this.dteExpiredDate);
            this.selriniaGroupBox2.Controls.Add(this.txtComment);
            this.selriniaGroupBox2.Controls.Add(this.selriniaLabel1);
            this.selriniaGroupBox2.Controls.Add(this.selriniaLabel3);
            this.selriniaGroupBox2.Controls.Add(this.txtPackageName);
            this.selriniaGroupBox2.Controls.Add(this.selriniaLabel2);
            this.selriniaGroupBox2.Controls.Add(this.lblProductKeyCode);
            this.selriniaGroupBox2.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaGroupBox2.ForeColor = System.Drawing.Color.Green;
            this.selriniaGroupBox2.Location = new System.Drawing.Point(12, 48);
            this.selriniaGroupBox2.Name = "selriniaGroupBox2";
            this.selriniaGroupBox2.Size = new System.Drawing.Size(560, 140);
            this.selriniaGroupBox2.TabIndex = 1;
            this.selriniaGroupBox2.TabStop = false;
            this.selriniaGroupBox2.Text = "プロダクト情報";
            // 
            // cboProductKeyCode
            // 
            this.cboProductKeyCode.DisabledBackColor = System.Drawing.Color.LightGray;
            this.cboProductKeyCode.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.cboProductKeyCode.DropDown = new GrapeCity.Win.Input.DropDown(GrapeCity.Win.Input.ButtonPosition.Inside, false, GrapeCity.Win.Input.Visibility.NotShown, System.Windows.Forms.FlatStyle.System);
            this.cboProductKeyCode.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cboProductKeyCode.Format = new GrapeCity.Win.Input.MaskFormat("\\W{4}-\\W{4}-\\W{4}-\\W{4}", "", "");
            this.cboProductKeyCode.HighlightText = GrapeCity.Win.Input.HighlightText.False;
            this.cboProductKeyCode.InputLength = 19;
            this.cboProductKeyCode.Location = new System.Drawing.Point(120, 20);
            this.cboProductKeyCode.Name = "cboProductKeyCode";
            this.cboProductKeyCode.PromptChar = ' ';
            this.cboProductKeyCode.Size = new System.Drawing.Size(144, 24);
            this.cboProductKeyCode.Spin = new GrapeCity.Win.Input.Spin(0, 1, true, true, GrapeCity.Win.Input.ButtonPosition.Inside, false, GrapeCity.Win.Input.Visibility.NotShown, System.Windows.Forms.FlatStyle.System);
            this.cboProductKeyCode.TabIndex = 1;
            // 
            // txtAppClientVersion
            // 
            this.txtAppClientVersion.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtAppClientVersion.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtAppClientVersion.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtAppClientVersion.InputLength = 15;
            this.txtAppClientVersion.Location = new System.Drawing.Point(432, 108);
            this.txtAppClientVersion.Name = "txtAppClientVersion";
            this.txtAppClientVersion.Size = new System.Drawing.Size(116, 24);
            this.txtAppClientVersion.TabIndex = 10;
            this.txtAppClientVersion.TabStop = false;
            this.txtAppClientVersion.Value = "XXXXXXXXXXXXXXX";
            this.txtAppClientVersion.Visible = false;
            // 
            // selriniaLabel4
            // 
            this.selriniaLabel4.BackColor = System.Drawing.Color.Transparent;
            this.selriniaLabel4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.selriniaLabel4.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel4.ForeColor = System.Drawing.Color.Tomato;
            this.selriniaLabel4.Location = new System.Drawing.Point(268, 20);
            this.selriniaLabel4.Name = "selriniaLabel4";
            this.selriniaLabel4.Size = new System.Drawing.Size(72, 23);
            this.selriniaLabel4.TabIndex = 2;
            this.selriniaLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.selriniaLabel4.Value = "※必須";
            // 
            // selriniaLabel12
            // 
            this.selriniaLabel12.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel12.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel12.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel12.Location = new System.Drawing.Point(12, 104);
            this.selriniaLabel12.Name = "selriniaLabel12";
            this.selriniaLabel12.Size = new System.Drawing.Size(108, 24);
            this.selriniaLabel12.TabIndex = 7;
            this.selriniaLabel12.Value = "備考";
            // 
            // dteExpiredDate
            // 
            this.dteExpiredDate.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.dteExpiredDate.DisabledBackColor = System.Drawing.Color.LightGray;
            this.dteExpiredDate.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.dteExpiredDate.DisplayFormat = new GrapeCity.Win.Input.DateDisplayFormat("yyyy年MM月dd日", "    年  月  日", "");
            this.dteExpiredDate.DropDown = new GrapeCity.Win.Input.DropDown(GrapeCity.Win.Input.ButtonPosition.Inside, false, GrapeCity.Win.Input.Visibility.NotShown, System.Windows.Forms.FlatStyle.System);
            this.dteExpiredDate.DropDownCalendar.FocusDate = new GrapeCity.Win.Input.DateTimeEx(new System.DateTime(2011, 6, 13, 0, 0, 0, 0));
            this.dteExpiredDate.DropDownCalendar.SelectedDate = new GrapeCity.Win.Input.DateTimeEx(new System.DateTime(2011, 6, 13, 0, 0, 0, 0));
            this.dteExpiredDate.DropDownCalendar.Size = new System.Drawing.Size(172, 181);
            this.dteExpiredDate.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.dteExpiredDate.Format = new GrapeCity.Win.Input.DateFormat("yyyy年MM月dd日", "", "");
            this.dteExpiredDate.Location = new System.Drawing.Point(120, 76);
            this.dteExpiredDate.Name = "dteExpiredDate";
            this.dteExpiredDate.ReadOnly = true;
            this.dteExpiredDate.Size = new System.Drawing.Size(108, 24);
            this.dteExpiredDate.Spin = new GrapeCity.Win.Input.Spin(0, 1, false, true, GrapeCity.Win.Input.ButtonPosition.Inside, true, GrapeCity.Win.Input.Visibility.NotShown, System.Windows.Forms.FlatStyle.System);
            this.dteExpiredDate.TabIndex = 6;
            this.dteExpiredDate.TabStop = false;
            this.dteExpiredDate.Value = new System.DateTime(2010, 6, 30, 0, 0, 0, 0);
            // 
            // txtComment
            // 
            this.txtComment.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtComment.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtComment.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtComment.ImeMode = System.Windows.Forms.ImeMode.On;
            this.txtComment.InputLength = 10;
            this.txtComment.InvalidCharsType = Ixvilix.Construction.Windows.Controls.InvalidCharsType.WindowsFileName;
            this.txtComment.Location = new System.Drawing.Point(120, 104);
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(80, 24);
            this.txtComment.TabIndex = 8;
            this.txtComment.Value = "ＮＮＮＮＮ";
            // 
            // selriniaLabel1
            // 
            this.selriniaLabel1.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel1.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel1.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel1.Location = new System.Drawing.Point(12, 48);
            this.selriniaLabel1.Name = "selriniaLabel1";
            this.selriniaLabel1.Size = new System.Drawing.Size(108, 24);
            this.selriniaLabel1.TabIndex = 3;
            this.selriniaLabel1.Value = "プロダクト名";
            // 
            // selriniaLabel3
            // 
            this.selriniaLabel3.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel3.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel3.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel3.Location = new System.Drawing.Point(432, 84);
            this.selriniaLabel3.Name = "selriniaLabel3";
            this.selriniaLabel3.Size = new System.Drawing.Size(116, 24);
            this.selriniaLabel3.TabIndex = 9;
            this.selriniaLabel3.Value = "Appバージョン";
            this.selriniaLabel3.Visible = false;
            // 
            // txtPackageName
            // 
            this.txtPackageName.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.txtPackageName.DisabledBackColor = System.Drawing.Color.LightGray;
            this.txtPackageName.DisabledForeColor = System.Drawing.SystemColors.WindowText;
            this.txtPackageName.Font = new System.Drawing.Font("ＭＳ ゴシック", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.txtPackageName.InputLength = 40;
            this.txtPackageName.Location = new System.Drawing.Point(120, 48);
            this.txtPackageName.Name = "txtPackageName";
            this.txtPackageName.ReadOnly = true;
            this.txtPackageName.Size = new System.Drawing.Size(288, 24);
            this.txtPackageName.TabIndex = 4;
            this.txtPackageName.TabStop = false;
            this.txtPackageName.Value = "ＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮ";
            // 
            // selriniaLabel2
            // 
            this.selriniaLabel2.BackColor = System.Drawing.Color.RoyalBlue;
            this.selriniaLabel2.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.selriniaLabel2.ForeColor = System.Drawing.Color.White;
            this.selriniaLabel2.Location = new System.Drawing.Point(12, 76);
            this.selriniaLabel2.Name = "selriniaLabel2";
            this.selriniaLabel2.Size = new System.Drawing.Size(108, 24);
            this.selriniaLabel2.TabIndex = 5;
            this.selriniaLabel2.Value = "有効期限";
            // 
            // btnLicDelete
            // 
            this.btnLicDelete.Location = new System.Drawing.Point(24, 400);
            this.btnLicDelete.Name = "btnLicDelete";
            this.btnLicDelete.Size = new System.Drawing.Size(100, 28);
            this.btnLicDelete.TabIndex = 5;
            this.btnLicDelete.TabStop = false;
            this.btnLicDelete.Text = "一覧から削除";
            this.btnLicDelete.UseVisualStyleBackColor = true;
            this.btnLicDelete.Click += new System.EventHandler(this.btnLicDelete_Click);
            // 
            // RequestActivationDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(586, 440);
            this.Controls.Add(this.selriniaGroupBox2);
            this.Controls.Add(this.selriniaGroupBox1);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLicDelete);
            this.Controls.Add(this.btnApplicate);
            this.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RequestActivationDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ライセンス申請入力";
            this.Load += new System.EventHandler(this.Form_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.txtUserTel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserPerson)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserPlantName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserCampanyName)).EndInit();
            this.selriniaGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtUserMail)).EndInit();
            this.selriniaGroupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cboProductKeyCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAppClientVersion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteExpiredDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPackageName)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Ixvilix.Construction.Windows.Controls.SelriniaLabel lblProductKeyCode;
        private Ixvilix.Construction.Windows.Controls.SelriniaButton btnCancel;
        private Ixvilix.Construction.Windows.Controls.SelriniaButton btnApplicate;
        private Ixvilix.Construction.Windows.Controls.SelriniaLabel lblMessage;
        private Ixvilix.Construction.Windows.Controls.SelriniaTextBox txtUserTel;
        private Ixvilix.Construction.Windows.Controls.SelriniaTextBox txtUserAddress;
        private Ixvilix.Construction.Windows.Controls.SelriniaLabel selriniaLabel10;
        private Ixvilix.Construction.Windows.Controls.SelriniaTextBox txtUserPerson;
        private Ixvilix.Construction.Windows.Controls.SelriniaLabel selriniaLabel9;
        private Ixvilix.Construction.Windows.Controls.SelriniaLabel selriniaLabel14;
        private Ixvilix.Construction.Windows.Controls.SelriniaTextBox txtUserPlantName;
        private Ixvilix.Construction.Windows.Controls.SelriniaLabel selriniaLabel8;
        private Ixvilix.Construction.Windows.Controls.SelriniaLabel selriniaLabel7;
        private Ixvilix.Construction.Windows.Controls.SelriniaTextBox txtUserCampanyName;
        private Ixvilix.Construction.Windows.Controls.SelriniaGroupBox selriniaGroupBox1;
        private Ixvilix.Construction.Windows.Controls.SelriniaGroupBox selriniaGroupBox2;
        private Ixvilix.Construction.Windows.Controls.SelriniaLabel selriniaLabel1;
        private Ixvilix.Construction.Windows.Controls.SelriniaTextBox txtPackageName;
        private Ixvilix.Construction.Windows.Controls.SelriniaLabel selriniaLabel2;
        private Ixvilix.Construction.Windows.Controls.SelriniaDateBox dteExpiredDate;
        private Ixvilix.Construction.Windows.Controls.SelriniaLabel selriniaLabel12;
        private Ixvilix.Construction.Windows.Controls.SelriniaTextBox txtComment;
        private Ixvilix.Construction.Windows.Controls.SelriniaTextBox txtUserMail;
        private Ixvilix.Construction.Windows.Controls.SelriniaLabel selriniaLabel13;
        private Ixvilix.Construction.Windows.Controls.SelriniaComboBox cboProductKeyCode;
        private Ixvilix.Construction.Windows.Controls.SelriniaTextBox txtAppClientVersion;
        private Ixvilix.Construction.Windows.Controls.SelriniaLabel selriniaLabel3;
        private Ixvilix.Construction.Windows.Controls.SelriniaLabel selriniaLabel4;
        private Ixvilix.Construction.Windows.Controls.SelriniaLabel selriniaLabel11;
        private Ixvilix.Construction.Windows.Controls.SelriniaLabel selriniaLabel6;
        private Ixvilix.Construction.Windows.Controls.SelriniaLabel selriniaLabel5;
        private Ixvilix.Construction.Windows.Controls.SelriniaButton btnLicDelete;
    }
}
