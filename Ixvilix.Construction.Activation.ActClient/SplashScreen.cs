/*
 * Shows a borderless, topmost window with the entry assembly's description and version while a
 * StartupControl is created and at once disposed, then closes the window. ShowSplash blocks the
 * calling thread for that whole time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Ixvilix.Construction.Systems.Utility;

namespace Ixvilix.Construction.Activation.ActClient
{
    /// <summary>
    /// ｽﾌﾟﾗｯｼｭｽｸﾘｰﾝ
    /// </summary>
    public class SplashScreen : Form
    {
        /// <summary>
        /// ｽﾌﾟﾗｯｼｭｽｸﾘｰﾝを表示している間に StartupControl を生成して直ちに解放し、閉じる
        /// </summary>
        public static void ShowSplash()
        {
            using (SplashScreen splash = new SplashScreen())
            {
                splash.Show();
                // No message loop runs during the construction below, so Refresh paints the window
                // now; without it the window would stay blank.
                splash.Refresh();

                // ロードに時間の掛かるコントロールを予めロードし、サーバと初回通信する
                using (StartupControl startupControl = new StartupControl())
                {
                }

                splash.Close();
            }
        }

        /// <summary>
        /// Private, so the window can only be made through ShowSplash.
        /// </summary>
        private SplashScreen()
        {
            SelriniaAssemblyInfo assemblyInfo = SelriniaAssemblyInfo.EntryAssembly;

            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.BorderStyle = BorderStyle.FixedSingle;
            label.Text = assemblyInfo.Description + "\r\n\r\nVersion " + assemblyInfo.AssemblyVersion + "\r\n\r\n起動しています...";
            this.Controls.Add(label);

            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(400, 160);
            this.BackColor = Color.White;
            this.ShowInTaskbar = false;
            this.TopMost = true;
        }
    }
}
