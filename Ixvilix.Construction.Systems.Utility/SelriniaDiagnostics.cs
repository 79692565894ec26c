using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using System.ServiceProcess;
using System.Threading;
using System.Net;
using System.Security.Principal;
using System.Security.AccessControl;
using System.DirectoryServices;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data;
using System.Data.Linq;

namespace Ixvilix.Construction.Systems.Utility
{
    /// <summary>
    /// システム診断ヘルパー
    /// </summary>
    public static class SelriniaDiagnostics
    {
        /// <summary>
        /// アプリケーション動作環境のチェック
        /// </summary>
        /// <returns></returns>
        public static bool CheckAppEnvironmentOK()
        {
            // Both flags start false, so a check that throws or is skipped counts as failed.
            bool isCheckLog = false;
            bool isCheckPath = false;

            string productName = SelriniaAssemblyInfo.EntryAssembly.ProductName;

            #region ===== イベントログのチェック =====
            try
            {
                // If SourceExists throws, the catch below treats the source as missing.
                isCheckLog = EventLog.SourceExists(productName);
            }
            catch
            {
                isCheckLog = false;
            }

            #endregion

            #region ===== アプリケーションディレクトリの存在と権限チェック =====
            // This is the same Ixvilix folder under the common application data folder that
            // InitAppEnvironment prepares, and under which SelriniaFolder.GetTempFolderPath
            // creates its Temp folders.
            string folderPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                , @"Ixvilix");
            try
            {
                // A missing folder leaves isCheckPath false without reading any permissions.
                if (Directory.Exists(folderPath))
                {
                    // This passes only if the current user is in the Users group and a rule on the
                    // folder grants that group every FullControl bit.
                    isCheckPath = CheckObjectPermissionOnUsers(folderPath, PermissionItem.FullControl);
                }
            }
            catch
            {
                isCheckPath = false;
            }
            #endregion

            return (isCheckLog && isCheckPath); // LOGとPATHのチェックが両方成功の場合、trueを返す
        }

        /// <summary>
        /// システム利用のための初期化処理
        /// </summary>
        public static void InitAppEnvironment()
        {

            #region ===== イベントログの準備 =====
            bool isCheckLog = false;
            string productName = SelriniaAssemblyInfo.EntryAssembly.ProductName;

            try
            {
                isCheckLog = EventLog.SourceExists(productName);
            }
            catch
            {
                isCheckLog = false;
            }

            // The event source is registered under the Application log only when it was not found
            // or the lookup threw.
            if (!isCheckLog)
            {
                EventLog.CreateEventSource(productName, "Application");
            }
            #endregion

            #region ===== アプリケーション利用するディレクトリの準備 =====
            bool isCheckPath = false;
            string folderPath = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
                , @"Ixvilix");
            try
            {
                if (Directory.Exists(folderPath))
                {
                    isCheckPath = CheckObjectPermissionOnUsers(folderPath, PermissionItem.FullControl);
                }
            }
            catch
            {
                isCheckPath = false;
            }

            // This is the same test as in CheckAppEnvironmentOK. When it fails, the folder is
            // created if missing, and a FullControl rule for BUILTIN\Users is added that
            // subfolders and files inherit (isDelegate true).
            if (!isCheckPath)
            {
                // CreateFolder does nothing for an existing folder, so this branch also covers a
                // folder that exists but lacks the permission.
                SelriniaFolder.CreateFolder(folderPath);

                // The rule is added to the existing ACL rather than replacing it.
                ChangeObjectPermission(folderPath,
                    @"BUILTIN\Users",
                    PermissionItem.FullControl,
                    true);
            }
            #endregion
        }

        /// <summary>
        /// システムファイルのバージョン情報を取得します
        /// </summary>
        /// <param name="programPath">プログラムファイルのフルパス</param>
        /// <returns>プログラムファイルからの取得したバージョン【System.Version】</returns>
        public static Version GetFileVersion(string programPath)
        {
            // Null is returned for an empty path, a missing file, or a file without a file version
            // string, so callers must check for null.
            if (string.IsNullOrEmpty(programPath))
            {
                return null;
            }

            if (!System.IO.File.Exists(programPath))
            {
                return null;
            }

            System.Diagnostics.FileVersionInfo myVersionInfo = FileVersionInfo.GetVersionInfo(programPath);
            string version = myVersionInfo.FileVersion;

            if (string.IsNullOrEmpty(version))
            {
                return null;
            }

            int major = myVersionInfo.FileMajorPart;
            int minor = myVersionInfo.FileMinorPart;
            int build = myVersionInfo.FileBuildPart;
            int revision = myVersionInfo.FilePrivatePart;

            return new Version(major, minor, build, revision);

        }

        /// <summary>
        /// 現在実行しているプログラム（EXE）管理者のプロセスで再起動をする
        /// </summary>
        public static bool RestratRunAs()
        {
            // A new instance of the running executable is started through the shell with the runas
            // verb, which asks Windows for elevation. The new instance receives the single
            // argument runas.
            bool result = true;
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.UseShellExecute = true;
            startInfo.WorkingDirectory = Environment.CurrentDirectory;
            startInfo.FileName = Application.ExecutablePath;
            startInfo.Verb = "runas";
            startInfo.Arguments = "runas";

            // This returns true as soon as the start request succeeds; it neither waits for the
            // new process nor ends the current one. A refused elevation prompt or any other start
            // failure throws here and gives false.
            try
            {
                Process.Start(startInfo);
            }
            catch
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// プロセスを開始します
        /// </summary>
        /// <param name="programPath">プログラムパス</param>
        /// <param name="args">パラメータコレクション</param>
        /// <param name="isRunAs">管理者として実行の場合、true</param>
        /// <returns>プロセスの結果</returns>
        public static Process StartProcess(string programPath, string[] args, bool isRunAs)
        {
            // programPath is used as given; isRunAs only adds the runas verb.
            ProcessStartInfo processStart = new ProcessStartInfo(programPath);
            if (isRunAs)
            {
                processStart.Verb = "runas";
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder("");
            // A null args array starts the program with no arguments.
            if (args != null)
            {
                foreach (string Arg in args)
                {
                    // A null or empty argument becomes a literal pair of quotes, so it still
                    // counts as one argument.
                    if (string.IsNullOrEmpty(Arg))
                    {
                        sb.Append(@" """"");
                    }
                    else
                    {
                        // Each argument is wrapped in quotes with embedded quotes escaped by a
                        // backslash and the backslashes before a quote or the closing quote doubled;
                        // e.g. ab"c becomes "ab\"c" and C:\dir\ becomes "C:\dir\\".
                        sb.Append(" \"" + Regex.Replace(Regex.Replace(Arg, @"(\\*)""", @"$1$1\"""), @"(\\+)\z", "$1$1") + "\"");
                    }
                }
            }

            string arguments = sb.ToString();
            // Arguments stays unset when args was null or empty.
            if (!string.IsNullOrEmpty(arguments))
            {
                processStart.Arguments = arguments;
            }

            Process Result = null;
            // Any start failure is swallowed and null is returned. Process.Start can also return
            // null when no new process was started, so callers must check.
            try
            {
                Result = Process.Start(processStart);
            }
            catch { }

            return Result;

        }

        /// <summary>
        /// プログラムのインストール環境を取得する
        /// </summary>
        /// <param name="programName"></param>
        /// <returns></returns>
        public static List<String> SearchProgramPath(string programName)
        {
            // The method walks HKLM Installer\UserData\<subkey>\Components\<component> and
            // collects every value whose text contains programName.
            List<String> returnList = new List<string>();
            string objKeyFolder = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData";
            // The key is opened read-only; a missing key gives an empty list.
            RegistryKey regKeyFolder = Registry.LocalMachine.OpenSubKey(objKeyFolder, false);

            if (regKeyFolder == null)
            {
                // @"SOFTWARE\Microsoft\Windows\CurrentVersion\Installer\UserData"
                // 無い場合、
                return returnList;
            }

            foreach (string userdata in regKeyFolder.GetSubKeyNames())
            {
                string objKeyUserData = string.Format(@"{0}\{1}\Components", objKeyFolder, userdata);
                RegistryKey regKeyUserData = Registry.LocalMachine.OpenSubKey(objKeyUserData, false);

                foreach (string comp in regKeyUserData.GetSubKeyNames())
                {

                    string objKeyComp = string.Format(@"{0}\{1}", objKeyUserData, comp);
                    RegistryKey regKeyComp = Registry.LocalMachine.OpenSubKey(objKeyComp);

                    foreach (string subval in regKeyComp.GetValueNames())
                    {
                        // Each value is converted with ToString and lowercased before the search,
                        // while programName is used as given, so pass it in lowercase. The value
                        // is added in its original case, once for each component that records it.
                        string sCheckVal = regKeyComp.GetValue(subval).ToString();

                        if (sCheckVal.ToLower().Contains(programName))
                        {
                            returnList.Add(sCheckVal);
                        }
                    }
                }
            }

            return returnList;
        }

        // ===== プロセス管理関連 =====

        #region プロセス管理関連メソッド
        /// <summary>
        /// プロセスが存在するかチェック
        /// </summary>
        /// <param name="processName">プロセス名</param>
        /// <returns>存在する場合、trueを返す</returns>
        public static bool IsProcessAlive(string processName)
        {
            // The name is matched without its extension, e.g. notepad for notepad.exe. The result
            // is true when at least one such process exists.
            Process[] p = Process.GetProcessesByName(processName);
            if (p.Length > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// プロセスが存在するかチェック
        /// </summary>
        /// <param name="process">プロセス</param>
        /// <returns>存在する場合、trueを返す</returns>
        public static bool IsProcessAlive(Process process)
        {
            // Checks by name, so another process with the same name counts as alive even after
            // this one has exited; an exited process whose name can no longer be read gives false.
            try
            {
                return IsProcessAlive(process.ProcessName);
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>
        /// 自身プロセスが重複(自身プロセスがほかにもある)のチェック
        /// </summary>
        /// <returns>重複した場合、trueを返す</returns>
        public static bool IsProcessDuplicate()
        {
            Process myProcess = Process.GetCurrentProcess();

            // The result includes the current process, so more than one entry means another
            // process with the same name is running.
            Process[] p = Process.GetProcessesByName(myProcess.ProcessName);
            if (p.Length > 1)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// プロセスを閉じる
        /// </summary>
        /// <param name="processName">プロセス名</param>
        public static void CloseProcess(string processName)
        {
            Process[] p = Process.GetProcessesByName(processName);
            foreach (Process proc in p)
            {
                // This only asks each process to close its main window and does not wait; a
                // process without a main window keeps running.
                proc.CloseMainWindow();
            }
        }

        /// <summary>
        /// プロセスを強制終了する
        /// </summary>
        /// <param name="processName">プロセス名</param>
        public static void KillProcess(string processName)
        {
            Process[] p = Process.GetProcessesByName(processName);
            foreach (Process proc in p)
            {
                // Each matching process ends at once without a chance to save state. An exception
                // from one process stops the loop for the rest.
                proc.Kill();
            }
        }



        #endregion

        // ===== サービスの起動状態チェック関連 =====

        #region サービスの起動状態チェック関連メソッド
        public enum ServiceStatus
        {
            /// <summary>
            /// These values map one-to-one onto ServiceControllerStatus in CheckServiceStatus, and
            /// onto Start, Stop and Pause in ChangeServiceStatus.
            /// </summary>
            Running = 0,
            Stoped = 1,
            Paused = 2
        }

        /// <summary>
        /// サービスの状態をチェックする
        /// </summary>
        /// <param name="serviceName">サービス名</param>
        /// <param name="checkStatus">状態</param>
        /// <param name="timeOut">タイムアウト</param>
        /// <returns>指定した状態になった場合、true を返す</returns>
        public static bool CheckServiceStatus(string serviceName, ServiceStatus checkStatus, int timeOut)
        {
            bool isReached = false;
            ServiceControllerStatus statusTarget = ServiceControllerStatus.Running;
            // Any value outside the three members throws ArgumentException before the service is
            // touched.
            switch (checkStatus)
            {
                case ServiceStatus.Running:
                    statusTarget = ServiceControllerStatus.Running;
                    break;
                case ServiceStatus.Stoped:
                    statusTarget = ServiceControllerStatus.Stopped;
                    break;
                case ServiceStatus.Paused:
                    statusTarget = ServiceControllerStatus.Paused;
                    break;
                default:
                    throw new ArgumentException("ServiceStatusにサポートされていない値が設定されました。");
            }

            ServiceController serviceController = new ServiceController(serviceName);
            // The status is polled once per second, at most timeOut times, so timeOut acts as a
            // limit in seconds; zero or a negative value gives false without reading the status.
            // With timeOut 3, the status is read at about 0, 1 and 2 seconds, and a miss on the
            // last read still sleeps one more second before returning false.
            for (int count = 0; count < timeOut; count++)
            {
                if (serviceController.Status == statusTarget)
                {
                    isReached = true;
                    break;
                }
                Thread.Sleep(1000);
                // Refresh is needed because the controller caches Status between reads.
                serviceController.Refresh();
            }
            serviceController.Dispose();

            return isReached;
        }

        /// <summary>
        /// 対象サービスのステーを変更する
        /// </summary>
        /// <param name="serviceName">サービス名</param>
        /// <param name="targetStatus">状態</param>
        /// <param name="timeOut">タイムアウト</param>
        /// <returns>指定した状態になった場合、true を返す</returns>
        public static bool ChangeServiceStatus(string serviceName, ServiceStatus targetStatus, int timeOut)
        {
            ServiceController serviceController = new ServiceController(serviceName);

            // A single poll skips the command when the service is already in the target state.
            // Otherwise that poll costs about one second before the command is sent.
            if (CheckServiceStatus(serviceName, targetStatus, 1))
            {
                return true;
            }

            switch (targetStatus)
            {
                case ServiceStatus.Running:
                    // Start, Stop and Pause only send the request, and they throw when the service
                    // cannot accept it in its current state. The final call then waits up to
                    // timeOut seconds for the new state.
                    serviceController.Start();
                    break;
                case ServiceStatus.Stoped:
                    serviceController.Stop();
                    break;
                case ServiceStatus.Paused:
                    serviceController.Pause();
                    break;
            }

            return CheckServiceStatus(serviceName, targetStatus, timeOut);
        }

        #endregion

        // ===== ユーザ/ ドメイン / グループの管理関連メソッド =====

        #region ユーザ管理関連メソッド
        /// <summary>
        /// 自分のドメイン情報の取得
        /// </summary>
        /// <returns>ドメインのFQDN文字列</returns>
        public static string GetMyDomainFullName()
        {
            // The host's DNS name loses its first label: pc1.corp.local gives corp.local. A
            // single-label name gives an empty string.
            string[] workHostName = Dns.GetHostEntry(Dns.GetHostName()).HostName.Split('.');
            string workFQDN = "";
            if (workHostName != null && workHostName.Length > 1)
            {
                for (int index = 1; index < workHostName.Length; index++)
                {
                    workFQDN += workHostName[index];
                    if (index < workHostName.Length - 1)
                    {
                        workFQDN += ".";
                    }
                }
            }
            return workFQDN;
        }

        public static class SelriniaUserType
        {
            /// <summary>
            /// These strings fill the first column of each GetUserList row and mark whether the
            /// entry is local or from the domain, and whether it is a user or a group.
            /// </summary>
            public static readonly string LocalUser = "LocalUser";
            public static readonly string LocalGroup = "LocalGroup";
            public static readonly string DomainUser = "DomainUser";
            public static readonly string DomainGroup = "DomainGroup";
        }

        /// <summary>
        /// NTFSのアクセス権限
        /// </summary>
        public enum PermissionItem
        {
            /// <summary>
            /// CheckObjectPermissionOnUsers and ChangeObjectPermission map these to FullControl,
            /// Modify, Write and ReadAndExecute; any other value maps to TakeOwnership.
            /// </summary>
            FullControl = 0,
            Change = 1,
            Write = 2,
            Read = 3
        }

        /// <summary>
        /// FQDN形式の "ユーザ@ドメイン名" 変換処理
        /// </summary>
        /// <param name="fqdn">FQDN形式 "ユーザ@ドメイン名"</param>
        /// <param name="useHostName">ドメイン名がない場合、デフォルトのホスト名を使うかどうか</param>
        /// <returns>ドメイン名\ユーザの形式文字列/// </returns>
        public static string FqdnToUsername(string fqdn, bool useHostName)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(fqdn))
            {
                return fqdn;
            }

            string[] workFQDN = fqdn.Split('@');

            if (workFQDN.Length <= 1)
            {
                if (useHostName && !fqdn.Contains(@"\"))
                {
                    fqdn = System.Environment.MachineName + @"\" + fqdn;
                }
                return fqdn;
            }

            string domain = workFQDN[1].Split('.')[0];
            string username = workFQDN[0];

            return domain + @"\" + username;
        }

        /// <summary>
        /// カレントユーザが管理者権限を持っているかどうかのチェック
        /// </summary>
        /// <returns>管理者の場合、【true】を返す</returns>
        public static bool IsAdministrators()
        {
            WindowsIdentity myIdentity = WindowsIdentity.GetCurrent();
            WindowsPrincipal ownPrincipal = new WindowsPrincipal(myIdentity);

            // Membership is checked by group name in the current token. Under UAC, a non-elevated
            // process of an administrator usually does not pass.
            return ownPrincipal.IsInRole(@"BUILTIN\Administrators");

        }

        /// <summary>
        /// ユーザグループに、NTFSの権限チェック
        /// </summary>
        /// <param name="targetObject">対象ファイルまたフォルダパス</param>
        /// <param name="permission">チェック権限</param>
        /// <returns>対象ファイルまたフォルダにユーザが指定したNTFS権限を持っている場合、trueを返す</returns>
        public static bool CheckObjectPermissionOnUsers(string targetObject, PermissionItem permission)
        {
            bool result = false;
            // targetObject is trimmed here, so a null path throws.
            string checkPath = targetObject.Trim();
            WindowsIdentity userWin = WindowsIdentity.GetCurrent();

            //現在認証済みのユーザーが属するグループのセキュリティ識別子。
            IdentityReference irUsers = userWin.Groups.Where(row => row.Value == "S-1-5-32-545").FirstOrDefault();

            // S-1-5-32-545 is the well-known SID of BUILTIN\Users. A current user outside that
            // group gets false without the ACL being read.
            if (irUsers == null)
            {
                return false;
            }

            // The mapping matches ChangeObjectPermission, so a right granted there is found here.
            FileSystemRights fileRight = FileSystemRights.ReadData;
            switch (permission)
            {
                case PermissionItem.FullControl:
                    fileRight = FileSystemRights.FullControl;
                    break;
                case PermissionItem.Change:
                    fileRight = FileSystemRights.Modify;
                    break;
                case PermissionItem.Write:
                    fileRight = FileSystemRights.Write;
                    break;
                case PermissionItem.Read:
                    fileRight = FileSystemRights.ReadAndExecute;
                    break;
                default:
                    fileRight = FileSystemRights.TakeOwnership;
                    break;
            }

            AuthorizationRuleCollection fileAccessRules = null;


            // A path that is neither an existing file nor an existing directory leaves the rules
            // null and the result false.
            if (File.Exists(checkPath))
            {
                FileInfo info = new FileInfo(checkPath);
                FileSecurity fileSecuity = info.GetAccessControl();
                // Both explicit and inherited rules are read as account names, then translated to
                // SIDs below for comparison.
                fileAccessRules = fileSecuity.GetAccessRules(true, true, typeof(System.Security.Principal.NTAccount));
            }
            else if (Directory.Exists(checkPath))
            {
                DirectoryInfo info = new DirectoryInfo(checkPath);
                DirectorySecurity fileSecuity = info.GetAccessControl();
                fileAccessRules = fileSecuity.GetAccessRules(true, true, typeof(System.Security.Principal.NTAccount));
            }

            if (fileAccessRules != null)
            {
                IdentityReference checkSid;
                foreach (FileSystemAccessRule rule in fileAccessRules)
                {
                    // NTAccountオブジェクトの場合はSecurityIdentifierに変換する
                    checkSid = rule.IdentityReference.Translate(typeof(System.Security.Principal.SecurityIdentifier));

                    // The rule must carry every bit of the requested right. A Modify rule passes a
                    // Write check but not a FullControl check.
                    if (checkSid.Value == irUsers.Value
                        && rule != null
                        && (rule.FileSystemRights & fileRight) == fileRight)
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// ユーザグループに、NTFSの権限を付ける
        /// </summary>
        /// <param name="targetObject">対象フォルダフルパス</param>
        /// <param name="userNamePrincipal">ユーザ名(DOMAIN\User)または識別名(S-1-5-6-800-9802-98047-9875)の形式文字列</param>
        /// <param name="permission">アクセス権限</param>
        /// <param name="isDelegate">継承する場合、true</param>
        public static void ChangeObjectPermission(string targetObject
            , string userNamePrincipal
            , PermissionItem permission
            , bool isDelegate)
        {

            string user = FqdnToUsername(userNamePrincipal, false);
            string checkPath = targetObject.Trim();
            FileSystemRights fileRight = FileSystemRights.Modify;
            AccessControlType type = AccessControlType.Allow;
            // Inheritance flags apply only to the directory branch; file rules are created without
            // them.
            InheritanceFlags flag = (isDelegate ? InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit : InheritanceFlags.None);

            switch (permission)
            {
                case PermissionItem.FullControl:
                    fileRight = FileSystemRights.FullControl;
                    break;
                case PermissionItem.Change:
                    fileRight = FileSystemRights.Modify;
                    break;
                case PermissionItem.Write:
                    fileRight = FileSystemRights.Write;
                    break;
                case PermissionItem.Read:
                    fileRight = FileSystemRights.ReadAndExecute;
                    break;
                default:
                    fileRight = FileSystemRights.TakeOwnership;
                    break;
            }

            // A path that is neither an existing file nor an existing directory changes nothing
            // and raises no error.
            if (File.Exists(checkPath))
            {
                FileInfo info = new FileInfo(checkPath);
                FileSecurity fileSecuity = info.GetAccessControl();

                FileSystemAccessRule rule = new FileSystemAccessRule(
                    user
                    , fileRight
                    , type);

                // AddAccessRule merges with existing rules for the same account and type, and
                // SetAccessControl writes the changed ACL back.
                fileSecuity.AddAccessRule(rule);
                info.SetAccessControl(fileSecuity);
            }
            else if (Directory.Exists(checkPath))
            {
                DirectoryInfo info = new DirectoryInfo(checkPath);
                DirectorySecurity fileSecuity = info.GetAccessControl();

                // PropagationFlags.None applies the rule to the folder itself and, with
                // isDelegate, to all of its subfolders and files.
                FileSystemAccessRule rule = new FileSystemAccessRule(
                    user.Trim()
                    , fileRight
                    , flag
                    , PropagationFlags.None
                    , type);

                fileSecuity.AddAccessRule(rule);
                info.SetAccessControl(fileSecuity);
            }
        }

        /// <summary>
        /// LOCAL MACHINE名のユーザ名およびドメイン名のグループリストを取得する
        /// （MS SQL 権限に使用）
        /// </summary>
        /// <returns></returns>
        public static List<List<string>> GetUserList()
        {
            // Each row is a list of four strings. Rows for the local machine come first, then rows
            // for the logon domain when it differs from the machine.
            List<List<string>> returnInfo = new List<List<string>>();

            DirectoryEntry domainEntry = null;
            // The helper appends the property value, or an empty string when the value is missing,
            // so every row keeps four columns.
            Func<DirectoryEntry, string, List<string>, List<string>> PushUserInfo = (entry, property, targetList) =>
                {
                    PropertyValueCollection values = entry.Properties[property];

                    if (values != null && values.Count > 0)
                    {
                        targetList.Add(values.Value.ToString());
                    }
                    else
                    {
                        targetList.Add("");
                    }
                    return targetList;
                };

            // ログオンユーザがLOCAL MACHINE名なし場合(例えば、ドメイン)、ドメイン(LOCALなし)チェック
            // ログオンユーザがLOCAL MACHINE名ありの場合、ドメイン(LOCALあり)チェック
            string localMachineName = System.Environment.MachineName;
            string domainName = System.Environment.UserDomainName;
            string netFQDN = GetMyDomainFullName();
            // These are WinNT provider paths: index 0 lists the local machine's accounts and index
            // 1 the logon domain's.
            string[] domains = { "WinNT://" + localMachineName, "WinNT://" + domainName }; // 対象ドメインリスト

            for (int index = 0; index < 2; index++)
            {
                if (index == 1)
                {
                    // When the logon domain is the machine itself or localhost, the domain pass is
                    // skipped, so local accounts are not listed twice.
                    if (new string[] { "localhost", localMachineName.ToLower() }.Contains(domainName.ToLower()))
                    {
                        // DOMAINNAMEはLOCALのいずれかの場合、処理中断
                        break;
                    }

                }

                domainEntry = new DirectoryEntry(domains[index]); // LOCAL MACHINEドメインのユーザ取得

                foreach (DirectoryEntry item in domainEntry.Children)
                {
                    // Children of any other schema class are skipped.
                    if (item.SchemaClassName != "User" && item.SchemaClassName != "Group")
                    {
                        // 場所がパソコンでも、ユーザ情報でもないの場合、処理無視する
                        continue;
                    }

                    // Row layout: [0] type from SelriniaUserType, [1] Name, [2] FullName, [3]
                    // Description.
                    List<string> workUserInfo = new List<string>();

                    #region ===== 場所の情報を追加 =====
                    if (index == 0)
                    {
                        // ローカル情報の追加
                        if (item.SchemaClassName == "User")
                        {
                            workUserInfo.Add(SelriniaUserType.LocalUser); // 　ユーザ情報か判断用
                        }
                        else
                        {
                            workUserInfo.Add(SelriniaUserType.LocalGroup); // 　ユーザ情報か判断用
                        }
                    }
                    else
                    {
                        // ドメイン情報の追加
                        if (item.SchemaClassName == "User")
                        {
                            workUserInfo.Add(SelriniaUserType.DomainUser); // 　ユーザ情報か判断用
                        }
                        else
                        {
                            workUserInfo.Add(SelriniaUserType.DomainGroup); // 　ユーザ情報か判断用
                        }
                    }
                    #endregion


                    #region ====== ユーザ情報を追加 =====
                    PushUserInfo(item, "Name", workUserInfo);
                    PushUserInfo(item, "FullName", workUserInfo);
                    PushUserInfo(item, "Description", workUserInfo);

                    // The row is added before its name is changed below. The list is shared by
                    // reference, so the change still shows in returnInfo.
                    returnInfo.Add(workUserInfo);

                    if (index == 1)
                    {
                        if (string.IsNullOrEmpty(netFQDN))
                        {
                            workUserInfo[1] = workUserInfo[1];
                        }
                        else
                        {
                            workUserInfo[1] = workUserInfo[1] + "@" + netFQDN;
                        }
                    }
                    #endregion
                }
            }

            domainEntry.Dispose();
            return returnInfo;
        }

        #endregion

        #region MS SQLServer関連メソッド

        #region pravate method

        /// <summary>
        /// ローカルネットワークロケーションのMicrosoft SQLデータベースのインス タンス名リストを取得
        /// </summary>
        /// <returns></returns>
        private static List<string> GetSqlInstanceListOnNetwork()
        {
            List<string> returnList = new List<string>();

            // This queries the local network for visible SQL Server instances and returns one row
            // per instance.
            SqlDataSourceEnumerator sqlEnum = SqlDataSourceEnumerator.Instance;
            DataTable tSource = sqlEnum.GetDataSources();

            string targetInstanceName;
            foreach (DataRow row in tSource.Rows)
            {
                // A default instance has an empty InstanceName, so it appears as SERVER\ with a
                // trailing backslash.
                targetInstanceName = row["ServerName"] + @"\" + row["InstanceName"];
                returnList.Add(targetInstanceName);
            }

            return returnList;
        }
        #endregion

        public static DataContext CreateConnectionDataContext(string serverName)
        {
            // This uses Windows authentication with the current account.
            return CreateConnectionDataContext(serverName, false, null, null);
        }

        public static DataContext CreateConnectionDataContext(string serverName, string sqlAdminUserName, string sqlAdminUserPasswd)
        {
            return CreateConnectionDataContext(serverName, true, sqlAdminUserName, sqlAdminUserPasswd);
        }

        private static DataContext CreateConnectionDataContext(string serverName, bool isSqlAuth, string sqlAdminUserName, string sqlAdminUserPasswd)
        {
            if (!isSqlAuth)
            {
                // The placeholders are replaced below: the database is always master, and the
                // trimmed serverName goes in as plain text.
                string dbConnectionString = @"Data Source=%InstanceName%;Initial Catalog=%DatabaseName%;Integrated Security=True";

                return new DataContext(dbConnectionString.Replace("%DatabaseName%", "master").Replace("%InstanceName%", serverName.Trim()));
            }
            else
            {

                // The builder quotes each part, so a ";" in a user name or password stays in it, and
                // the password is kept as given, spaces included.
                return new DataContext(new SqlConnectionStringBuilder { DataSource = serverName.Trim(), InitialCatalog = "master",
                                                         UserID = sqlAdminUserName.Trim(), Password = sqlAdminUserPasswd }.ConnectionString);
            }
        }

        /// <summary>
        /// Microsoft SQLデータベースにWindows認証のログイン情報があるかどうかのチェック
        /// </summary>
        /// <param name="dataContext">データベースと接続するオブジェクト</param>
        /// <param name="targetUserName">チェックするユーザ名(ドメインを含む)</param>
        /// <returns></returns>
        public static bool ExistsSqlServerLogon(DataContext dataContext, string targetUserName)
        {
            bool result = false;
            string userName = FqdnToUsername(targetUserName, true);
            string sqlExistsUser = @"SELECT COUNT(*) FROM sys.server_principals WHERE name = {0}";

            IEnumerable<int> checkExists = dataContext.ExecuteQuery<int>(sqlExistsUser, userName);

            int existsUser = 0;
            // Only the single COUNT(*) row is read; an empty result leaves the count at 0.
            foreach (int countnum in checkExists)
            {
                existsUser = countnum;
                break;
            }

            if (existsUser > 0)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// SQLデータベースにWindows認証のログインを作成する
        /// </summary>
        /// <param name="dataContext">データベースと接続するオブジェクト</param>
        /// <param name="role">付与する権限、文字列が[dbcreator]や[sysadmin]など</param>
        /// <param name="isAdd">サーバーログインを追加する場合は true / 削除する場合は false</param>
        /// <param name="addUserName">追加するユーザ名(ドメインを含む)</param>
        public static void CreateSqlServerLogon(DataContext dataContext, string role, bool isAdd, string addUserName)
        {
            string roleName = role.Trim();
            string userName = FqdnToUsername(addUserName, true);
            // Doubling ] keeps the name inside the brackets of CREATE LOGIN and DROP LOGIN. Those
            // statements cannot take the name as a parameter, so it is spliced in as text.
            string quotedUserName = userName.Replace("]", "]]");

            string sqlExistsUser = @"SELECT COUNT(*) FROM sys.server_principals WHERE name = {0}";
            string sqlInsertUserRole = @"CREATE LOGIN [%AddUserName%] FROM WINDOWS WITH DEFAULT_DATABASE=[master]".Replace(@"%AddUserName%", quotedUserName);
            // sp_addsrvrolemember receives the login and role as parameters {0} and {1}.
            string sqlInsertUserRoleMember = @"EXEC master..sp_addsrvrolemember @loginame = {0}, @rolename = {1}";
            string sqlRemoveUserRole = @"Drop LOGIN [%AddUserName%]".Replace(@"%AddUserName%", quotedUserName);

            IEnumerable<int> checkExists = dataContext.ExecuteQuery<int>(sqlExistsUser, userName);
            int existsUser = 0;
            foreach (int countnum in checkExists)
            {
                existsUser = countnum;
                break;
            }

            // When adding, an existing login only gets the role, and a new login is first created
            // from the Windows account and then given the role. When removing, the whole login is
            // dropped and role is not used.
            if (isAdd)
            {
                if (existsUser > 0)
                {
                    dataContext.ExecuteQuery<Object>(sqlInsertUserRoleMember, userName, roleName);
                }
                else
                {
                    dataContext.ExecuteQuery<Object>(sqlInsertUserRole);
                    dataContext.ExecuteQuery<Object>(sqlInsertUserRoleMember, userName, roleName);
                }
            }
            else
            {
                if (existsUser == 0)
                {
                    // ログインがない場合、削除しない
                    return;
                }

                dataContext.ExecuteQuery<Object>(sqlRemoveUserRole);
            }

        }

        #endregion
    }
}
