/*
 * Looks up an update for one module and version in a CSV version list, downloads the matching
 * installer archive, extracts it and launches the program inside. The usual order is
 * InitInfomation, which reads the list from a local file when one exists or else from the server
 * and fills the deploy fields, then StartDownload, which builds the download and extract paths
 * from those fields, then StartExecuteFile once the download has finished. All methods share the
 * single _webClient field: a method creates it, and a finally block, StopDownload or the
 * completion handler disposes and clears it. IsInternetAccess stands apart from this order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.IO;
using System.Windows.Forms;
using Ixvilix.Construction.Systems.IO;
using Ixvilix.Construction.Systems.Utility;
using System.ComponentModel;
using System.Threading;

namespace Ixvilix.Construction.Systems.Updater {
    /// <summary>
    /// アップデータのハンドラクラス
    /// </summary>
    public class SelriniaUpdater {
        /// <summary>
        /// WebClientのインスタンス
        /// </summary>
        private WebClient _webClient;

        /// <summary>
        /// バージョンデータ
        /// </summary>
        private List<List<string>> _versionCsv;

        /// <summary>
        /// 更新するプログラムのモジュール名
        /// </summary>
        private string _sourceName;

        /// <summary>
        /// 更新するプログラムのバージョン
        /// </summary>
        private Version _sourceVersion;

        /// <summary>
        /// 対象とするバージョン（下限）
        /// </summary>
        private Version _targetVersionMin;

        /// <summary>
        /// 対象とするバージョン（上限）
        /// </summary>
        private Version _targetVersionMax;

        /// <summary>
        /// インストール用バージョン
        /// </summary>
        private Version _deployVersion;

        /// <summary>
        /// インストールファイル名
        /// </summary>
        private string _exeName;

        /// <summary>
        /// インストール用ファイルのURI
        /// </summary>
        private Uri _deployDataUri;

        /// <summary>
        /// サポートサイトのURI
        /// </summary>
        private Uri _supportPageUri;

        /// <summary>
        /// バージョンデータの文字列
        /// </summary>
        private string _originalString;

        /// <summary>
        /// 展開先のディレクトリパス
        /// </summary>
        private string _extractPath;

        /// <summary>
        /// ダウンロードファイル名（起動ファイル名）
        /// </summary>
        private string _downloadFileName;

        /// <summary>
        /// A null value makes IsInternetAccess return false without a request, and makes
        /// InitInfomation return false when no local file exists, because IsSecureUri then throws
        /// inside its try block.
        /// </summary>
        public Uri CheckServerUri {
            get {
                return _checkServerUri;
            }
            set {
                _checkServerUri = value;
            }
        }
        /// <summary>
        /// When a file exists at this path, InitInfomation reads it in place of the server, so the
        /// HTTPS check on the server URI is not applied.
        /// </summary>
        public string CheckLocalFile {
            get {
                return _checkLocalFile;
            }
            set {
                _checkLocalFile = value;
            }
        }
        
        public string SourceName {
            get {
                return _sourceName;
            }
            set {
                _sourceName = value;
            }
        }
        
        public Version SourceVersion {
            get {
                return _sourceVersion;
            }
            set {
                _sourceVersion = value;
            }
        }
        
        public Version TargetVersionMin {
            get {
                return _targetVersionMin;
            }
            set {
                _targetVersionMin = value;
            }
        }
        
        public Version TargetVersionMax {
            get {
                return _targetVersionMax;
            }
            set {
                _targetVersionMax = value;
            }
        }
        
        public Version DeployVersion {
            get {
                return _deployVersion;
            }
            set {
                _deployVersion = value;
            }
        }
        
        public string ExeName {
            get {
                return _exeName;
            }
            set {
                _exeName = value;
            }
        }
        
        public Uri DeployDataUri {
            get {
                return _deployDataUri;
            }
            set {
                _deployDataUri = value;
            }
        }
        
        public Uri SupportPageUri {
            get {
                return _supportPageUri;
            }
            set {
                _supportPageUri = value;
            }
        }
        
        /// <summary>
        /// InitInfomation sets this to the matched row written back as a one-row CSV string, or to
        /// null when no row matches.
        /// </summary>
        public string OriginalString {
            get {
                return _originalString;
            }
            set {
                _originalString = value;
            }
        }

        /// <summary>
        /// バージョンデータを取りに行くWebサーバのURI
        /// </summary>
        private Uri _checkServerUri = new Uri("https://updates.example/version/newversion.txt");

        /// <summary>
        /// バージョンデータを取りに行くローカルファイル
        /// </summary>
        private string _checkLocalFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Ixvilix\Updater\newversion.txt");

        /// <summary>
        /// インストーラの配置場所のルートディレクトリ
        /// </summary>
        private string _downloadPathRoot = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Ixvilix\Updater");

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sourceName">更新するプログラムのモジュール名</param>
        /// <param name="sourceVersion">更新するプログラムのバージョン</param>
        public SelriniaUpdater(string sourceName, Version sourceVersion) {
            // InitInfomation matches these two values against columns 0 to 2 of each version row.
            _sourceName = sourceName;
            _sourceVersion = sourceVersion;
        }

        /// <summary>
        /// インターネットにアクセスできるかチェックします。
        /// </summary>
        /// <returns>結果（true：可 / false：不可）</returns>
        public bool IsInternetAccess() {
            // The result stays false when no check URI is set.
            bool result = false;

            if (_checkServerUri != null) {
                string checkData = "";
                try {
                    _webClient = new WebClient();
                    // Any exception, such as a network or HTTP error, is swallowed and leaves
                    // checkData empty, so the method returns false.
                    checkData = _webClient.DownloadString(_checkServerUri);
                } catch {
                } finally {
                    if (_webClient != null) {
                        _webClient.Dispose();
                    }
                    _webClient = null;
                }

                // A server that answers with an empty body also counts as no access.
                if (!string.IsNullOrEmpty(checkData)) {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// バージョンデータの初期表示を行います。
        /// </summary>
        /// <returns>データ取得の成否（true：正常 / false：異常）</returns>
        public bool InitInfomation() {
            try {

                // ローカルファイルまたはサーバから情報を取得
                string targetData = "";
                // The local file takes precedence over the server.
                if (Utility.SelriniaFile.Exists(_checkLocalFile)) {
                    FileStream fileStream = new FileStream(_checkLocalFile, FileMode.Open, FileAccess.Read);
                    StreamReader streamReader = new StreamReader(fileStream);
                    targetData = streamReader.ReadToEnd();
                    streamReader.Close();
                    fileStream.Close();
                    streamReader.Dispose();
                    fileStream.Dispose();
                } else {
                    // Only HTTPS or file URIs are fetched; otherwise the method returns false
                    // before any request, and the finally block still runs.
                    if (!IsSecureUri(_checkServerUri)) {
                        return false;
                    }
                    _webClient = new WebClient();
                    targetData = _webClient.DownloadString(_checkServerUri);
                }

                // CSVデータ化、対象の取得
                _versionCsv = IO.SelriniaCsv.ToCsvList(targetData);

            } catch {
                return false;
            } finally {
                if (_webClient != null) {
                    _webClient.Dispose();
                }
                _webClient = null;
            }

            // A row needs at least six columns: name, lowest and highest source version, deploy
            // version, exe name and deploy URI, with an optional support page URI in column 6. A
            // row matches when its name equals _sourceName and the source version lies within the
            // inclusive range, and the highest deploy version wins. For source 1.2, rows with
            // ranges 1.0–1.5 deploying 2.0 and 1.0–2.0 deploying 2.1 both match, and 2.1 is
            // chosen. A malformed version column throws here, outside the try block, so the
            // exception reaches the caller.
            List<string> findData = (
                from row in _versionCsv
                where row.Count >= 6 && row[0] == _sourceName && _sourceVersion >= new Version(row[1]) && _sourceVersion <= new Version(row[2])
                orderby new Version(row[3]) descending
                select row).FirstOrDefault();

            if (findData != null) {
                _targetVersionMin = new Version(findData[1]);
                _targetVersionMax = new Version(findData[2]);
                _deployVersion = new Version(findData[3]);
                _exeName = findData[4];
                // The field is cleared first so that an empty column 5 leaves null and not a value
                // from an earlier call.
                _deployDataUri = null;
                if (!string.IsNullOrEmpty(findData[5])) {
                    _deployDataUri = new Uri(findData[5]);
                }
                _supportPageUri = null;
                // The count check keeps six-column rows from an index that is out of range.
                if (findData.Count > 6 && !string.IsNullOrEmpty(findData[6])) {
                    _supportPageUri = new Uri(findData[6]);
                }

                // Only the matched row is kept for OriginalString.
                List<List<string>> exportData = new List<List<string>>();
                exportData.Add(findData);
                _originalString = IO.SelriniaCsv.ToCsvString(exportData);
            } else {
                // No match still returns true; callers can tell that no update exists because
                // DeployVersion is null.
                _targetVersionMin = null;
                _targetVersionMax = null;
                _deployVersion = null;
                _exeName = null;
                _deployDataUri = null;
                _supportPageUri = null;
                _originalString = null;
            }

            return true;
        }

        /// <summary>
        /// ダウンロードを開始します。
        /// </summary>
        /// <param name="progressHandler">進行率変更イベント</param>
        /// <param name="completeHandler">ファイルダウンロード完了イベント</param>
        public void StartDownload(DownloadProgressChangedEventHandler progressHandler, AsyncCompletedEventHandler completeHandler) {
            // This needs InitInfomation to have set _deployDataUri; a null value throws from
            // IsSecureUri here.
            if (!IsSecureUri(_deployDataUri)) {
                throw new WebException("インストール用ファイルのURIが HTTPS ではありません。");
            }

            // ダウンロードファイルパスを算出
            string[] uriSplits = _deployDataUri.ToString().Split('/');
            // The file name is the text after the last '/', so a URI ending in /pkg/setup.zip
            // gives setup.zip.
            string fileName = uriSplits[uriSplits.Length - 1];
            // The path is laid out as root\sourceName\formatted deploy version\fileName, so each
            // module and version gets its own folder.
            _downloadFileName = Path.Combine(Path.Combine(Path.Combine(_downloadPathRoot, _sourceName), SelriniaString.Format("{0:0}.{1:0}.{2:0000}.{3:0000}", _deployVersion.Major, _deployVersion.Minor, _deployVersion.Build, _deployVersion.Revision)), fileName);

            // 事前削除
            if (SelriniaFile.Exists(_downloadFileName)) {
                // A leftover file from an earlier download is removed so that the download starts
                // fresh. The folder is created only when no file existed, because an existing file
                // means the folder already exists.
                File.Delete(_downloadFileName);
            } else if (!Directory.Exists(Path.GetDirectoryName(_downloadFileName))) {
                SelriniaFolder.CreateFolder(Path.GetDirectoryName(_downloadFileName));
            }

            // 展開するカレントディレクトリを作成
            _extractPath = Path.Combine(Path.GetDirectoryName(_downloadFileName), "Extract");
            // Deleting and then recreating the extract folder gives StartExecuteFile an empty
            // target with no stale files.
            if (Directory.Exists(_extractPath)) {
                SelriniaFolder.DeleteFolder(_extractPath);
            }

            if (!Directory.Exists(_extractPath)) {
                SelriniaFolder.CreateFolder(_extractPath);
            }

            // Webクライアントからダウンロード開始
            _webClient = new WebClient();
            if (progressHandler != null) {
                _webClient.DownloadProgressChanged += progressHandler;
            }
            if (completeHandler != null) {
                _webClient.DownloadFileCompleted += completeHandler;
            }
            // This handler is added after the caller's handler, so the caller's completion handler
            // runs first while _webClient is still set, because event handlers run in the order
            // they were added.
            _webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_CompleteFileDownload);
            // The call returns at once; completion handlers are raised later, including after a
            // cancel or an error.
            _webClient.DownloadFileAsync(_deployDataUri, _downloadFileName);
        }

        /// <summary>
        /// ダウンロードを途中で中止します。
        /// </summary>
        public void StopDownload() {
            if (_webClient != null) {
                // Clearing the field after disposing means that webClient_CompleteFileDownload, if
                // it runs afterwards, finds null and does nothing.
                _webClient.CancelAsync();
                _webClient.Dispose();
                _webClient = null;
            }

            // アップデータのゴミ削除
            if (SelriniaFile.Exists(_downloadFileName)) {
                try {
                    // The pause gives the cancelled download time to release the partial file. A
                    // failed delete is ignored, and the pre-delete step in the next StartDownload
                    // removes the file.
                    Thread.Sleep(1500);
                    File.Delete(_downloadFileName);
                } catch { }
            }
        }

        /// <summary>
        /// 解凍したファイルからインストールプログラムを起動します。
        /// </summary>
        public void StartExecuteFile() {

            // カレントディレクトリに解凍
            SelriniaZip.Extract(_downloadFileName, _extractPath);

            // 主プログラムファイル
            string exePath = Path.Combine(_extractPath, _exeName);

            // 起動
            SelriniaDiagnostics.StartProcess(exePath, null, false);
        }

        /// <summary>
        /// 途中で改ざんされないURI（HTTPS、ローカルまたは共有フォルダのファイル）かどうかを返します。
        /// </summary>
        /// <param name="uri">ダウンロード元のURI</param>
        /// <returns>結果（true：可 / false：不可）</returns>
        private static bool IsSecureUri(Uri uri) {
            // File URIs, local or shared folder, and HTTPS URIs are accepted; a null argument
            // throws NullReferenceException.
            return uri.IsFile || uri.Scheme == Uri.UriSchemeHttps;
        }

        private void webClient_CompleteFileDownload(object sender, AsyncCompletedEventArgs e) {
            // The null check covers the case where StopDownload has already disposed and cleared
            // the client.
            if (_webClient != null) {
                _webClient.Dispose();
                _webClient = null;
            }
        }
    }
}
