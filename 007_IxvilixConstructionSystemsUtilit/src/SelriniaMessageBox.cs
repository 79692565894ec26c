using System.Windows.Forms;

namespace Ixvilix.Construction.Systems.Utility
{
    /// <summary>
    /// メッセージボックスの表示を定義するクラスです。
    /// </summary>
    public static class SelriniaMessageBox
    {
        #region Public Static Methods

        /// <summary>
        /// 指定した文字列とスタイルのメッセージボックスを表示し、ダイアログの戻り値を返します。
        /// </summary>
        /// <param name="text">表示する文字列</param>
        /// <param name="style">表示するメッセージボックスのスタイル</param>
        /// <returns>ダイアログボックスの戻り値</returns>
        public static DialogResult Show(string text, SelriniaMessageBoxStyle style)
        {
            // 基本キャプション
            string caption = SelriniaAssemblyInfo.EntryAssembly.ProductName;

            // ボタンの設定
            MessageBoxButtons messageButton;
            switch (style)
            {
                case SelriniaMessageBoxStyle.WarningOKCancel:
                case SelriniaMessageBoxStyle.InformationOKCancel:
                    messageButton = MessageBoxButtons.OKCancel;
                    break;
                case SelriniaMessageBoxStyle.WarningYesNoCancel:
                    messageButton = MessageBoxButtons.YesNoCancel;
                    break;
                case SelriniaMessageBoxStyle.WarningRetryCancel:
                    messageButton = MessageBoxButtons.RetryCancel;
                    break;
                default:
                    messageButton = MessageBoxButtons.OK;
                    break;
            }

            // アイコンの設定
            MessageBoxIcon messageIcon;
            switch (style)
            {
                case SelriniaMessageBoxStyle.Error:
                    messageIcon = MessageBoxIcon.Hand;
                    break;
                case SelriniaMessageBoxStyle.Warning:
                case SelriniaMessageBoxStyle.WarningOKCancel:
                case SelriniaMessageBoxStyle.WarningYesNoCancel:
                case SelriniaMessageBoxStyle.WarningRetryCancel:
                    messageIcon = MessageBoxIcon.Exclamation;
                    break;
                case SelriniaMessageBoxStyle.Information:
                case SelriniaMessageBoxStyle.InformationOKCancel:
                    messageIcon = MessageBoxIcon.Asterisk;
                    break;
                default:
                    messageIcon = MessageBoxIcon.None;
                    break;
            }

            // 初期ボタンの設定
            MessageBoxDefaultButton defaultButton;
            switch (style)
            {
                case SelriniaMessageBoxStyle.WarningOKCancel:
                    defaultButton = MessageBoxDefaultButton.Button2;
                    break;
                default:
                    defaultButton = MessageBoxDefaultButton.Button1;
                    break;
            }

            // メッセージボックスを表示
            return MessageBox.Show(text, caption, messageButton, messageIcon, defaultButton);
        }

        #endregion
    }
}
