/*
 * Shows a small borderless, topmost license warning dialog that is centred on its parent and kept
 * out of the taskbar. The caller fills the five properties and then shows the form. Form_Load
 * copies each text into its label, turning null into empty text, and picks a layout from UseStyle.
 * Below the package name, the expiry panel and the free-message panel share one slot, and the
 * style decides which one is visible. The OK button in the bottom strip closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Ixvilix.Construction.Systems.IO;
using Ixvilix.Construction.Systems.Utility;

namespace Ixvilix.Construction.Systems.License
{
    /// <summary>
    /// ライセンス警告ダイアログクラスです。
    /// </summary>
    public class SelriniaLicenseMessagePopup : Form
    {
        #region フィールド変数定義

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components;

        /// <summary>
        /// 見出しラベルです。
        /// </summary>
        private Label lblTitle;

        /// <summary>
        /// OKボタンです。
        /// </summary>
        private Button btnOK;

        /// <summary>
        /// インストール対象パッケージ名を表示するラベルです。
        /// </summary>
        private Label lblPackageName;

        /// <summary>
        /// Fixed prefix shown to the left of the large number, so the panel reads as prefix,
        /// number, unit.
        /// </summary>
        private Label label3;
        /// <summary>
        /// Unit shown after the number, set by Form_Load to "日" for the expiry style or "回" for the
        /// launch-count style.
        /// </summary>
        private Label lblExpiredDateText2;
        /// <summary>
        /// Large 36-point label that receives LicenseNumLimit; with AcceptCount and a value of "5",
        /// the panel reads あと 5 回.
        /// </summary>
        private Label lblDateNum;

        /// <summary>
        /// ウィンドウ下部の短縮説明を表示します。
        /// </summary>
        private Label lblMessageShort;

        /// <summary>
        /// ライセンス有効残日数または残り起動回数の表示パネル内のタイトルです。
        /// </summary>
        private Label lblExpiredDateText1;

        /// <summary>
        /// ライセンス有効残日数または残り起動回数の表示パネルです。
        /// </summary>
        private Panel pnlExpiredDate;

        /// <summary>
        /// フリーメッセージ欄の表示パネルです。
        /// </summary>
        private Panel pnlFreeMessage;

        /// <summary>
        /// フリーメッセージの表示領域です。
        /// </summary>
        private Label lblFreeMessage;

        /// <summary>
        /// Outer bordered panel that fills the 318 by 164 client area and holds every other
        /// control.
        /// </summary>
        private Panel selriniaPanel1;
        /// <summary>
        /// Bottom strip at y 124 holding the short message and the OK button.
        /// </summary>
        private Panel selriniaPanel2;
        /// <summary>
        /// Title colours copied in the constructor; Form_Load restores them, or swaps them for the
        /// launch-count style.
        /// </summary>
        private Color _titleBackColor;
        private Color _titleForeColor;

        #endregion フィールド変数定義

        #region フォーム標準生成コード

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合は true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // The child controls are not in components; they are disposed through base.Dispose,
            // because they sit in the form's Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.lblPackageName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblExpiredDateText2 = new System.Windows.Forms.Label();
            this.lblDateNum = new System.Windows.Forms.Label();
            this.lblMessageShort = new System.Windows.Forms.Label();
            this.lblExpiredDateText1 = new System.Windows.Forms.Label();
            this.pnlExpiredDate = new System.Windows.Forms.Panel();
            this.pnlFreeMessage = new System.Windows.Forms.Panel();
            this.lblFreeMessage = new System.Windows.Forms.Label();
            this.selriniaPanel1 = new System.Windows.Forms.Panel();
            this.selriniaPanel2 = new System.Windows.Forms.Panel();
            this.pnlExpiredDate.SuspendLayout();
            this.pnlFreeMessage.SuspendLayout();
            this.selriniaPanel1.SuspendLayout();
            this.selriniaPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 

            this.lblTitle.BackColor = Color.Cornsilk;
            this.lblTitle.BorderStyle = BorderStyle.FixedSingle;
            this.lblTitle.Font = new System.Drawing.Font("MS UI Gothic", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblTitle.ForeColor = Color.Tomato;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(316, 28);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "ライセンス警告";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 

            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new System.Drawing.Point(228, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 28);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblPackageName
            // 

            this.lblPackageName.BackColor = SystemColors.Window;
            this.lblPackageName.BorderStyle = BorderStyle.FixedSingle;
            this.lblPackageName.Font = new Font("MS UI Gothic", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.lblPackageName.Location = new System.Drawing.Point(0, 28);
            this.lblPackageName.Name = "lblPackageName";
            this.lblPackageName.Size = new System.Drawing.Size(316, 32);
            this.lblPackageName.TabIndex = 0;
            this.lblPackageName.Text = "ＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮ";
            this.lblPackageName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label3
            // 

            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("MS UI Gothic", 14F, FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(80, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(60, 28);
            this.label3.TabIndex = 0;
            this.label3.Text = "あと";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblExpiredDateText2
            // 

            this.lblExpiredDateText2.BackColor = Color.Transparent;
            this.lblExpiredDateText2.Font = new Font("MS UI Gothic", 14F, FontStyle.Bold);
            this.lblExpiredDateText2.Location = new System.Drawing.Point(264, 28);
            this.lblExpiredDateText2.Name = "lblExpiredDateText2";
            this.lblExpiredDateText2.Size = new System.Drawing.Size(44, 28);
            this.lblExpiredDateText2.TabIndex = 0;
            this.lblExpiredDateText2.Text = "Ｎ";
            this.lblExpiredDateText2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDateNum
            // 

            this.lblDateNum.BackColor = Color.Transparent;
            this.lblDateNum.Font = new Font("MS UI Gothic", 36F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            this.lblDateNum.Location = new System.Drawing.Point(140, 8);
            this.lblDateNum.Name = "lblDateNum";
            this.lblDateNum.Size = new System.Drawing.Size(124, 48);
            this.lblDateNum.TabIndex = 0;
            this.lblDateNum.Text = "###";
            this.lblDateNum.TextAlign = ContentAlignment.BottomCenter;
            // 
            // lblMessageShort
            // 

            this.lblMessageShort.BackColor = Color.Transparent;
            this.lblMessageShort.Font = new Font("MS UI Gothic", 10.5F);
            this.lblMessageShort.Location = new System.Drawing.Point(8, 8);
            this.lblMessageShort.Name = "lblMessageShort";
            this.lblMessageShort.Size = new System.Drawing.Size(216, 24);
            this.lblMessageShort.TabIndex = 0;
            this.lblMessageShort.Text = "ＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮ";
            this.lblMessageShort.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblExpiredDateText1
            // 

            this.lblExpiredDateText1.BackColor = Color.Cornsilk;
            this.lblExpiredDateText1.BorderStyle = BorderStyle.FixedSingle;
            this.lblExpiredDateText1.Font = new Font("MS UI Gothic", 10.5F);
            this.lblExpiredDateText1.Location = new System.Drawing.Point(4, 4);
            this.lblExpiredDateText1.Name = "lblExpiredDateText1";
            this.lblExpiredDateText1.Size = new System.Drawing.Size(124, 24);
            this.lblExpiredDateText1.TabIndex = 0;
            this.lblExpiredDateText1.Text = "ＮＮＮＮＮＮＮＮＮ";
            this.lblExpiredDateText1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlExpiredDate
            // 

            this.pnlExpiredDate.BackColor = SystemColors.Window;
            this.pnlExpiredDate.BorderStyle = BorderStyle.FixedSingle;
            this.pnlExpiredDate.Controls.Add(this.lblExpiredDateText1);
            this.pnlExpiredDate.Controls.Add(this.lblExpiredDateText2);
            this.pnlExpiredDate.Controls.Add(this.label3);
            this.pnlExpiredDate.Controls.Add(this.lblDateNum);
            this.pnlExpiredDate.Location = new System.Drawing.Point(0, 60);
            this.pnlExpiredDate.Name = "pnlExpiredDate";
            this.pnlExpiredDate.Size = new System.Drawing.Size(316, 64);
            this.pnlExpiredDate.TabIndex = 2;
            // 
            // pnlFreeMessage
            // 

            this.pnlFreeMessage.BackColor = SystemColors.Window;
            this.pnlFreeMessage.BorderStyle = BorderStyle.FixedSingle;
            this.pnlFreeMessage.Controls.Add(this.lblFreeMessage);
            this.pnlFreeMessage.Location = new System.Drawing.Point(220, 136);
            this.pnlFreeMessage.Name = "pnlFreeMessage";
            this.pnlFreeMessage.Size = new System.Drawing.Size(316, 64);
            this.pnlFreeMessage.TabIndex = 2;
            // 
            // lblFreeMessage
            // 

            this.lblFreeMessage.BackColor = Color.Transparent;
            this.lblFreeMessage.Font = new Font("MS UI Gothic", 10.5F);
            this.lblFreeMessage.Location = new System.Drawing.Point(4, 4);
            this.lblFreeMessage.Name = "lblFreeMessage";
            this.lblFreeMessage.Size = new System.Drawing.Size(308, 56);
            this.lblFreeMessage.TabIndex = 1;
            this.lblFreeMessage.Text = "ＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮ" + Environment.NewLine + "ＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮ" + Environment.NewLine + "ＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮＮ";
            this.lblFreeMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // selriniaPanel1
            // 

            this.selriniaPanel1.BorderStyle = BorderStyle.FixedSingle;
            this.selriniaPanel1.Controls.Add(this.selriniaPanel2);
            this.selriniaPanel1.Controls.Add(this.lblTitle);
            this.selriniaPanel1.Controls.Add(this.pnlExpiredDate);
            this.selriniaPanel1.Controls.Add(this.lblPackageName);
            this.selriniaPanel1.Controls.Add(this.pnlFreeMessage);
            this.selriniaPanel1.Location = new System.Drawing.Point(0, 0);
            this.selriniaPanel1.Name = "selriniaPanel1";
            this.selriniaPanel1.Size = new System.Drawing.Size(318, 164);
            this.selriniaPanel1.TabIndex = 3;
            // 
            // selriniaPanel2
            // 

            this.selriniaPanel2.BorderStyle = BorderStyle.FixedSingle;
            this.selriniaPanel2.Controls.Add(this.lblMessageShort);
            this.selriniaPanel2.Controls.Add(this.btnOK);
            this.selriniaPanel2.Location = new System.Drawing.Point(0, 124);
            this.selriniaPanel2.Name = "selriniaPanel2";
            this.selriniaPanel2.Size = new System.Drawing.Size(316, 38);
            this.selriniaPanel2.TabIndex = 3;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            // 
            // SelriniaLicenseMessagePopup
            // 

            this.ClientSize = new System.Drawing.Size(318, 164);
            this.Controls.Add(this.selriniaPanel1);
            this.Font = new Font("MS UI Gothic", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelriniaLicenseMessagePopup";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "SelriniaLicenseMessagePopup";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_Load);
            this.pnlExpiredDate.ResumeLayout(false);
            this.pnlFreeMessage.ResumeLayout(false);
            this.selriniaPanel1.ResumeLayout(false);
            this.selriniaPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion フォーム標準生成コード

        #region プロパティ定義

        /// <summary>
        /// Chooses which panel Form_Load shows. The constructor sets ExpiredDate, so it only needs
        /// setting for the other two styles.
        /// </summary>
        public UseStyleItem UseStyle 
        {
            get;
            set;
        }

        /// <summary>
        /// Text for the package label at the top; null is shown as empty text.
        /// </summary>
        public String PackageName
        {
            get;
            set;
        }

        /// <summary>
        /// Shown as given in the large number label. Null is shown as empty text.
        /// </summary>
        public String LicenseNumLimit
        {
            get;
            set;
        }

        /// <summary>
        /// Text beside the OK button in the bottom strip; null is shown as empty text.
        /// </summary>
        public String BottomShortMessage
        {
            get;
            set;
        }

        /// <summary>
        /// Text for the free-message panel, which is visible only under the FreeMessage style. In
        /// the other styles this text is still copied but stays hidden.
        /// </summary>
        public String FreeMessage
        {
            get;
            set;
        }
        
        #endregion プロパティ定義

        #region コンストラクタ

        public SelriniaLicenseMessagePopup()
        {
            // Must run first, because every later line reads controls that this call creates.
            this.InitializeComponent();

            // This is the default when the caller sets no style. All properties must be set before
            // the form is shown, because Form_Load reads them only once.
            this.UseStyle = UseStyleItem.ExpiredDate;

            // The designer leaves the free-message panel off to the side. Moving it onto the
            // expiry panel's spot lets the two panels share one slot, with only one shown at a
            // time.
            pnlFreeMessage.Location = pnlExpiredDate.Location;
            // Stays hidden unless Form_Load meets the FreeMessage style.
            pnlFreeMessage.Visible = false;
            // Keeps the designer's title colours so Form_Load can restore them or swap them. This
            // must run after InitializeComponent, or it would capture defaults.
            _titleBackColor = lblTitle.BackColor;
            _titleForeColor = lblTitle.ForeColor;
        }

        #endregion コンストラクタ

        #region イベント ハンドル

        /// <summary>
        /// OKボタンのイベントハンドラです。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The button's DialogResult already ends a modal ShowDialog. Close also covers a form
            // shown with Show.
            this.Close();
        }

        /// <summary>
        /// 初期化イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_Load(object sender, EventArgs e)
        {
            // パッケージ名の表示
            this.lblPackageName.Text = this.PackageName ?? "";

            // 警告値の表示（日数または起動可能回数）
            this.lblDateNum.Text = this.LicenseNumLimit ?? "";

            // 下部の警告メッセージ表示
            this.lblMessageShort.Text = this.BottomShortMessage ?? "";

            // フリーメッセージ欄の表示
            this.lblFreeMessage.Text = this.FreeMessage ?? "";

            // A value outside the enum leaves the panel visibility and title colours as the
            // constructor set them.
            switch (this.UseStyle)
            {
                // Each case sets both panels' visibility, so the result does not depend on what
                // the constructor left.
                case UseStyleItem.ExpiredDate:
                    this.pnlExpiredDate.Visible = true;
                    this.pnlFreeMessage.Visible = false;
                    this.lblExpiredDateText1.Text = "ライセンス有効期限";
                    this.lblExpiredDateText2.Text = "日";
                    this.lblTitle.BackColor = _titleBackColor;
                    this.lblTitle.ForeColor = _titleForeColor;
                    break;
                case UseStyleItem.AcceptCount:
                    this.pnlExpiredDate.Visible = true;
                    this.pnlFreeMessage.Visible = false;
                    this.lblExpiredDateText1.Text = "　残り起動回数";
                    this.lblExpiredDateText2.Text = "回";
                    // The remaining-launches style swaps the title's background and text colours
                    // so it looks different from the expiry style.
                    this.lblTitle.BackColor = _titleForeColor;
                    this.lblTitle.ForeColor = _titleBackColor;
                    break;
                // The expiry labels are not set here; their panel is hidden, so their text is
                // never seen.
                case UseStyleItem.FreeMessage:
                    this.pnlExpiredDate.Visible = false;
                    this.pnlFreeMessage.Visible = true;
                    this.lblTitle.BackColor = _titleBackColor;
                    this.lblTitle.ForeColor = _titleForeColor;
                    break;
                default:
                    break;
            }
        }
	
	    #endregion イベント ハンドル

        #region 列挙体定義

        /// <summary>
        /// Values start at 1, so default(UseStyleItem) matches no case in Form_Load.
        /// </summary>
        public enum UseStyleItem
        {
            /// <summary>
            /// フリーメッセージ欄表示
            /// </summary>
            FreeMessage = 1, 

            /// <summary>
            /// ライセンス有効期間表示
            /// </summary>
            ExpiredDate = 2, 

            /// <summary>
            /// 残り起動回数表示
            /// </summary>
            AcceptCount = 3
        }

        #endregion 列挙体定義

    }
}
