/*
 * Runs license checks for a Windows Forms application by wrapping the static SelriniaActivation
 * calls. CheckLicense validates the license through a time server and shows a modal error box if
 * the check fails. If the check passes, it may instead show a non-modal popup in the bottom-right
 * corner warning that few startups or few days remain. The other methods read the license file or
 * license info file for an application name, and most of them return null when that file does not
 * exist. SelriniaLicenseInfo holds the info record and converts it to and from CSV text made of
 * "[Key],value" rows.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Ixvilix.Construction.Systems.IO;
using Ixvilix.Construction.Systems.Utility;


namespace Ixvilix.Construction.Systems.License
{
    /// <summary>
    /// Instance settings are filled with defaults by the constructor and can be changed before
    /// CheckLicense or CheckLicenseNoMessage, which both pass DefaultTimeServerName to
    /// SelriniaActivation.CheckLicense.
    /// </summary>
    public class SelriniaActivationModule
    {
        #region プロパティ

        //------------------------------------------------------------------
        /// <summary>
        /// <para>タイムサーバ名</para> 
        /// <para>例）ntp.nict.jp : 独立行政法人 情報通信研究機構 グリニッジ標準時</para>
        /// </summary>
        public string DefaultTimeServerName { get; set; }

        //----------------------------------------------------------
        /// <summary>
        /// ライセンス有効期限の通知を表示する日数
        /// </summary>
        public int AlertMessageDateNum { get; set; }

        //------------------------------------------------------------------
        /// <summary>
        /// ライセンス起動回数の通知を表示する回数
        /// </summary>
        public int AlertMessageAcceptStartupCount { get; set; }

        #endregion

        #region コンストラクタ

        //============================================================
        public SelriniaActivationModule()
        {
            //------------------------------------------------------
            // 初期値設定
            DefaultTimeServerName = "ntp.nict.jp";              // 独立行政法人 情報通信研究機構が提供する公開NTPサーバ
            // The expiry popup appears once the whole-day gap between the expiry date and today is
            // 7 or less.
            AlertMessageDateNum = 7;
            // The startup-count popup appears once accepted startups minus used startups is 15 or
            // less.
            AlertMessageAcceptStartupCount = 15;
        }

        #endregion

        #region ライセンスモジュール

        //============================================================
        /// <summary>
        /// ライセンスを有効期限日＆ライセンス起動回数チェックを行う。
        /// 有効期限が切れた場合は、エラーとしてメッセージを表示する。
        /// </summary>
        /// <param name="appName">アプリ名</param>
        /// <param name="systemVersion">システム側のバージョン</param>
        /// <param name="dbVersion">データベースのバージョン</param>
        /// <returns></returns>
        public bool CheckLicense(string appName, string systemVersion, string dbVersion)
        {
            // Only the error branch changes this to false, so a passed check returns true even
            // when a warning popup is shown.
            bool ret = true;

            //------------------------------------------------------
            // ライセンス確認
            SelriniaActivation.LicenseExpiredItem licenseExpiredItem = new SelriniaActivation.LicenseExpiredItem();
            // The out item supplies the accepted and used startup counts, the network time and the
            // expiry date, which the checks below rely on.
            SelriniaActivation.ErrorCode err = SelriniaActivation.CheckLicense(appName, systemVersion, dbVersion, this.DefaultTimeServerName, out licenseExpiredItem);
            string error = SelriniaActivation.GetErrorMessage(err);
            // Drops the time of day from the network time, so the expiry subtraction below counts
            // calendar days; for example, 14:20 on the 3rd becomes 00:00 on the 3rd.
            DateTime today = new DateTime(licenseExpiredItem.NetworkTime.Value.Year, licenseExpiredItem.NetworkTime.Value.Month, licenseExpiredItem.NetworkTime.Value.Day);

            //----------------------------------------------------------
            // エラー
            if (err != SelriniaActivation.ErrorCode.CHECK_OK)
            {
                ret = false;
                // The box is modal, so the caller gets false only after the user closes it, and
                // neither popup is shown.
                MessageBox.Show(error, "ライセンスエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return ret;
            }
            else
            {
                //----------------------------------------------------------
                // 起動回数による制限
                if ((licenseExpiredItem.AcceptStartupCount - licenseExpiredItem.StartupCount.Value) <= this.AlertMessageAcceptStartupCount
                    && licenseExpiredItem.isNetworkTime == false)
                {
                    // This branch runs when remaining startups are at or under the threshold and
                    // isNetworkTime is false. For example, 100 accepted and 90 used gives 10,
                    // which is 15 or less. When this branch is taken, the expiry date check is
                    // skipped. The package name here comes from the info file, while the date
                    // branch reads it from the license file.
                    SelriniaLicenseInfo licenseInfo = SelriniaActivation.LoadLicenseInfo(SelriniaActivation.GetLicInfoFileName(appName));

                    SelriniaLicenseMessagePopup acceptMessageForm = new SelriniaLicenseMessagePopup();
                    acceptMessageForm.UseStyle = SelriniaLicenseMessagePopup.UseStyleItem.AcceptCount;
                    acceptMessageForm.PackageName = licenseInfo.PackageName;

                    // The remaining count is shown minus one; with 100 accepted and 90 used, the
                    // popup shows 9.
                    acceptMessageForm.LicenseNumLimit = SelriniaString.Format("{0:d}"
                        , (licenseExpiredItem.AcceptStartupCount - licenseExpiredItem.StartupCount.Value - 1));
                    acceptMessageForm.BottomShortMessage = "ライセンスを更新してください。";

                    // Manual start position is needed, otherwise WinForms ignores the Location set
                    // below.
                    acceptMessageForm.StartPosition = FormStartPosition.Manual;
                    // Places the popup at the bottom-right of the primary screen's working area
                    // (which excludes the taskbar), 5 pixels in from each edge, using the form's
                    // own size.
                    int x = Screen.PrimaryScreen.WorkingArea.Width - acceptMessageForm.Width - 5;
                    int y = Screen.PrimaryScreen.WorkingArea.Height - acceptMessageForm.Height - 5;
                    acceptMessageForm.Location = new Point(x, y);
                    // Show is non-modal, so CheckLicense returns at once while the popup stays
                    // open; Refresh paints it right away.
                    acceptMessageForm.Show();
                    acceptMessageForm.Refresh();
                }
                else
                {
                    //----------------------------------------------------------
                    // ライセンスの有期限日 - 現在の日 が指定日数以下か判定
                    if ((licenseExpiredItem.ExpiredDate.Value - today).Days <= this.AlertMessageDateNum)
                    {
                        // Reached when the startup warning does not apply. The gap is ExpiredDate
                        // minus midnight today, and TimeSpan.Days drops any partial day. For
                        // example, an expiry at 00:00 on the 10th checked on the 5th gives 5,
                        // which is 7 or less, so the popup is shown.
                        SelriniaLicenseFile licenseFile = SelriniaActivation.LoadLicense(SelriniaActivation.GetLicFileName(appName));

                        SelriniaLicenseMessagePopup expiredDateForm = new SelriniaLicenseMessagePopup();
                        expiredDateForm.UseStyle = SelriniaLicenseMessagePopup.UseStyleItem.ExpiredDate;
                        expiredDateForm.PackageName = licenseFile.PackageName;

                        // ライセンスの有期限日 - 現在の日 を通知
                        expiredDateForm.LicenseNumLimit = SelriniaString.Format("{0:d}"
                            , (licenseExpiredItem.ExpiredDate.Value - today).Days);
                        // Unlike the startup popup, the day count shown is not reduced by one.
                        expiredDateForm.BottomShortMessage = "ライセンスを更新してください。";

                        // Positioned the same way as the startup popup: bottom-right of the
                        // primary working area with a 5-pixel margin.
                        expiredDateForm.StartPosition = FormStartPosition.Manual;
                        int x = Screen.PrimaryScreen.WorkingArea.Width - expiredDateForm.Width - 5;
                        int y = Screen.PrimaryScreen.WorkingArea.Height - expiredDateForm.Height - 5;
                        expiredDateForm.Location = new Point(x, y);
                        expiredDateForm.Show();
                        expiredDateForm.Refresh();
                    }
                }


            }

            // No warning and no popup also ends here with true.
            return ret;
        }

        //------------------------------------------------------------
        /// <summary>
        /// ライセンスを認証処理を行うがエラー時のメッセージは表示しない。
        /// </summary>
        /// <param name="appName">アプリ名</param>
        /// <param name="systemVersion">システム側のバージョン</param>
        /// <param name="dbVersion">データベースのバージョン</param>
        /// <returns></returns>
        public SelriniaActivation.ErrorCode CheckLicenseNoMessage(string appName, string systemVersion, string dbVersion)
        {
            // The expiry details are discarded; the caller gets only the error code and can turn
            // it into text with GetErrorMessage.
            SelriniaActivation.LicenseExpiredItem licenseExpiredItem = null;

            return SelriniaActivation.CheckLicense(appName, systemVersion, dbVersion, this.DefaultTimeServerName, out licenseExpiredItem);
        }

        //------------------------------------------------------
        /// <summary>
        /// 指定アプリケーションのライセンスファイルの有効期限日取得
        /// </summary>
        /// <param name="appName"></param>
        /// <returns></returns>
        public static DateTime? GetExpiredDate(string appName)
        {
            //------------------------------------------------------
            // ライセンスファイル読み込み
            string licenseFileName = SelriniaActivation.GetLicFileName(appName);
            // A missing license file returns null instead of calling LoadLicense.
            if (!SelriniaFile.Exists(licenseFileName))
            { return null; }
            SelriniaLicenseFile licenseFile = SelriniaActivation.LoadLicense(licenseFileName);

            // This method is static, unlike the other readers, so it needs no instance or time
            // server setting.
            return licenseFile.ExpiredDate;
        }

        //------------------------------------------------------------
        /// <summary>
        /// 指定アプリケーションのライセンス起動回数を取得
        /// </summary>
        /// <param name="appName">アプリ名</param>
        /// <returns></returns>
        public int? GetStartupCount(string appName)
        {
            //------------------------------------------------------
            // ライセンス情報ファイル取得
            string licenseInfoFileName = SelriniaActivation.GetLicInfoFileName(appName);
            // A missing info file returns null; a file that exists but has no StartupCount value
            // also gives null.
            if (!SelriniaFile.Exists(licenseInfoFileName))
            { return null; }
            SelriniaLicenseInfo licenseInfo = SelriniaActivation.LoadLicenseInfo(licenseInfoFileName);

            // This is the stored count, read without any license validation.
            return licenseInfo.StartupCount;
        }

        //------------------------------------------------------------------
        /// <summary>
        /// 指定アプリケーションのソフトウェア情報
        /// </summary>
        /// <param name="appName">アプリ名</param>
        /// <returns></returns>
        public string GetSoftwareInfomation(string appName)
        {
            //------------------------------------------------------
            // ライセンスファイル読み込み
            string licenseFileName = SelriniaActivation.GetLicFileName(appName);
            // A missing license file returns null, the same as GetExpiredDate.
            if (!SelriniaFile.Exists(licenseFileName))
            { return null; }
            SelriniaLicenseFile licenseFile = SelriniaActivation.LoadLicense(licenseFileName);

            return licenseFile.SoftwareInfomation;
        }

        //------------------------------------------------------
        /// <summary>
        /// エラーメッセージ取得
        /// </summary>
        /// <param name="errorCode">エラーコード</param>
        /// <returns></returns>
        public string GetErrorMessage(SelriniaActivation.ErrorCode errorCode)
        {
            // Instance pass-through to the static lookup, for callers that hold only a module
            // instance.
            return SelriniaActivation.GetErrorMessage(errorCode);
        }

        #endregion
    }

    //#########################################################################
    /// <summary>
    /// ライセンスのハッシュ値を記録したファイル
    /// </summary>
    public class SelriniaLicenseInfo
    {
        #region プロパティ

        //----------------------------------------------------------
        /// <summary>
        /// パッケージ名
        /// </summary>
        public string PackageName { get; set; }

        //----------------------------------------------------------
        /// <summary>
        /// パッケージアセンブリ名
        /// </summary>
        public string PackageAsmName { get; set; }

        //----------------------------------------------------------
        /// <summary>
        /// プロダクトキーコード
        /// </summary>
        public string ProductKeyCode { get; set; }

        //----------------------------------------------------------
        /// <summary>
        /// ライセンスファイルのハッシュ
        /// </summary>
        public string LicenseFileHash { get; set; }

        //----------------------------------------------------------
        /// <summary>
        /// ライセンス認証を行うアプリケーションの起動された回数
        /// </summary>
        public int? StartupCount { get; set; }

        //----------------------------------------------------------
        /// <summary>
        /// アプリケーションのバージョン
        /// </summary>
        public string SystemVersion { get; set; }

        //----------------------------------------------------------
        /// <summary>
        /// データベースのスキーマバージョン
        /// </summary>
        public string DBVersion { get; set; }

        #endregion

        #region コンストラクタ

        //============================================================
        public SelriniaLicenseInfo()
        {
        }

        //============================================================
        /// <summary>
        /// ToStringで出力した文字列で初期化
        /// </summary>
        /// <param name="infoString">インフォーメーション文字列</param>
        public SelriniaLicenseInfo(string infoString)
        {
            // Each CSV row is one key and value pair, with the bracketed key in the first cell.
            // Unknown keys are ignored, keys that are absent leave the property null, and a
            // repeated key overwrites the earlier value.
            List<List<string>> cs = SelriniaCsv.ToCsvList(infoString);

            foreach (List<string> v in cs)
            {
                switch (v[0])
                {
                    case "[PackageName]":
                        // A row with no second cell, or an empty one, sets null. The same rule
                        // applies to each string key below.
                        PackageName = ((v.Count > 1 && !string.IsNullOrEmpty(v[1])) ? v[1] : null);
                        break;
                    case "[PackageAsmName]":
                        PackageAsmName = ((v.Count > 1 && !string.IsNullOrEmpty(v[1])) ? v[1] : null);
                        break;
                    case "[ProductKeyCode]":
                        ProductKeyCode = ((v.Count > 1 && !string.IsNullOrEmpty(v[1])) ? v[1] : null);
                        break;
                    case "[LicenseFileHash]":
                        LicenseFileHash = ((v.Count > 1 && !string.IsNullOrEmpty(v[1])) ? v[1] : null);
                        break;
                    case "[StartupCount]":
                        // Only empty is treated as absent; a non-numeric value is passed to
                        // SelriniaConvert.ToInt32 as is.
                        StartupCount = ((v.Count > 1 && !string.IsNullOrEmpty(v[1])) ? (int?)SelriniaConvert.ToInt32(v[1]) : null);
                        break;
                    case "[SystemVersion]":
                        SystemVersion = ((v.Count > 1 && !string.IsNullOrEmpty(v[1])) ? v[1] : null);
                        break;
                    case "[DBVersion]":
                        DBVersion = ((v.Count > 1 && !string.IsNullOrEmpty(v[1])) ? v[1] : null);
                        break;
                }
            }
        }

        //============================================================
        public override string ToString()
        {
            // Writes seven rows in a fixed order, one per property, each as a bracketed key
            // followed by its value; the string constructor reads this text back.
            List<List<string>> cs = new List<List<string>>();
            List<string> t;

            //----------------------------------------------------------
            t = new List<string>();
            cs.Add(t);
            t.Add("[PackageName]");
            t.Add(this.PackageName);
            //----------------------------------------------------------
            t = new List<string>();
            cs.Add(t);
            t.Add("[PackageAsmName]");
            t.Add(this.PackageAsmName);
            //----------------------------------------------------------
            t = new List<string>();
            cs.Add(t);
            t.Add("[ProductKeyCode]");
            t.Add(this.ProductKeyCode);
            //----------------------------------------------------------
            t = new List<string>();
            cs.Add(t);
            t.Add("[LicenseFileHash]");
            t.Add(this.LicenseFileHash);
            //----------------------------------------------------------
            t = new List<string>();
            cs.Add(t);
            t.Add("[StartupCount]");
            // A null count is written as an empty cell, which the constructor reads back as null,
            // so null survives a round trip.
            t.Add(this.StartupCount == null ? "" : SelriniaConvert.ToString((int)this.StartupCount));
            //----------------------------------------------------------
            t = new List<string>();
            cs.Add(t);
            t.Add("[SystemVersion]");
            t.Add(this.SystemVersion);
            //----------------------------------------------------------
            t = new List<string>();
            cs.Add(t);
            t.Add("[DBVersion]");
            // The last row; the string properties are added even when null, and the constructor
            // turns an empty value back into null.
            t.Add(this.DBVersion);
            //----------------------------------------------------------

            return SelriniaCsv.ToCsvString(cs, true);
        }

        #endregion
    }
}
