/*
 * Shows a message box whose buttons, icon and default button all come from one
 * SelriniaMessageBoxStyle value, captioned with the entry assembly's product name.
 */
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

            // ボタンの設定（値の一の位）
            MessageBoxButtons messageButton = (MessageBoxButtons)((int)style % 10);

            // アイコンの設定（値の十の位以上）
            MessageBoxIcon messageIcon = (MessageBoxIcon)((int)style / 10);

            // 初期ボタンの設定
            MessageBoxDefaultButton defaultButton;
            // The style packs WinForms values: the ones digit is cast to MessageBoxButtons and the
            // rest to MessageBoxIcon, so 481 would mean OKCancel (1) with Warning (48). Only
            // WarningOKCancel focuses the second button, so Enter picks Cancel.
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
