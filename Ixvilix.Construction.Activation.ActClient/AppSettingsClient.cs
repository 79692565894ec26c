/*
 * Holds the per-user settings: application behaviour, the requester's default details and the
 * proxy options, each in a nested class whose constructor fills the defaults. LoadProFile sets the
 * static ProFile from the XML file under the roaming ApplicationData folder, or to fresh defaults
 * when no file exists; ProFile is null until it runs. SaveProFile creates the folder and writes
 * ProFile back. GetBinding and GetEndPointAddress turn the stored timeout, proxy values and server
 * URI into WCF objects for calling the activation server.
 */
#region 参照名前空間
using System;
using System.IO;
using System.ServiceModel;

using Ixvilix.Construction.Systems.IO;
using Ixvilix.Construction.Systems.Utility;

#endregion

namespace Ixvilix.Construction.Activation.ActClient
{
    /// <summary>
    /// アプリケーション固有プロファイル（ユーザーごとの XML ファイル）
    /// </summary>
    public class AppSettingsClient
    {
        #region 静的フィールド

        /// <summary>
        /// プロファイルのファイルパス（ApplicationData\Ixvilix\ActClient\AppSettingsClient.xml）
        /// </summary>
        private static string ProFilePath
        {
            // The path is rebuilt on every access from the current user's ApplicationData folder.
            // It names the file itself, and SaveProFile derives the folder from it.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Ixvilix", "ActClient", "AppSettingsClient.xml"); }
        }

        #endregion

        #region static プロパティ

        /// <summary>
        /// 読み込まれたプロファイル
        /// </summary>
        public static AppSettingsClient ProFile { get; private set; }

        #endregion

        #region public プロパティ

        public AppsSettings Apps { get; set; }
        public UserSettings User { get; set; }
        public ProxySettings Proxy { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ（既定値）
        /// </summary>
        public AppSettingsClient()
        {
            // A profile made by this constructor has all three sections set.
            Apps = new AppsSettings();
            User = new UserSettings();
            Proxy = new ProxySettings();
        }

        #endregion

        #region public static メソッド

        /// <summary>
        /// プロファイルの読込（ファイルがまだ無いときは既定値）
        /// </summary>
        public static void LoadProFile()
        {
            // A missing file is not an error: the first run gets defaults, and nothing is written
            // until SaveProFile is called.
            if (File.Exists(ProFilePath))
            {
                // 読めないファイルは .err に退避し、前回読めた .bak から復旧する
                ProFile = SelriniaXml.Read<AppSettingsClient>(ProFilePath, true);
            }
            else
            {
                ProFile = new AppSettingsClient();
            }
        }

        /// <summary>
        /// プロファイルの保存
        /// </summary>
        public static void SaveProFile()
        {
            // The folder is created first so that the first save works when the ApplicationData
            // subfolder does not exist yet.
            SelriniaFolder.CreateFolder(Path.GetDirectoryName(ProFilePath));
            SelriniaXml.Write(ProFile, ProFilePath);
        }

        #endregion

        #region 設定項目

        /// <summary>
        /// アプリケーションの設定
        /// </summary>
        public class AppsSettings
        {
            /// <summary>
            /// アクティベーションサーバURI
            /// </summary>
            public string SiteUriString { get; set; }
            /// <summary>
            /// 各種ファイル出力・入力用フォルダの既定フォルダ
            /// </summary>
            public string ExportFilePath { get; set; }
            /// <summary>
            /// HTTPタイムアウト（秒）
            /// </summary>
            public int TimeOutSeconds { get; set; }
            /// <summary>
            /// アプリケーションの動作（1:オンライン申請のみ 2:申請用ファイル作成のみ 3:代理申請のみ 4:オンライン申請と代理申請）
            /// </summary>
            public int ViewType { get; set; }

            public AppsSettings()
            {
                SiteUriString = "http://activation.example/ActivationService1.asmx";
                ExportFilePath = GetDefaultExportFilePathString();
                TimeOutSeconds = 30;
                // ViewType 1 means online requests only, so a new profile shows just the New and
                // Update buttons besides the settings button.
                ViewType = 1;
            }

            /// <summary>
            /// 既定フォルダの初期値（マイドキュメント\Ixvilix\ActClient）
            /// </summary>
            public string GetDefaultExportFilePathString()
            {
                // Returns a fresh path on each call. It is the value the constructor assigns, so
                // it can also restore the default folder.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "Ixvilix", "ActClient");
            }

            /// <summary>
            /// サーバ通信用のバインディング（プロキシは引数の値に従う）
            /// </summary>
            /// <param name="proxyType">0 または null:Windowsの設定に従う 1:プロキシを使用しない 2:手動設定</param>
            /// <param name="serverName">プロキシサーバ名（2 のとき）</param>
            /// <param name="portNo">プロキシのポート番号（2 のとき）</param>
            public BasicHttpBinding GetBinding(int? proxyType, string serverName, int? portNo)
            {
                BasicHttpBinding binding = new BasicHttpBinding();
                // TimeSpan(0, 0, s) normalizes seconds above 59; for example, 90 becomes 1 minute
                // 30. All three timeouts use the same value.
                binding.OpenTimeout = new TimeSpan(0, 0, TimeOutSeconds);
                binding.SendTimeout = new TimeSpan(0, 0, TimeOutSeconds);
                binding.ReceiveTimeout = new TimeSpan(0, 0, TimeOutSeconds);

                // A proxyType of 0 or null matches neither branch and keeps the binding's default,
                // which uses the system proxy.
                if (proxyType == 1)
                {
                    binding.UseDefaultWebProxy = false;
                }
                else if (proxyType == 2)
                {
                    // UseDefaultWebProxy must be false, or WCF does not use the ProxyAddress set
                    // below.
                    binding.UseDefaultWebProxy = false;
                    binding.ProxyAddress = new Uri("http://" + serverName + ":" + portNo);
                }
                return binding;
            }

            /// <summary>
            /// サーバのエンドポイント
            /// </summary>
            public EndpointAddress GetEndPointAddress()
            {
                // The address is built from SiteUriString on each call, so a URI changed in the
                // profile applies to the next connection. A malformed string throws here.
                return new EndpointAddress(SiteUriString);
            }
        }

        /// <summary>
        /// 申請者の既定値
        /// </summary>
        public class UserSettings
        {
            public string CampanyName { get; set; }
            public string PlantName { get; set; }
            public string Person { get; set; }
            public string Tel { get; set; }
            public string Mail { get; set; }
            public string Address { get; set; }
        }

        /// <summary>
        /// プロキシ設定
        /// </summary>
        public class ProxySettings
        {
            /// <summary>
            /// 0:Windowsの設定に従う（既定値） 1:プロキシを使用しない 2:プロキシを手動設定する
            /// </summary>
            public int? ProxyType { get; set; }
            /// <summary>
            /// GetBinding uses these values only when it is given proxy type 2.
            /// </summary>
            public string ServerName { get; set; }
            public int? PortNo { get; set; }
            /// <summary>
            /// 1 のとき Expect: 100-continue を送信しない
            /// </summary>
            public int? No100Continue { get; set; }

            /// <summary>
            /// ServerName and PortNo stay null, which is harmless because the default proxy type
            /// never reads them.
            /// </summary>
            public ProxySettings()
            {
                ProxyType = 0;
                No100Continue = 0;
            }
        }

        #endregion
    }
}
