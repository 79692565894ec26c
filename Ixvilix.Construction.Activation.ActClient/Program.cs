/*
 * Starts the activation client's Windows Forms UI only after a chain of startup checks, and any of
 * them can end startup by returning from Main without an error: first-run environment preparation,
 * then a duplicate-instance check, then loading the application profile and showing the splash
 * screen before the main form runs. Unhandled exceptions go to one handler, whether they are
 * raised on the UI thread or thrown out of Main itself. That handler shows the message, writes it
 * to the Windows event log and exits.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Ixvilix.Construction.Systems.License;
using Ixvilix.Construction.Activation.ActClient.ActServer;
using Ixvilix.Construction.Systems.Utility;


namespace Ixvilix.Construction.Activation.ActClient {
    static class Program {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main() {

            try {

                // Under Mono a WCF call made on the UI thread sometimes waits out its whole timeout while Windows
                // Forms' SynchronizationContext is installed there, so none is installed.
                if (Environment.OSVersion.Platform == PlatformID.Unix) WindowsFormsSynchronizationContext.AutoInstall = false;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // The handler is registered before any check runs, so UI-thread exceptions during
                // the checks and in the main form reach the same handler as the catch below.
                Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
                
                // A false result means preparation was run, declined or handed to an elevated
                // restart, so this instance stops without showing a form.
                if (!InitApplicationEnvironment()) {
                    return;
                }

                #region 重複起動チェック
                if (DuplicateProcessExists()) {
                    return;
                }
                #endregion

                #region アプリケーション固有プロファイルの読込
                AppSettingsClient.LoadProFile();
                #endregion

                #region ｽﾌﾟﾗｯｼｭｽｸﾘｰﾝ表示
                SplashScreen.ShowSplash();
                #endregion

                #region メインフォーム表示
                Application.Run(new AppMainFormClient());
                #endregion
            }
            catch (Exception ex) {
                // This reuses the UI handler with a null sender, so exceptions thrown outside the
                // message loop are reported and logged the same way.
                Application_ThreadException(null, new System.Threading.ThreadExceptionEventArgs(ex));
            }
        }

        #region 重複起動のチェック
        /// <summary>
        /// Holding Shift at launch skips the duplicate check, so a second instance can still be
        /// started on purpose. Otherwise a duplicate shows an error box and returns true.
        /// </summary>
        private static bool DuplicateProcessExists() {
            bool returnValue = false;
            if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift &&
                 SelriniaDiagnostics.IsProcessDuplicate()) {
                SelriniaMessageBox.Show("このアプリケーションは既に起動されています。", SelriniaMessageBoxStyle.OK_Error);
                returnValue = true;
            }
            return returnValue;
        }
        #endregion

        #region アプリケーション環境のチェック
        /// <summary>
        /// Returns true when the environment check already passes, or on Unix. If the check fails,
        /// an administrator gets the preparation run in place and is told to restart, and any other
        /// user is offered an elevated restart. Every branch after a failed check returns false.
        /// </summary>
        private static bool InitApplicationEnvironment() {
            // Mono (Unix) has no Windows event-log sources, NTFS rights for BUILTIN\Users or an
            // elevated restart, so the first-run preparation cannot run there and is skipped.
            if (Environment.OSVersion.Platform == PlatformID.Unix) return true;
            bool ret = true;
            if (!SelriniaDiagnostics.CheckAppEnvironmentOK()) {
                ret = false;
                if (SelriniaDiagnostics.IsAdministrators()) {
                    string msg = string.Empty;
                    msg = "このアプリケーションは最初の使用のためシステムの構築を行います。";
                    SelriniaMessageBox.Show(msg, SelriniaMessageBoxStyle.OK_Information);
                    SelriniaDiagnostics.InitAppEnvironment();
                    msg = "システムの構築が完了しました。アプリケーションを再起動してください。";
                    SelriniaMessageBox.Show(msg, SelriniaMessageBoxStyle.OK_Information);
                }
                else {
                    string msg = string.Empty;
                    msg = "このアプリケーションは最初の使用のためシステムの構築を行います。\n";
                    msg += "システムの構築には管理者権限が必要です。管理者権限で再起動しますか？";
                    if (SelriniaMessageBox.Show(msg, SelriniaMessageBoxStyle.OK_Cancel_Question) == DialogResult.OK) {
                        if (!SelriniaDiagnostics.RestratRunAs()) {
                            SelriniaMessageBox.Show("再起動が失敗しました。", SelriniaMessageBoxStyle.OK_Stop);
                        }
                    }
                }
            }
            return ret;
        }
        #endregion


        /// <summary>
        /// This runs both as the ThreadException handler and from Main's catch with a null sender,
        /// so it must not rely on sender.
        /// </summary>
        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e) {
            string msg = string.Empty;
            msg = msg + e.Exception.Message + "\n\n";
            msg += "アプリケーションで、ハンドルされていない例外が発生しました。\n";
            msg += "エラー情報をイベント ログに記録し、システムを強制終了します。";
            SelriniaMessageBox.Show(msg, SelriniaMessageBoxStyle.OK_Stop);

            // The entry assembly's product name is used as the event-log source.
            string source = SelriniaAssemblyInfo.EntryAssembly.ProductName;
            string log = string.Empty;
            log += "Message:\n";
            log = log + "   " + e.Exception.Message + "\n";
            log += "Source:\n";
            log = log + "   " + e.Exception.Source + "\n";
            log += "Stack Trace:\n";
            log += e.Exception.StackTrace;

            System.Diagnostics.EventLog.WriteEntry(source, log, System.Diagnostics.EventLogEntryType.Error);
            Application.Exit();
        }
    }
}
