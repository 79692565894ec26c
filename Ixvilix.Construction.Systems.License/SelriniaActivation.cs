/*
 * Static licence-checking and activation helpers for one machine. Each licence is stored as an
 * AES-encrypted .lic file plus an encrypted .lii info file in one shared folder, named after the
 * application with a four-digit slot suffix. CheckLicense loads the _0000 pair and then checks, in
 * order, the info file's hash of the licence, the package name, a WMI hardware hash,
 * virtual-machine markers, expiry against NTP or local time, and the offline startup limit; on
 * success it saves an incremented startup count. UpdateLicenseEnvironment stores a newly received
 * licence in slot _0000 with a fresh info file when the hardware matches, and otherwise puts it in
 * a numbered slot without an info file. Licence objects are saved as their ToString text and
 * rebuilt through their string constructors, and error codes map to fixed Japanese messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;

using Ixvilix.Construction.Systems.Utility;
using Ixvilix.Construction.Systems.Net;

namespace Ixvilix.Construction.Systems.License
{
    /// <summary>
    /// アクティベーションアプリケーション
    /// </summary>
    public class SelriniaActivation
    {
        /// <summary>
        /// ライセンス通信用暗号化キー
        /// </summary>
        internal static string ConnectionCryptKey
        {
            // SelriniaCrypt key shared by EncryptRequestLicense and DecryptResponseLicense, so
            // text encrypted by one can only be read back by the other when both use this same
            // value.
            get { return SelriniaActivation._connectionCryptKey; }
        }
        
        /// <summary>
        /// ライセンス格納用暗号化キー
        /// </summary>
        internal static string LicenseFileCryptKey
        {
            // Used by both SaveLicense and LoadLicense; changing it makes every .lic file already
            // on disk fail to decrypt in LoadLicense, which CheckLicense turns into Error_0030.
            get { return SelriniaActivation._licenseFileCryptKey; }
        }
        
        /// <summary>
        /// ライセンス情報格納用暗号化キー
        /// </summary>
        internal static string LicenseInfoCryptKey
        {
            // Used by both SaveLicenseInfo and LoadLicenseInfo; the .lii files are encrypted
            // separately from the .lic files with this second key.
            get { return SelriniaActivation._licenseInfoCryptKey; }
        }
        
        /// <summary>
        /// ハードウェア情報認証用ハッシュ計算キー
        /// </summary>
        internal static string HardwareHashKey
        {
            // HMAC key for both halves of HardwareHash in CollectComputerDiagnostics; changing it
            // changes every computed hash, so stored licences would fail VerfyLicenseHardwareHash.
            get { return SelriniaActivation._hardwareHashKey; }
        }
        
        /// <summary>
        /// ライセンスファイル認証用ハッシュ計算キー
        /// </summary>
        internal static string LicenseHashKey
        {
            // HMAC key for CreateLicenseHash; the result is stored in each .lii file as
            // LicenseFileHash, so changing the key makes existing pairs fail CheckLicense with
            // Error_0040.
            get { return SelriniaActivation._licenseHashKey; }
        }
        
        /// <summary>
        /// ライセンス管理構成バージョン
        /// </summary>
        public static int ArchitectureVersion
        {
            get { return SelriniaActivation._architectVersion; }
        }
        
        /// <summary>
        /// ライセンスファイル格納ディレクトリ
        /// </summary>
        public static string TargetDirectory
        {
            // Resolves to the machine-wide CommonApplicationData folder plus Ixvilix\Activation,
            // so every application and user on the machine shares one licence store.
            get { return SelriniaActivation._targetDirectory; }
        }
        
        /// <summary>
        /// ライセンスファイルの拡張子
        /// </summary>
        public static string LicenseFileExtension
        {
            // Serves both as the search pattern in GetLicensePaths and as the exact-extension
            // filter applied to its results.
            get { return SelriniaActivation._extLic; }
        }
        
        /// <summary>
        /// ライセンス情報ファイルの拡張子
        /// </summary>
        public static string LicenseInfoExtention
        {
            // An info file pairs with the licence file of the same base name, for example
            // App_0000.lic and App_0000.lii.
            get { return SelriniaActivation._extLii; }
        }
        
        /// <summary>
        /// ライセンス移行用ファイルの拡張子
        /// </summary>
        public static string LicenseExportFileExtension
        {
            get { return SelriniaActivation._extExportFile; }
        }

        /// <summary>
        /// ライセンス管理構成バージョン
        /// </summary>
        private static int _architectVersion = 1;

        /// <summary>
        /// ライセンス通信用暗号化キー
        /// </summary>
        private static string _connectionCryptKey = "<CONNECTION_CRYPT_KEY>";

        /// <summary>
        /// ライセンス格納用暗号化キー
        /// </summary>
        private static string _licenseFileCryptKey = "<LICENSE_FILE_CRYPT_KEY>";

        /// <summary>
        /// ライセンス情報格納用暗号化キー
        /// </summary>
        private static string _licenseInfoCryptKey = "<LICENSE_INFO_CRYPT_KEY>";

        /// <summary>
        /// ハードウェア情報認証用ハッシュ計算キー
        /// </summary>
        private static string _hardwareHashKey = "<HARDWARE_HASH_KEY>";

        /// <summary>
        /// ライセンスファイル認証用ハッシュ計算キー
        /// </summary>
        private static string _licenseHashKey = "<LICENSE_HASH_KEY>";

        /// <summary>
        /// ライセンスファイル格納ディレクトリ
        /// </summary>
        private static string _targetDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Ixvilix\Activation");

        /// <summary>
        /// ライセンスファイルの拡張子
        /// </summary>
        private static string _extLic = ".lic";

        /// <summary>
        /// ライセンス情報ファイルの拡張子
        /// </summary>
        private static string _extLii = ".lii";

        /// <summary>
        /// ライセンス移行用ファイルの拡張子
        /// </summary>
        private static string _extExportFile = ".lia";

        /// <summary>
        /// 開発者用パッケージ名
        /// </summary>
        private static string _devPackageName = "IxvilixSystemDeveloper.";

        /// <summary>
        /// 開発者用ライセンス格納ファイル名
        /// </summary>
        private static string _devLicenseFileName = "IxvilixDeveloper";

        /// <summary>
        /// 仮想環境用ベースボードメーカ名
        /// </summary>
        private static string[] _virtualBBManufacturerNames = { "VMWare" };
        
        /// <summary>
        /// 仮想環境用ベースボードプロダクト名
        /// </summary>
        private static string[] _virtualBBProductNames = { "Virtual Machine" };

        /// <summary>
        /// コンピュータシステムメーカ型番名
        /// </summary>
        private static string[] _virtualCSManufacturerNames = { "VMWare", "Xen", "QEMU", "KVM", "Bochs", "Parallels", "Red Hat" };

        /// <summary>
        /// 仮想環境用コンピュータシステムモデル番名
        /// </summary>
        private static string[] _virtualCSModelNames = { "Virtual Machine", "VMWare", "VirtualBox", "Parallels", "Red Hat" };



        #region ホストアプリケーションが使用するメソッド
        /// <summary>
        /// ライセンスチェックを行う
        /// </summary>
        /// <param name="appName">アプリケーション名称</param>
        /// <param name="systemVersion">システムバージョン</param>
        /// <param name="dbVersion">DBバージョン</param>
        /// <param name="timeServerName">タイムサーバ名称</param>
        /// <param name="refExpiredItem">失効情報</param>
        public static ErrorCode CheckLicense(string appName, string systemVersion, string dbVersion, string timeServerName, out LicenseExpiredItem refExpiredItem)
        {
            // Each later stage runs only while code is still CHECK_OK, so the first failing stage
            // decides the returned code and the stages after it are skipped.
            ErrorCode code = ErrorCode.CHECK_OK;
            // Assigned before any check so the caller always gets an object; its fields are filled
            // only as far as the checks get.
            refExpiredItem = new LicenseExpiredItem();

            //ライセンスファイル名を取得する
            string licFilePath = SelriniaActivation.GetLicFileName(appName);
            // With appName "App" the paths are TargetDirectory\App_0000.lic and App_0000.lii, the
            // fixed slot that UpdateLicenseEnvironment writes when the hardware matches.
            string licInfFilePath = SelriniaActivation.GetLicInfoFileName(appName);

            //有効期限チェックで使用する日時を取得する
            bool flgInternetAccess = true;
            DateTime? netDateTime;
            // GetServerTime returns null when timeServerName is null or the NTP client throws
            // SelriniaNTPException; both cases fall back to the local clock below.
            netDateTime = SelriniaActivation.GetServerTime(timeServerName);
            if (netDateTime == null)
            {
                //ネットワークに繋がらないときは、コンピュータの現在時刻
                netDateTime = DateTime.Now;
                // Being offline switches on the startup-count limit further down, because the
                // local clock can be changed by the user.
                flgInternetAccess = false;
            }
            // Lets the caller tell whether the expiry check used server time or local time.
            refExpiredItem.NetworkTime   = netDateTime;
            refExpiredItem.isNetworkTime = flgInternetAccess;

            //日付切捨
            DateTime targetDate = new DateTime(netDateTime.Value.Year, netDateTime.Value.Month, netDateTime.Value.Day);

            //時間切捨
            DateTime targetTime = DateTime.MinValue.AddHours(netDateTime.Value.Hour).AddMinutes(netDateTime.Value.Minute).AddSeconds(netDateTime.Value.Second);
            
            //コンピュータ情報収集
            SelriniaLicenseFile licenseHardWareHash = SelriniaActivation.CollectComputerDiagnostics(appName);

            //ライセンス情報格納用環境はあるか
            if (code == ErrorCode.CHECK_OK)
            {
                // The developer pair IxvilixDeveloper_0000.lic/.lii takes priority over the
                // application's own files whenever both exist; otherwise the application's pair
                // must both exist, or the result is Error_0020.
                if (SelriniaActivation.ExistsEnvironment(_devLicenseFileName))
                {
                    //開発者用ライセンス格納ファイル名
                    licFilePath = SelriniaActivation.GetLicFileName(_devLicenseFileName);
                    licInfFilePath = SelriniaActivation.GetLicInfoFileName(_devLicenseFileName);
                }
                else if (!SelriniaActivation.ExistsEnvironment(appName))
                {
                    //アプリケーションのライセンスが存在しません。
                    code = ErrorCode.Error_0020;
                }
            }


            // Both stay null unless loading succeeds; every later use of them sits behind code ==
            // CHECK_OK, so they are never read when loading failed.
            SelriniaLicenseFile licenseValue = null;
            SelriniaLicenseInfo licenseInfo = null;
            #region "ライセンス情報を取得する"
            if (code == ErrorCode.CHECK_OK)
            {
                // Any exception while reading, decrypting or parsing either file, including a
                // missing .lii, becomes Error_0030.
                try
                {
                    //ライセンス情報を取得する
                    licenseValue = SelriniaActivation.LoadLicense(licFilePath);

                    //ライセンス情報を取得する
                    licenseInfo = SelriniaActivation.LoadLicenseInfo(licInfFilePath);

                    // Copied before validation so the caller can show expiry and count information
                    // even when a later check fails.
                    refExpiredItem.ExpiredDate = licenseValue.ExpiredDate;
                    refExpiredItem.AcceptStartupCount = licenseValue.AcceptStartupCount;
                    refExpiredItem.StartupCount = licenseInfo.StartupCount;

                }
                catch (Exception ex)
                {
                    code = ErrorCode.Error_0030;
                }
            }
            #endregion

            // A licence whose PackageAsmName is the developer package name returns CHECK_OK at
            // once, skipping the hash, package, hardware, virtual-machine, expiry and count
            // checks, and its startup count is neither incremented nor saved. After this the .lii
            // file's LicenseFileHash must equal CreateLicenseHash of the loaded licence, or the
            // result is Error_0040.
            if (code == ErrorCode.CHECK_OK && licenseValue.PackageAsmName == _devPackageName)
            {
                //開発者ライセンス
                return ErrorCode.CHECK_OK;
            }

            //ライセンスファイルハッシュ
            if(code == ErrorCode.CHECK_OK && SelriniaActivation.CreateLicenseHash(licenseValue) != licenseInfo.LicenseFileHash)
            {
                //ライセンスが正しくありません
                code = ErrorCode.Error_0040;
            }
            
            //アセンブリチェック
            if (code == ErrorCode.CHECK_OK && licenseValue.PackageAsmName != appName)
            {
                //ライセンスが正しくありません
                code = ErrorCode.Error_0050;
            }

            //ハードウェアハッシュチェック
            if(code == ErrorCode.CHECK_OK && !SelriniaActivation.VerfyLicenseHardwareHash(licenseValue, licenseHardWareHash))
            {
                // Reached when the stored and the freshly computed hardware hashes have no prefix
                // or suffix relation; see VerfyLicenseHardwareHash for the rule.
                code = ErrorCode.Error_0060;
            }
            
            //仮想環境チェック（ベースボード）
            if(code == ErrorCode.CHECK_OK)
            {
                // These tests read the manufacturer and model fields stored inside the licence
                // file, not the live WMI values, and each one is a case-sensitive substring test;
                // for example, a stored BaseBoardProduct containing "Virtual Machine" gives
                // Error_0070.
                if (_virtualBBManufacturerNames.Count(row => licenseValue.BaseBoardManufacturer.Contains(row)) > 0)
                {
                    code = ErrorCode.Error_0070;
                }
                else
                if (_virtualBBProductNames.Count(row => licenseValue.BaseBoardProduct.Contains(row)) > 0)
                {
                    code = ErrorCode.Error_0070;
                }
                else
                if (_virtualCSManufacturerNames.Count(row => licenseValue.ComputerManufacturer.Contains(row)) > 0)
                {
                    code = ErrorCode.Error_0070;
                }
                else
                if (_virtualCSModelNames.Count(row => licenseValue.ComputerModel.Contains(row)) > 0)
                {
                    code = ErrorCode.Error_0070;
                }
            }

            
            //有効期限チェック
            if(code == ErrorCode.CHECK_OK)
            {
                // targetDate has no time of day, so a licence whose ExpiredDate is midnight of a
                // day stays valid for that whole day. If ExpiredDate is null, the lifted
                // comparison is false and no expiry error is raised.
                if (targetDate > licenseValue.ExpiredDate)
                {
                    code = ErrorCode.Error_0080;
                }
            }

            //有効起動回数チェック
            // ※ネットワークが抜けているときのチェック
            if (code == ErrorCode.CHECK_OK && !flgInternetAccess)
            {
                // Applied only offline. With AcceptStartupCount 30, a stored count of 30 gives
                // Error_0090, while 29 passes and is saved as 30. A null on either side makes the
                // comparison false, so there is no limit. Online runs still increment the count.
                if (licenseInfo.StartupCount >= licenseValue.AcceptStartupCount)
                {
                    code = ErrorCode.Error_0090;
                }
            }


            #region "ライセンス情報に起動回数を足して保存する"

            // Besides the count, the caller's system and DB versions are saved;
            // CollectComputerDiagnostics later reads them back from this application's .lii file.
            if(code == ErrorCode.CHECK_OK)
            {
                try
                {
                    //起動回数加算
                    licenseInfo.StartupCount = licenseInfo.StartupCount + 1;
                    licenseInfo.SystemVersion = systemVersion;
                    licenseInfo.DBVersion = dbVersion;

                    //ライセンス情報に起動回数を足して保存する
                    SelriniaActivation.SaveLicenseInfo(licInfFilePath, licenseInfo);
                }
                catch(Exception ex)
                {
                    // A failed write leaves the on-disk count unchanged, and the licence is
                    // reported as failed even though all checks passed.
                    code = ErrorCode.Error_0100;
                }
            }
            #endregion

            return code;
        }
        #endregion

        #region サーバ時間取得
        /// <summary>
        /// サーバ時間を取得する
        /// </summary>
        /// <param name="serverName"></param>
        public static DateTime? GetServerTime(string serverName)
        {
            // Null tells CheckLicense to use DateTime.Now instead.
            DateTime? retDateTime = null;

            if(serverName != null)
            {
                // Only SelriniaNTPException is caught; any other exception from the client reaches
                // the caller.
                SelriniaNTPClient client = new SelriniaNTPClient(serverName);

                try
                {
                    client.Connect();
                    // The server's transmit timestamp, read after Connect, is taken as the current
                    // time.
                    retDateTime = client.TransmitTimestamp;
                }
                catch (SelriniaNTPException ex)
                {
                    retDateTime = null;
                }
            }

            return retDateTime;
        }
        #endregion

        #region ライセンス環境格納先
        /// <summary>
        /// Stores a licence received for appName. It returns Error_0010 only when the existing
        /// _0000 licence has a later UpdateDate than the new one; otherwise it returns CHECK_OK.
        /// Read, decrypt and write exceptions are not caught here.
        /// </summary>
        public static ErrorCode UpdateLicenseEnvironment(string appName, SelriniaLicenseFile newLicense)
        {
            ErrorCode retError = ErrorCode.CHECK_OK;

            //ハードウェアが異なるか
            string licFilePath = SelriniaActivation.GetLicFileName(appName);
            string licInfFilePath = SelriniaActivation.GetLicInfoFileName(appName);

            //コンピュータ情報収集
            SelriniaLicenseFile licenseHardWareHash = SelriniaActivation.CollectComputerDiagnostics(appName);

            // The new licence's stored hash is compared with this machine's, using the same rule
            // as CheckLicense, to choose between the two branches below.
            bool verifyHardwareHash = SelriniaActivation.VerfyLicenseHardwareHash(newLicense, licenseHardWareHash);

           

            //ライセンス情報格納用環境はあるか
            bool exients = SelriniaActivation.ExistsEnvironment(appName);
            
            //ハードウェアが一致する場合は、ライセンスを保存する
            if (!verifyHardwareHash)
            {
                #region "ハードウェアが一致しないとき"
                
                //異なるマシンのライセンスであるとき、識別子は他の名称でファイルを保存する
                List<string> otherLicPaths = SelriniaActivation.GetLicensePaths();
                // Every .lic file in the store, for any application, whose ProductKeyCode equals
                // the new licence's is deleted, so a product key lives in one file; the matching
                // .lii files are left in place.
                foreach (string licPath in otherLicPaths)
                {
                    //ライセンス
                    SelriniaLicenseFile otherLicenseValue = SelriniaActivation.LoadLicense(licPath);

                    //プロダクトキーが異なる場合は、上書きの可能性がないので保持しておく
                    if(otherLicenseValue.ProductKeyCode == newLicense.ProductKeyCode)
                    {
                        //削除
                        File.Delete(licPath);
                    }
                }

                //ファイルを作成しなおす
                string createLicPath = SelriniaActivation.CreateOtherPCLicenseFileName(newLicense);
                // Because matching files were just deleted, this normally gets the lowest free
                // numbered slot from 1 upward. No .lii is written here, and CheckLicense only
                // opens slot _0000, so this file is kept but not accepted at startup.
                SelriniaActivation.SaveLicense(createLicPath, newLicense);
                #endregion
            }
            else
            {
                #region "ハードウェアが一致するとき"

                //バージョンの確認
                //ライセンスダウンロードファイル内のバージョンが古いときは、ダウンロードしない
                if (File.Exists(licFilePath))
                {
                    // Only the _0000 licence is compared; an equal UpdateDate still allows the
                    // overwrite.
                    SelriniaLicenseFile chkLicenseValue = SelriniaActivation.LoadLicense(licFilePath);
                    if (chkLicenseValue.UpdateDate > newLicense.UpdateDate)
                    {
                        // With this code nothing below runs, so the existing files are left
                        // untouched.
                        retError = ErrorCode.Error_0010;
                    }
                }

                if (retError == ErrorCode.CHECK_OK)
                {
                    // The same product-key cleanup as the other branch; it can delete the _0000
                    // licence itself, which is rewritten right after.
                    List<string> otherLicPaths = SelriniaActivation.GetLicensePaths();
                    foreach (string licPath in otherLicPaths)
                    {
                        //ライセンス
                        SelriniaLicenseFile otherLicenseValue = SelriniaActivation.LoadLicense(licPath);
                        
                        //プロダクトキーが異なる場合は、上書きの可能性がないので保持しておく
                        if (otherLicenseValue.ProductKeyCode == newLicense.ProductKeyCode)
                        {
                            //削除
                            File.Delete(licPath);
                        }
                    }

                    // A fresh info record: the startup count restarts at 0, and LicenseFileHash is
                    // computed from the new licence so that CheckLicense's hash comparison matches
                    // it.
                    SelriniaLicenseInfo licenseInfo = new SelriniaLicenseInfo();
                    licenseInfo.PackageName = newLicense.PackageName;
                    licenseInfo.PackageAsmName = newLicense.PackageAsmName;
                    licenseInfo.ProductKeyCode = newLicense.ProductKeyCode;
                    licenseInfo.SystemVersion = newLicense.SystemVersion;
                    licenseInfo.DBVersion = newLicense.DBVersion;
                    licenseInfo.LicenseFileHash = SelriniaActivation.CreateLicenseHash(newLicense);
                    licenseInfo.StartupCount = 0;


                    // The .lic file is written before the .lii file; if the second write fails, an
                    // older .lii left behind holds the previous hash and CheckLicense would report
                    // Error_0040.
                    SelriniaActivation.SaveLicense(licFilePath, newLicense);
                    SelriniaActivation.SaveLicenseInfo(licInfFilePath, licenseInfo);
                }
                #endregion
            }

            // CHECK_OK on both write paths, or Error_0010 when the stored licence was newer.
            return retError;
        }

        #endregion

        #region ライセンス格納用ファイル名

        /// <summary>
        /// 環境を確認する
        /// </summary>
        /// <param name="appName"></param>
        /// <returns></returns>
        public static bool ExistsEnvironment(string appName)
        {
            // False unless both the .lic and the .lii file of slot _0000 exist; a licence in a
            // numbered slot does not count.
            bool retBool = false;

            bool existsLic     = SelriniaFile.Exists(SelriniaActivation.GetLicFileName(appName));
            bool existsLii     = SelriniaFile.Exists(SelriniaActivation.GetLicInfoFileName(appName));


            if (existsLic && existsLii)
            {
                retBool = true;
            }

            return retBool;
        }

        /// <summary>
        /// ライセンスファイルの検索名を取得する
        /// </summary>
        /// <returns>拡張子 lic で、同一名称のリストを取得する。アルファベット順</returns>
        public static List<string> GetLicensePaths()
        {
            // The folder is created first so that Directory.GetFiles does not throw
            // DirectoryNotFoundException on a new machine.
            SelriniaFolder.CreateFolder(_targetDirectory);

            List<string> retStrings = new List<string>();
            // On Windows a three-character extension pattern such as *.lic can also match longer
            // extensions, which is why the exact-extension check below filters the results again.
            string[] directoryFiles = Directory.GetFiles(_targetDirectory, "*" + _extLic, SearchOption.TopDirectoryOnly);

            foreach (string filePath in directoryFiles)
            {
                if(Path.GetExtension(filePath) == _extLic)
                {
                    // Rebuilds each path from the store folder and the bare file name, so all
                    // returned paths have the same form as those from GetLicFileName.
                    retStrings.Add(Path.Combine(_targetDirectory, Path.GetFileName(filePath)));
                }
            }

            return retStrings;
        }

        /// <summary>
        /// ライセンスファイルの検索名を取得する
        /// </summary>
        /// <returns>拡張子 lic で、同一名称のリストを取得する。アルファベット順</returns>
        public static List<string> GetLicensePaths(string appName)
        {
            SelriniaFolder.CreateFolder(_targetDirectory);

            List<string> retStrings = new List<string>();
            // A prefix pattern: for "App" it returns App_0000.lic and App_0003.lic, but also any
            // other file whose name starts with App, such as AppTool_0001.lic.
            string[] directoryFiles = Directory.GetFiles(_targetDirectory, appName + "*" + _extLic, SearchOption.TopDirectoryOnly);

            foreach (string filePath in directoryFiles)
            {
                if (Path.GetExtension(filePath) == _extLic)
                {
                    retStrings.Add(Path.Combine(_targetDirectory, Path.GetFileName(filePath)));
                }
            }

            return retStrings;
        }

        /// <summary>
        /// 複数のライセンスを保存できるライセンスファイル名
        /// </summary>
        /// <param name="license">ライセンス情報</param>
        /// <returns>ファイル名</returns>
        public static string CreateOtherPCLicenseFileName(SelriniaLicenseFile license)
        {
            SelriniaFolder.CreateFolder(_targetDirectory);

            string licPath = "";

            // A file for the same package that already holds this product key is reused, so
            // re-storing a licence for another PC overwrites its earlier file instead of adding a
            // new slot.
            List<string> filePaths = SelriniaActivation.GetLicensePaths(license.PackageAsmName);

            //プロダクトキーと同じファイルがあったときは、そのパス名を採用する
            foreach (string filePath in filePaths)
            {
                SelriniaLicenseFile readLicense = SelriniaActivation.LoadLicense(filePath);
                if(readLicense.ProductKeyCode == license.ProductKeyCode)
                {
                    licPath = filePath;
                    break;
                }
            }

            //該当キーがないとき、空いている後ろ４桁の数値を使用して作成する
            if (string.IsNullOrEmpty(licPath))
            {
                // Probes App_0001.lic, App_0002.lic and so on, and takes the first name that does
                // not exist; slot 0000 is never chosen here.
                for (int i = 1; i <= 9999; i++)
                {
                    string testPath = Path.Combine(_targetDirectory, SelriniaString.Format("{0:s}_{1:0000}{2:s}", license.PackageAsmName, i, _extLic));

                    //ファイルがないものを登録する
                    if(!SelriniaFile.Exists(testPath))
                    {
                        licPath = testPath;
                        break;
                    }

                    // Reached only when every slot from 1 to 9999 is taken.
                    if (i >= 9999)
                    {
                        throw new IOException("ライセンスファイルを作成できません。ライセンスストアを確認してください");
                    }
                }
            }

            // A full path in TargetDirectory; either the reused file or the first free slot.
            return licPath;
        }
        #endregion

        #region ライセンス格納用ファイルの入出力
        /// <summary>
        /// ライセンスファイルを保存する
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="license"></param>
        public static void SaveLicense(string filePath, SelriniaLicenseFile license)
        {
            //格納ディレクトリを作成しておく
            SelriniaFolder.CreateFolder(TargetDirectory);

            //ライセンスファイルの暗号化
            string text = SelriniaCrypt.Encrypt(SelriniaCrypt.CryptType.AES, LicenseFileCryptKey, license.ToString());

            //ライセンスファイルの書き込み
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.ASCII);
            // Overwrites the file (append is false) with ASCII text, the same encoding LoadLicense
            // reads with.
            sw.Write(text);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// ライセンスファイルを読み込む
        /// </summary>
        /// <param name="filepath"></param>
        public static SelriniaLicenseFile LoadLicense(string filepath)
        {
            //格納ディレクトリを作成しておく
            SelriniaFolder.CreateFolder(_targetDirectory);

            //ライセンスの読み込み
            System.Text.Encoding enc = System.Text.Encoding.ASCII;
            // The whole file is read, decrypted with LicenseFileCryptKey and parsed by
            // SelriniaLicenseFile's string constructor, the reverse of SaveLicense.
            StreamReader sr = new StreamReader(filepath, enc);
            string text = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();

            //ライセンス情報の複合化
            string normalText = SelriniaCrypt.Decrypt(SelriniaCrypt.CryptType.AES, LicenseFileCryptKey, text);

            return new SelriniaLicenseFile(normalText);
        }

        /// <summary>
        /// ライセンス情報を保存する
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="licenseInfo"></param>
        public static void SaveLicenseInfo(string filePath, SelriniaLicenseInfo licenseInfo)
        {
            //格納ディレクトリを作成しておく
            SelriniaFolder.CreateFolder(TargetDirectory);

            //ライセンスファイルの暗号化
            string text = SelriniaCrypt.Encrypt(SelriniaCrypt.CryptType.AES, LicenseInfoCryptKey, licenseInfo.ToString());

            //ライセンスファイルの書き込み
            StreamWriter sw = new StreamWriter(filePath, false, System.Text.Encoding.ASCII);
            // Written the same way as a .lic file but with LicenseInfoCryptKey; LoadLicenseInfo
            // must use that same key to read it.
            sw.Write(text);
            sw.Close();
            sw.Dispose();
        }

        /// <summary>
        /// ライセンス情報を読み込む
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static SelriniaLicenseInfo LoadLicenseInfo(string filepath)
        {
            //ライセンスの読み込み
            System.Text.Encoding enc = System.Text.Encoding.ASCII;
            // Unlike LoadLicense this does not create the folder first; a missing file makes the
            // StreamReader throw.
            StreamReader sr = new StreamReader(filepath, enc);
            string text = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();

            //ライセンスの複合化
            string normalText = SelriniaCrypt.Decrypt(SelriniaCrypt.CryptType.AES, LicenseInfoCryptKey, text);

            // Rebuilt from the decrypted text by SelriniaLicenseInfo's string constructor.
            return new SelriniaLicenseInfo(normalText);
        }
        #endregion

        #region ハードウェア診断情報収集
        /// <summary>
        /// ハードウェア診断情報収集
        /// </summary>
        /// <returns></returns>
        public static SelriniaLicenseFile CollectComputerDiagnostics(string appName)
        {
            // A SelriniaLicenseFile is used here only to carry this machine's hardware fields,
            // HardwareHash and versions; it is not written to disk by this method.
            SelriniaLicenseFile licenseInfo = new SelriniaLicenseFile();

            string systemVersion = null;
            string dbVersion     = null;

            //ライセンスファイルがあるとき
            string licInfFilePath = SelriniaActivation.GetLicInfoFileName(appName);
            // The versions come from appName's _0000 .lii file when it exists and stay null
            // otherwise; CheckLicense passes its own appName here even when it uses the developer
            // files.
            if(SelriniaFile.Exists(licInfFilePath))
            {
                SelriniaLicenseInfo licenseInfoFile = SelriniaActivation.LoadLicenseInfo(licInfFilePath);
                if (licenseInfoFile != null)
                {
                    systemVersion = licenseInfoFile.SystemVersion;
                    dbVersion     = licenseInfoFile.DBVersion;
                }
            }

            licenseInfo.SystemVersion = systemVersion;
            licenseInfo.DBVersion = dbVersion;


            // Each value is read by key from these dictionaries; a missing key throws
            // KeyNotFoundException from the dictionary indexer.
            Dictionary<string, string> BaseBoardValues       = SelriniaWmi.Values_BaseBoard;
            Dictionary<string, string> ComputerSystemValues  = SelriniaWmi.Values_ComputerSystem;
            Dictionary<string, string> BIOSValues            = SelriniaWmi.Values_BIOS;
            Dictionary<string, string> ComputerSystemProduct = SelriniaWmi.Values_ComputerSystemProduct;


            //ハードウェア情報は、ベースボードとコンピュータシステム

            licenseInfo.BaseBoardManufacturer = BaseBoardValues["Manufacturer"]; //ベースボードメーカー
            licenseInfo.BaseBoardProduct = BaseBoardValues["Product"];           //ベースボード型番
            licenseInfo.ComputerManufacturer = ComputerSystemValues["Manufacturer"]; //コンピュータシステムメーカー
            licenseInfo.ComputerModel = ComputerSystemValues["Model"];                //コンピュータシステムモデル

            // The plain baseboard serial is used for the first hash input only.
            licenseInfo.BaseBoardSerialNumber = BaseBoardValues["SerialNumber"]; //ベースボードシリアル番号

            // First hash input: baseboard maker, product and serial followed by system maker and
            // model, joined with no separator.
            string hardwareKey1 = licenseInfo.BaseBoardManufacturer + licenseInfo.BaseBoardProduct + licenseInfo.BaseBoardSerialNumber + licenseInfo.ComputerManufacturer + licenseInfo.ComputerModel;

            // The serial field is then replaced by a composite such as
            // "[Base]B1,[BIOS]S1,[ComID]C1,[UUID]U1"; this composite, not the plain serial, stays
            // in the returned object.
            licenseInfo.BaseBoardSerialNumber = "[Base]" + BaseBoardValues["SerialNumber"]
                                              + ",[BIOS]" + BIOSValues["SerialNumber"]
                                              + ",[ComID]" + ComputerSystemProduct["IdentifyingNumber"]
                                              + ",[UUID]" + ComputerSystemProduct["UUID"];

            string hardwareKey2 = licenseInfo.BaseBoardManufacturer + licenseInfo.BaseBoardProduct + licenseInfo.BaseBoardSerialNumber + licenseInfo.ComputerManufacturer + licenseInfo.ComputerModel;
            
            
            // The result has the form "h1||h2". VerfyLicenseHardwareHash accepts a stored licence
            // hash that is h1 alone, h2 alone, or the whole pair.
            licenseInfo.HardwareHash = SelriniaHash.GetHash(SelriniaHash.HashType.MACSHA1_512, HardwareHashKey, hardwareKey1) + "||"
                                     + SelriniaHash.GetHash(SelriniaHash.HashType.MACSHA1_512, HardwareHashKey, hardwareKey2);

            return licenseInfo;
        }

        /// <summary>
        /// ライセンスに対してハードウェア情報を認証する
        /// </summary>
        /// <param name="license"></param>
        /// <param name="hardware"></param>
        /// <returns></returns>
        public static bool VerfyLicenseHardwareHash(SelriniaLicenseFile license, SelriniaLicenseFile hardware)
        {
            // True when either hash string is a prefix or a suffix of the other. A licence storing
            // "h1" matches a machine computing "h1||h2". But a licence "h1||h2a" against a machine
            // "h1||h2b", where only the extra serial fields changed, matches neither way and
            // fails.
            bool retBool = false;

            //ハードウェア情報認証
            if (hardware.HardwareHash.StartsWith(license.HardwareHash) || 
                hardware.HardwareHash.EndsWith(license.HardwareHash)   ||
                license.HardwareHash.StartsWith(hardware.HardwareHash) ||
                license.HardwareHash.EndsWith(hardware.HardwareHash))
            {
                // Any one of the four tests is enough.
                retBool = true;
            }

            // False means the licence belongs to different hardware.
            return retBool;
        }

        #endregion

        #region ライセンス情報ハッシュ計算

        /// <summary>
        /// ライセンス情報ハッシュ計算
        /// </summary>
        /// <param name="license"></param>
        /// <returns></returns>
        public static string CreateLicenseHash(SelriniaLicenseFile license)
        {
            // HMAC over the licence's whole ToString text, so any field that ToString includes
            // changes the hash and the pair must be re-saved together.
            string hashString = SelriniaHash.GetHash(SelriniaHash.HashType.MACSHA1_512, LicenseHashKey, license.ToString());

            return hashString;
        }
        #endregion


        #region 更新日時計算

        /// <summary>
        /// 更新日時計算
        /// </summary>
        public static DateTime? CreateExpiredDate(int? keyIsAcceptItem, DateTime? keyExpiredDate, int? keyUpdateInterval, string keyHardwareHash, DateTime targetDate)
        {
            // Null means no new expiry date is produced.
            DateTime? returnDate = null;

            //アップデート受付で、アップデート間隔、ハードウェア認証があるとき
            if (keyIsAcceptItem == 1 && keyUpdateInterval > 0 && keyHardwareHash != null)
            {
                // Runs only when keyIsAcceptItem is 1, keyUpdateInterval is above 0 and
                // keyHardwareHash is not null; a null int fails its comparison. keyExpiredDate
                // must then be non-null, or .Value throws. The target date's time of day is
                // dropped before GetMonthStartDate.
                DateTime currentDate = SelriniaDateTime.GetMonthStartDate(new DateTime(targetDate.Year, targetDate.Month, targetDate.Day)).Value;
                DateTime baseDate = SelriniaDateTime.GetMonthStartDate(keyExpiredDate.Value).Value;

                //現在日時が基準日時以降のとき
                if (currentDate >= baseDate)
                {
                    // Only when the adjusted current date is not before the adjusted base date.
                    // With an interval of 12 and a target in March, this is GetMonthEndDate of a
                    // date in March of the next year.
                    returnDate = SelriniaDateTime.GetMonthEndDate(currentDate.AddMonths(keyUpdateInterval.Value));
                }
            }

            // Null when the conditions fail or the current date is still before the base date.
            return returnDate;
        }
        #endregion

        /// <summary>
        /// ライセンスの暗号化
        /// </summary>
        /// <param name="license"></param>
        /// <returns></returns>
        public static string EncryptRequestLicense(SelriniaLicenseFile license)
        {
            // The counterpart of DecryptResponseLicense; both use ConnectionCryptKey, not the
            // storage keys.
            return SelriniaCrypt.Encrypt(SelriniaCrypt.CryptType.AES, ConnectionCryptKey, license.ToString());
        }


        /// <summary>
        /// ライセンスの複合化
        /// </summary>
        /// <param name="license"></param>
        /// <returns></returns>
        public static SelriniaLicenseFile DecryptResponseLicense(string license)
        {
            // Decrypts with ConnectionCryptKey and parses the text with the string constructor.
            return new SelriniaLicenseFile(SelriniaCrypt.Decrypt(SelriniaCrypt.CryptType.AES, ConnectionCryptKey, license));
        }

        /// <summary>
        /// ライセンスファイル名
        /// </summary>
        /// <param name="appName"></param>
        /// <returns></returns>
        public static string GetLicFileName(string appName)
        {
            // Always slot 0000, e.g. TargetDirectory\App_0000.lic; CheckLicense and
            // ExistsEnvironment read only this slot.
            return Path.Combine(TargetDirectory, appName + "_0000" +_extLic);
        }

        /// <summary>
        /// ライセンスファイル名
        /// </summary>
        /// <param name="appName"></param>
        /// <returns></returns>
        public static string GetLicFileName(string appName, int number)
        {
            // Builds the same numbered name pattern that CreateOtherPCLicenseFileName probes.
            return Path.Combine(TargetDirectory, SelriniaString.Format("{0:s}_{1:0000}{2:s}", appName, number, _extLic));
        }

        /// <summary>
        /// ライセンス情報ファイル名
        /// </summary>
        /// <param name="appName"></param>
        /// <returns></returns>
        public static string GetLicInfoFileName(string appName)
        {
            // The info-file partner of GetLicFileName(appName): the same slot 0000 with the .lii
            // extension.
            return Path.Combine(TargetDirectory, appName + "_0000" +_extLii);
        }
        /// <summary>
        /// The .lii counterpart of the numbered GetLicFileName overload.
        /// </summary>
        public static string GetLicInfoFileName(string appName, int number)
        {
            return Path.Combine(TargetDirectory, SelriniaString.Format("{0:s}_{1:0000}{2:s}", appName, number, _extLii));
        }

        
        #region エラーメッセージ取得
        /// <summary>
        /// Returns the matching ErrorMessage text; a value outside the listed cases, such as an int
        /// cast to ErrorCode, gives an empty string.
        /// </summary>
        public static string GetErrorMessage(ErrorCode code)
        {
            string retString = "";


            switch (code)
            {
                case ErrorCode.CHECK_OK:
                    retString = SelriniaActivation.ErrorMessage.CHECK_OK;
                    break;

                case ErrorCode.CHECK_INIT:
                    retString = SelriniaActivation.ErrorMessage.CHECK_INIT;
                    break;

                case ErrorCode.CHECK_MAINTENANCE:
                    retString = SelriniaActivation.ErrorMessage.CHECK_MAINTENANCE;
                    break;

                case ErrorCode.Error_0010:
                    retString = SelriniaActivation.ErrorMessage.Error_0010;
                    break;

                case ErrorCode.Error_0020:
                    retString = SelriniaActivation.ErrorMessage.Error_0020;
                    break;

                case ErrorCode.Error_0030:
                    retString = SelriniaActivation.ErrorMessage.Error_0030;
                    break;

                case ErrorCode.Error_0040:
                    retString = SelriniaActivation.ErrorMessage.Error_0040;
                    break;

                case ErrorCode.Error_0050:
                    retString = SelriniaActivation.ErrorMessage.Error_0050;
                    break;

                case ErrorCode.Error_0060:
                    retString = SelriniaActivation.ErrorMessage.Error_0060;
                    break;

                case ErrorCode.Error_0070:
                    retString = SelriniaActivation.ErrorMessage.Error_0070;
                    break;

                case ErrorCode.Error_0080:
                    retString = SelriniaActivation.ErrorMessage.Error_0080;
                    break;

                case ErrorCode.Error_0090:
                    retString = SelriniaActivation.ErrorMessage.Error_0090;
                    break;

                case ErrorCode.Error_0100:
                    retString = SelriniaActivation.ErrorMessage.Error_0100;
                    break;

                case ErrorCode.Error_1010:
                    retString = SelriniaActivation.ErrorMessage.Error_1010;
                    break;

                case ErrorCode.Error_1020:
                    retString = SelriniaActivation.ErrorMessage.Error_1020;
                    break;

                case ErrorCode.Error_1030:
                    retString = SelriniaActivation.ErrorMessage.Error_1030;
                    break;

                case ErrorCode.Error_1040:
                    retString = SelriniaActivation.ErrorMessage.Error_1040;
                    break;

                case ErrorCode.Error_1050:
                    retString = SelriniaActivation.ErrorMessage.Error_1050;
                    break;

                case ErrorCode.Error_1060:
                    retString = SelriniaActivation.ErrorMessage.Error_1060;
                    break;

                case ErrorCode.Error_1070:
                    retString = SelriniaActivation.ErrorMessage.Error_1070;
                    break;

                case ErrorCode.Error_1080:
                    retString = SelriniaActivation.ErrorMessage.Error_1080;
                    break;

                case ErrorCode.Error_1090:
                    retString = SelriniaActivation.ErrorMessage.Error_1090;
                    break;

                case ErrorCode.Error_1100:
                    retString = SelriniaActivation.ErrorMessage.Error_1100;
                    break;
            }


            return retString;
        }
         #endregion

        #region エラーメッセージ一覧
        /// <summary>
        /// Each error text is "Message   : " plus the message, a bare carriage return, then "Error
        /// Code: ERROR_nnnn".
        /// </summary>
        public class ErrorMessage
        {
            public static readonly string CHECK_OK = "ライセンス発行が完了しました。";
            public static readonly string CHECK_INIT = "サーバへリクエストが到達しました。";
            public static readonly string CHECK_MAINTENANCE = "現在、サーバはメンテナンス中のため、更新できません。";
            public static readonly string Error_0010 = "Message   : ライセンスが古いため、更新できません。" + "\r" + "Error Code: ERROR_0010";
            public static readonly string Error_0020 = "Message   : アプリケーションのライセンスが存在しません。" + "\r" + "Error Code: ERROR_0020";
            /// <summary>
            /// Errors 0030, 0040 and 0050 share the same message; only the code line tells them
            /// apart.
            /// </summary>
            public static readonly string Error_0030 = "Message   : ライセンスが正しくありません。" + "\r" + "Error Code: ERROR_0030";
            public static readonly string Error_0040 = "Message   : ライセンスが正しくありません。" + "\r" + "Error Code: ERROR_0040";
            public static readonly string Error_0050 = "Message   : ライセンスが正しくありません。" + "\r" + "Error Code: ERROR_0050";
            public static readonly string Error_0060 = "Message   : ライセンスされたハードウェアとは異なります。" + "\r" + "Error Code: ERROR_0060";
            public static readonly string Error_0070 = "Message   : 仮想環境のライセンスがありません。" + "\r" + "Error Code: ERROR_0070";
            public static readonly string Error_0080 = "Message   : ライセンスの有効期限が切れています。" + "\r" + "Error Code: ERROR_0080";
            public static readonly string Error_0090 = "Message   : ライセンスの有効起動回数を超えています。" + "\r" + "Error Code: ERROR_0090";
            public static readonly string Error_0100 = "Message   : ライセンス情報の書込みに失敗しました。" + "\r" + "Error Code: ERROR_0100";
                                             
            public static readonly string Error_1010 = "Message   : ライセンス申請情報がありません。" + "\r" + "Error Code: ERROR_1010";
            public static readonly string Error_1020 = "Message   : ライセンス申請が不正です。" + "\r" + "Error Code: ERROR_1020";
            public static readonly string Error_1030 = "Message   : ライセンス申請アプリケーションのバージョンが異なります。" + "\r" + "Error Code: ERROR_1030";
            public static readonly string Error_1040 = "Message   : プロダクトキーが異なります。" + "\r" + "Error Code: ERROR_1040";
            public static readonly string Error_1050 = "Message   : ライセンスに必要な情報が不足しています。" + "\r" + "Error Code: ERROR_1050";
            public static readonly string Error_1060 = "Message   : 仮想環境に対してライセンスは許可できません。" + "\r" + "Error Code: ERROR_1060";
            public static readonly string Error_1070 = "Message   : ライセンスの取得期限が切れています。" + "\r" + "Error Code: ERROR_1070";
            public static readonly string Error_1080 = "Message   : ライセンスを発行したハードウェアでないため、更新できません。" + "\r" + "Error Code: ERROR_1080";
            public static readonly string Error_1090 = "Message   : ライセンスの有効期限が不明です。" + "\r" + "Error Code: ERROR_1090";
            public static readonly string Error_1100 = "Message   : このライセンスは取得・更新できません。" + "\r" + "Error Code: ERROR_1100";
        }
        #endregion

        #region エラーコード一覧
        /// <summary>
        /// Each value equals the number in its message, e.g. Error_0060 = 60 pairs with
        /// "ERROR_0060", so logs showing the number or the text can be matched up.
        /// </summary>
        public enum ErrorCode
        {
            CHECK_OK = 0,
            CHECK_INIT = 1,
            CHECK_MAINTENANCE = 2,
            Error_0010 = 10,
            Error_0020 = 20,
            Error_0030 = 30,
            Error_0040 = 40,
            Error_0050 = 50,
            Error_0060 = 60,
            Error_0070 = 70,
            Error_0080 = 80,
            Error_0090 = 90,
            Error_0100 = 100,
            Error_1010 = 1010,
            Error_1020 = 1020,
            Error_1030 = 1030,
            Error_1040 = 1040,
            Error_1050 = 1050,
            Error_1060 = 1060,
            Error_1070 = 1070,
            Error_1080 = 1080,
            Error_1090 = 1090,
            Error_1100 = 1100,
        }
        #endregion


        /// <summary>
        /// Filled by CheckLicense; each property stays null when the check stopped before the data
        /// that sets it was read.
        /// </summary>
        public class LicenseExpiredItem
        {
            public DateTime? ExpiredDate { get; set; }
            public int?      AcceptStartupCount { get; set; }
            
            /// <summary>
            /// The count as read from the .lii file, before CheckLicense increments it.
            /// </summary>
            public int?      StartupCount { get; set; }
            
            public DateTime? NetworkTime { get; set; }
            /// <summary>
            /// True when the NTP server supplied NetworkTime, false when it is the local clock.
            /// </summary>
            public bool?     isNetworkTime { get; set; }
        }

    }
}
