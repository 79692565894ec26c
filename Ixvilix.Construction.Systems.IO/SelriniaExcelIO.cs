/*
 * Wraps one Excel application started through COM interop so callers can open a workbook, select,
 * add, copy, move, rename, protect and delete worksheets, then save, print and close it. Sheet
 * operations work on two shared fields: the current workbook set by Open or SetCurrentWorkbook,
 * and the current sheet set by the indexers or the private SetCurrentSheet methods. Copy, move and
 * delete methods that take no index act on that current sheet, so a sheet must be selected first.
 * Open switches calculation to manual, and Save, SaveAs and Close switch it back to automatic
 * before writing. Close also quits Excel and drops the application.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ex = Microsoft.Office.Interop.Excel;
using Ixvilix.Construction.Systems.Utility;
using System.IO;
using System.Reflection;
namespace Ixvilix.Construction.Systems.IO
{
    /// <summary>
    /// Excelの操作をするクラス
    /// </summary>
    public class SelriniaExcelIO
    {
        /// <summary>
        /// ウインドウを前面に出す
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SetForegroundWindow", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        #region private field

        /// <summary>
        /// excelアプリケーション
        /// </summary>
        private Ex.Application _excelApp;
        /// <summary>
        /// ブック
        /// </summary>
        private Ex.Workbook _currentWorkbook;
        /// <summary>
        /// シート
        /// </summary>
        private SelriniaExcelSheet _currentSheet;

        /// <summary>
        /// Set to true by every call to Open, even one that finds a workbook already open, and set
        /// to false by Close. Save and SaveAs check it before writing.
        /// </summary>
        private bool _isOpen;

        #endregion

        #region constructor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SelriniaExcelIO()
        {
            //アプリケーション作成
            _excelApp = new Ex.ApplicationClass();
            //ブック初期化
            _currentWorkbook = null;
            //シート初期化
            _currentSheet = null;
            //オープンフラグ初期化
            _isOpen = false;
            //メッセージボックス表示をしない
            _excelApp.DisplayAlerts = false;
        }

        #endregion

        #region static field

        /// <summary>
        /// 使用するアプリケーションの名前を取得します。
        /// </summary>
        public static string AppName
        {
            // A fixed process image name. Nothing in this class reads it.
            get { return "EXCEL.EXE"; }
        }

        #endregion

        #region property

        /// <summary>
        /// 開かれているかのフラグ
        /// </summary>
        public bool IsOpen
        {
            get
            {
                // Tracks only this wrapper's own Open and Close calls. SetCurrentWorkbook changes
                // the workbook without touching it.
                return _isOpen;
            }
        }

        /// <summary>
        /// ワークシートの総数
        /// </summary>
        public int CountSheet
        {
            get
            {
                if (_currentWorkbook == null)
                {
                    // -1 means no workbook is set, distinct from a real count, which is never
                    // negative; Protect and Unprotect use this to do nothing.
                    return -1;
                }
                // Counts Worksheets rather than Sheets, so chart sheets are left out. This matches
                // the Worksheets indexing used by SetCurrentSheet and the protect loops.
                return _currentWorkbook.Worksheets.Count;
            }
        }

        /// <summary>
        /// 可視化設定のフラグ
        /// </summary>
        public bool Visible
        {
            get
            {
                // Passes straight through to the Excel application, so a read or write after Close
                // fails because the application is null.
                return _excelApp.Visible;
            }
            set
            {
                // Showing the window lets a user interact with the workbook while the code drives
                // it.
                _excelApp.Visible = value;
            }
        }

        /// <summary>
        /// メッセージボックス表示フラグ
        /// </summary>
        public bool DisplayAlerts
        {
            get
            {
                // The constructor sets this to false so that Excel does not stop on prompts, such
                // as overwrite or delete confirmations, during automation. Setting it to true
                // brings those prompts back.
                return _excelApp.DisplayAlerts;
            }
            set
            {
                // Turning alerts on here affects DeleteCurrentSheet, DeleteWorksheet and SaveAs,
                // which can then block on a dialog.
                _excelApp.DisplayAlerts = value;
            }
        }

        /// <summary>
        /// アクティブ化する番目のワークシートを取得できます
        /// </summary>
        /// <param name="sheet">シート番号</param>
        /// <returns>ワークシート</returns>
        public SelriniaExcelSheet this[int sheet]
        {
            get
            {
                // Reading the indexer changes state: it replaces the current sheet and selects it
                // in Excel. Later copy, move and delete calls then act on this sheet. The index is
                // 1-based over Worksheets.
                SetCurrentSheet(sheet);
                _currentSheet.Select();
                // The returned object is the same instance stored in the current-sheet field, so
                // it stays in use for the parameterless copy, move and delete methods.
                return _currentSheet;
            }
        }

        /// <summary>
        /// アクティブ化する番目のワークシートを取得できます
        /// </summary>
        /// <param name="sheet">シート番号</param>
        /// <returns>ワークシート</returns>
        public SelriniaExcelSheet this[string sheet]
        {
            get
            {
                // The name match uses string.CompareTo, so it is case-sensitive. If no sheet
                // matches, the current sheet is left null.
                SetCurrentSheet(sheet);
                _currentSheet.Select();
                return _currentSheet;
            }
        }

        #endregion

        #region book method

        /// <summary>
        /// 開く
        /// </summary>
        /// <param name="excelFilePath">開くブックのファイルパス</param>
        public void Open(string excelFilePath)
        {
            //開く
            Open(excelFilePath, false);
        }

        /// <summary>
        /// 開く
        /// </summary>
        /// <param name="excelFilePath">開くブックのファイルパス</param>
        /// <param name="openNewBook">別ウインドウで開く</param>
        public void Open(string excelFilePath, bool openNewBook)
        {
            // When a workbook is already open, neither branch runs and the existing workbook stays
            // current.
            if (!_isOpen)
            {
                //開いてないなら
                if (!openNewBook)
                {
                    //開く
                    _currentWorkbook = _excelApp.Workbooks.Open(excelFilePath, Type.Missing, false, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
                else
                {
                    //元のExcelファイルをテンポラリフルパスにコピー
                    string temp = Path.Combine(Path.GetTempPath(), "Book");
                    // Copying first lets Workbooks.Add use the file as a template, so the new book
                    // is a separate unsaved workbook rather than the original file. The copy
                    // overwrites any earlier temp file of the same name, and it can be deleted
                    // right after Add because Excel has already loaded it.
                    File.Copy(excelFilePath, temp, true);
                    //別ウインドウで開く
                    _currentWorkbook = _excelApp.Workbooks.Add(temp);
                    //テンポラリファイル削除
                    File.Delete(temp);
                }
                //以降計算をしない
                _excelApp.Calculation = Ex.XlCalculation.xlCalculationManual;
            }
            //オープンフラグ更新
            _isOpen = true;
        }

        /// <summary>
        /// 閉じる(保存しない)
        /// </summary>
        public void Close()
        {
            // Discards unsaved changes.
            Close(false);
        }

        /// <summary>
        /// 閉じる
        /// </summary>
        /// <param name="saveChanges">保存するか</param>
        public void Close(bool saveChanges)
        {
            // Calculation is set back to automatic before the book closes, so a save made during
            // the close uses recalculated values.
            if (_currentWorkbook != null)
            {
                //以降変更即計算
                _excelApp.Calculation = Ex.XlCalculation.xlCalculationAutomatic;
                //ブックを閉じる
                _currentWorkbook.Close(saveChanges, Type.Missing, Type.Missing);
            }
            // Everything below tears down the Excel process. After the first Close the application
            // is null, so a second Close skips this block and only clears the flag.
            if (_excelApp != null)
            {
                //##メモ##
                //同一のExcelブック名が別パスで同時に開かれていると、Excelインスタンスが残ってしまう不具合対策(2016/04/22)
                try
                {
                    // Closes every workbook still open in this Excel instance, not only the
                    // current one. This includes books opened through SetCurrentWorkbook.
                    _excelApp.Workbooks.Close();
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // The entry assembly's product name is used as the event log source. The COM
                    // error is recorded, and the close goes on instead of rethrowing.
                    string src = SelriniaAssemblyInfo.EntryAssembly.ProductName;
                    string log = string.Empty;
                    log += "エラー特別対策(2016/04/22)\n";
                    log += "アプリケーションは、例外を無視して続行しました。\n";
                    log += "\n";
                    log += "Message:\n";
                    log += "   " + ex.Message + "\n";
                    log += "Source:\n";
                    log += "   " + ex.Source + "\n";
                    log += "Stack Trace:\n";
                    log += ex.StackTrace;
                    //Windowsのアプリケーションログに出力する
                    System.Diagnostics.EventLog.WriteEntry(src, log,
                        System.Diagnostics.EventLogEntryType.Error);
                }
                // Cleared here as well as by the workbook close, so no later call keeps using a
                // workbook from the quit application.
                _currentWorkbook = null;
                //##メモ##
                //QUITが通らず 残ったままの不具合対策(2016/04/28)
                try
                {
                    //Excelアプリケーション終了
                    _excelApp.Quit();
                }
                catch (System.Runtime.InteropServices.COMException ex)
                {
                    // Same logging pattern as the workbook-close handler. A failed Quit is
                    // recorded, and the field is still cleared below.
                    string src = SelriniaAssemblyInfo.EntryAssembly.ProductName;
                    string log = string.Empty;
                    log += "エラー特別対策(2016/04/28)\n";
                    log += "アプリケーションは、例外を無視して続行しました。\n";
                    log += "\n";
                    log += "Message:\n";
                    log += "   " + ex.Message + "\n";
                    log += "Source:\n";
                    log += "   " + ex.Source + "\n";
                    log += "Stack Trace:\n";
                    log += ex.StackTrace;
                    //Windowsのアプリケーションログに出力する
                    System.Diagnostics.EventLog.WriteEntry(src, log,
                        System.Diagnostics.EventLogEntryType.Error);
                }
                // After this the instance cannot be reused: any further Open, Visible or sheet
                // call will throw on the null application, so a new SelriniaExcelIO is needed per
                // session.
                _excelApp = null;
            }
            //オープンフラグ更新
            _isOpen = false;
        }

        /// <summary>
        /// 上書き保存
        /// </summary>
        public void Save()
        {
            // Does nothing when no workbook was opened through Open. Calculation stays automatic
            // after the save because nothing switches it back to manual.
            if (_isOpen)
            {
                //以降変更即計算
                _excelApp.Calculation = Ex.XlCalculation.xlCalculationAutomatic;
                //保存
                _currentWorkbook.Save();
            }
        }

        /// <summary>
        /// 別名で保存
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        public void SaveAs(string filePath)
        {
            // xlExclusive is passed as the access mode. With alerts off, an existing file at the
            // path is replaced without a prompt.
            if (_isOpen)
            {
                //以降変更即計算
                _excelApp.Calculation = Ex.XlCalculation.xlCalculationAutomatic;
                //保存
                _currentWorkbook.SaveAs(filePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                    Ex.XlSaveAsAccessMode.xlExclusive, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
            }
        }

        /// <summary>
        /// アクティブにするブックを設定
        /// </summary>
        /// <param name="book">ブック番号</param>
        public void SetCurrentWorkbook(int book)
        {
            //アクティブ化
            _currentWorkbook = _excelApp.Workbooks[book];
            ((Ex._Workbook)_currentWorkbook).Activate();
            // The old current sheet belonged to the previous workbook, so it is cleared. A sheet
            // must be selected again before any method that uses the current sheet.
            _currentSheet = null;
        }

        /// <summary>
        /// ブック単位で印刷
        /// </summary>
        /// <param name="printerSettings">印刷条件</param>
        public void PrintWorkbook(System.Drawing.Printing.PrinterSettings printerSettings)
        {
            // Brings the Excel window to the front before printing. PrintOut then prints the whole
            // workbook without preview to the named printer, using the given copy count and
            // collate setting.
            SetForegroundWindow(new IntPtr(_excelApp.Hwnd));
            _currentWorkbook.PrintOut(Type.Missing, Type.Missing, printerSettings.Copies, false, 
                printerSettings.PrinterName, Type.Missing, printerSettings.Collate, Type.Missing);
        }
        #endregion

        #region sheet method

        /// <summary>
        /// シート名変更
        /// </summary>
        /// <param name="seetNum">名を変更するシート番号</param>
        /// <param name="newName">変更先のシート名</param>
        public void SetSheetName(int seetNum,string newName)
        {
            // Renaming also makes this sheet the current one and selects it in Excel.
            SetCurrentSheet(seetNum);
            _currentSheet.OriginalSheet.Name = newName;
        }

        /// <summary>
        /// シート名変更
        /// </summary>
        /// <param name="seetName">名を変更するシート名</param>
        /// <param name="newName">変更先のシート名</param>
        public void SetSheetName(string seetName, string newName)
        {
            SetCurrentSheet(seetName);
            // If no sheet matches the old name, the current sheet is null when this line runs.
            _currentSheet.OriginalSheet.Name = newName;
        }

        /// <summary>
        /// ブックの最後にシートを挿入
        /// </summary>
        public void AddSheet()
        {
            // Sheets.Add takes Before, After, Count and Type. Passing the last sheet as After with
            // Count 1 appends one worksheet at the end. The current sheet is not changed.
            _currentWorkbook.Sheets.Add(Type.Missing, _currentWorkbook.Sheets[_currentWorkbook.Sheets.Count], 1, Type.Missing);
        }

        /// <summary>
        /// ブックの最後に指定シート名のシートを挿入
        /// </summary>
        /// <param name="sheetName">挿入するシートの名前</param>
        public void AddSheet(string sheetName)
        {
            // The new sheet is always last, so it is found by index Count. With 3 sheets, the
            // added sheet is number 4 and receives the name.
            AddSheet();
            (_currentWorkbook.Sheets[_currentWorkbook.Sheets.Count] as Ex.Worksheet).Name = sheetName;
        }

        /// <summary>
        /// ブックの最初にシートを挿入
        /// </summary>
        public void PushSheet()
        {
            // Passing sheet 1 as Before puts the new sheet at the front, and every existing
            // sheet's index moves up by one.
            _currentWorkbook.Sheets.Add(_currentWorkbook.Sheets[1] as Ex.Worksheet, Type.Missing, 1, Type.Missing);
        }

        /// <summary>
        /// ブックの最初に指定シート名のシートを挿入
        /// </summary>
        /// <param name="sheetName">挿入するシートの名前</param>
        public void PushSheet(string sheetName)
        {
            // After the insert, the new sheet is at index 1.
            PushSheet();
            (_currentWorkbook.Sheets[1] as Ex.Worksheet).Name = sheetName;
        }

        /// <summary>
        /// アクティブにしたシートをブックの最後にコピーします。
        /// </summary>
        public void CopySheet()
        {
            // Copy with After set to the last sheet appends a copy. The current sheet still refers
            // to the source, not the copy.
            _currentSheet.OriginalSheet.Copy(Type.Missing, _currentWorkbook.Sheets[_currentWorkbook.Sheets.Count] as Ex.Worksheet);
        }

        /// <summary>
        /// アクティブにしたシートをブックの最後に指定シート名でコピーします。
        /// </summary>
        /// <param name="sheetName">コピーしたシートの名前</param>
        public void CopySheet(string sheetName)
        {
            // The copy is the last sheet, so naming index Count names the copy, not the source.
            CopySheet();
            (_currentWorkbook.Sheets[_currentWorkbook.Sheets.Count] as Ex.Worksheet).Name = sheetName;
        }

        /// <summary>
        /// アクティブにしたシートをブックの最初にコピーします。
        /// </summary>
        public void CopySheetFront()
        {
            // Copies before sheet 1, so the copy becomes the first sheet.
            _currentSheet.OriginalSheet.Copy(_currentWorkbook.Sheets[1] as Ex.Worksheet, Type.Missing);
        }

        /// <summary>
        /// アクティブにしたシートをブックの最初に指定シート名でコピーします。
        /// </summary>
        /// <param name="sheetName">コピーしたシートの名前</param>
        public void CopySheetFront(string sheetName)
        {
            // Index 1 is now the copy. The source has moved to a higher index but is still the
            // current sheet.
            CopySheetFront();
            (_currentWorkbook.Sheets[1] as Ex.Worksheet).Name = sheetName;
        }

        /// <summary>
        /// 指定位置の後ろにアクティブにしたシートをコピーします。
        /// </summary>
        /// <param name="point">この番号より後ろにコピーします。</param>
        public void CopySheetAfter(int point)
        {
            // The index is 1-based and read before the copy is made.
            _currentSheet.OriginalSheet.Copy(Type.Missing, _currentWorkbook.Sheets[point] as Ex.Worksheet);
        }

        /// <summary>
        /// 指定位置の後ろにアクティブにしたシートをコピーします。
        /// </summary>
        /// <param name="point">この番号より後ろにコピーします。</param>
        /// <param name="sheetName">コピーしたシートの名前</param>
        public void CopySheetAfter(int point, string sheetName)
        {
            // The copy lands right after sheet point, so it takes index point+1. With point 2, the
            // copy becomes sheet 3 and receives the name.
            _currentSheet.OriginalSheet.Copy(Type.Missing, _currentWorkbook.Sheets[point] as Ex.Worksheet);
            (_currentWorkbook.Sheets[point + 1] as Ex.Worksheet).Name = sheetName;
        }

        /// <summary>
        /// 指定位置の前にアクティブにしたシートをコピーします。
        /// </summary>
        /// <param name="point">この番号より前にコピーします。</param>
        public void CopySheetBefore(int point)
        {
            _currentSheet.OriginalSheet.Copy(_currentWorkbook.Sheets[point] as Ex.Worksheet, Type.Missing);
        }

        /// <summary>
        /// 指定位置の前にアクティブにしたシートをコピーします。
        /// </summary>
        /// <param name="point">この番号より前にコピーします。</param>
        /// <param name="sheetName">コピーしたシートの名前</param>
        public void CopySheetBefore(int point, string sheetName)
        {
            // A copy placed before sheet point takes index point itself, and the old sheet at that
            // index moves to point+1. So the name is given at point.
            _currentSheet.OriginalSheet.Copy(_currentWorkbook.Sheets[point] as Ex.Worksheet, Type.Missing);
            (_currentWorkbook.Sheets[point] as Ex.Worksheet).Name = sheetName;
        }

        /// <summary>
        /// アクティブにしたシートをブックの最初に移します。
        /// </summary>
        public void MoveSheetFront()
        {
            // Move changes only position. The current sheet keeps referring to the moved sheet.
            _currentSheet.OriginalSheet.Move(_currentWorkbook.Sheets[1] as Ex.Worksheet, Type.Missing);
        }

        /// <summary>
        /// アクティブにしたシートをブックの最後に移します。
        /// </summary>
        public void MoveSheetEnd()
        {
            // Moves after the last sheet. If the current sheet is already last, its position does
            // not change.
            _currentSheet.OriginalSheet.Move(Type.Missing, _currentWorkbook.Sheets[_currentWorkbook.Sheets.Count] as Ex.Worksheet);
        }

        /// <summary>
        /// アクティブにしたシートを移動先のシートの後ろに移します。
        /// </summary>
        /// <param name="point"></param>
        public void MoveSheetAfter(int point)
        {
            // The index is read before the move. Sheets after the source shift down by one once
            // the source leaves its place.
            _currentSheet.OriginalSheet.Move(Type.Missing, _currentWorkbook.Sheets[point] as Ex.Worksheet);
        }

        /// <summary>
        /// アクティブにしたシートを移動先のシートの前に移します。
        /// </summary>
        /// <param name="point"></param>
        public void MoveSheetBefore(int point)
        {
            // Placing before sheet point gives the moved sheet that slot.
            _currentSheet.OriginalSheet.Move(_currentWorkbook.Sheets[point] as Ex.Worksheet, Type.Missing);
        }

        /// <summary>
        /// アクティブなシートを削除します。
        /// </summary>
        public void DeleteCurrentSheet()
        {
            // With alerts off, Excel deletes without asking for confirmation.
            _currentSheet.OriginalSheet.Delete();
            // Cleared so that later copy or move calls do not use a deleted sheet.
            _currentSheet = null;
        }

        /// <summary>
        /// 指定シートを削除します。
        /// </summary>
        /// <param name="sheetIndex">シート番号</param>
        public void DeleteWorksheet(int sheetIndex)
        {
            // Indexes Sheets, so a chart sheet at this index gives null after the as-cast.
            Ex.Worksheet targetSheet = _currentWorkbook.Sheets[sheetIndex] as Ex.Worksheet;
            // If the sheet to delete is the current one, the current sheet is cleared first so it
            // is not left pointing at a deleted sheet.
            if (_currentSheet != null && targetSheet == _currentSheet.OriginalSheet)
            {
                _currentSheet = null;
            }
            // Other sheets at higher indexes move down by one after the delete.
            targetSheet.Delete();
        }

        /// <summary>
        /// 指定シートを削除します。
        /// </summary>
        /// <param name="sheetName">シート名</param>
        public void DeleteWorksheet(string sheetName)
        {
            // The lookup by name is done by Excel itself, not by the CompareTo loops used
            // elsewhere.
            Ex.Worksheet targetSheet = _currentWorkbook.Sheets[sheetName] as Ex.Worksheet;
            if (_currentSheet != null && targetSheet == _currentSheet.OriginalSheet)
            {
                _currentSheet = null;
            }
            // Same order as the index overload: clear the current reference first, then delete.
            targetSheet.Delete();
        }

        #endregion

        #region protect method

        /// <summary>
        /// 全シートを保護します。
        /// </summary>
        public void Protect()
        {
            //1〜対象シート数まで保護
            int maxSheet = CountSheet;
            // With no workbook set, the method returns at once. With zero worksheets, the loop
            // simply does not run.
            if (maxSheet < 0)
            {
                return;
            }
            //アクティブシートを保持
            SelriniaExcelSheet tmpSheet = _currentSheet;
            //保護ループ
            for (int i = 1; i <= maxSheet; i++)
            {
                // Each pass goes through the indexer, which selects the sheet in Excel. After the
                // loop, the current sheet field is restored, but Excel's selected sheet stays the
                // last one protected.
                SelriniaExcelSheet sheet = this[i];
                sheet.Protect();
            }
            //アクティブシートを戻す
            _currentSheet = tmpSheet;
        }

        /// <summary>
        /// 全シートを保護します。
        /// </summary>
        /// <param name="password">パスワード</param>
        public void Protect(string password)
        {
            //1〜対象シート数まで保護
            int maxSheet = CountSheet;
            // Same flow as the parameterless Protect, but each sheet is protected with the given
            // password.
            if (maxSheet < 0)
            {
                return;
            }
            //アクティブシートを保持
            SelriniaExcelSheet tmpSheet = _currentSheet;
            //保護ループ
            for (int i = 1; i <= maxSheet; i++)
            {
                // Protects every sheet with the same password.
                SelriniaExcelSheet sheet = this[i];
                sheet.Protect(password);
            }
            //アクティブシートを戻す
            _currentSheet = tmpSheet;
        }

        /// <summary>
        /// 全シートの保護を解除します。
        /// </summary>
        public void Unprotect()
        {
            //1〜対象シート数まで保護解除
            int maxSheet = CountSheet;
            // Returns without work when no workbook is set, as in Protect.
            if (maxSheet < 0)
            {
                return;
            }
            //アクティブシートを保持
            SelriniaExcelSheet tmpSheet = _currentSheet;
            //保護解除ループ
            for (int i = 1; i <= maxSheet; i++)
            {
                // Each sheet is selected in turn, so Excel ends with the last worksheet active
                // even after the field is restored.
                SelriniaExcelSheet sheet = this[i];
                sheet.UnProtect();
            }
            //アクティブシートを戻す
            _currentSheet = tmpSheet;
        }

        /// <summary>
        /// 全シートの保護を解除します。
        /// </summary>
        /// <param name="password">パスワード</param>
        public void Unprotect(string password)
        {
            //1〜対象シート数まで保護解除
            int maxSheet = CountSheet;
            // Stops before the loop when no workbook is set.
            if (maxSheet < 0)
            {
                return;
            }
            //アクティブシートを保持
            SelriniaExcelSheet tmpSheet = _currentSheet;
            //保護解除ループ
            for (int i = 1; i <= maxSheet; i++)
            {
                SelriniaExcelSheet sheet = this[i];
                // Uses one password for all sheets.
                sheet.UnProtect(password);
            }
            //アクティブシートを戻す
            _currentSheet = tmpSheet;
        }

        #endregion


        /// <summary>
        /// 指定したシート名が使用されているか確認します。
        /// </summary>
        /// <param name="sheetName">調べるシート名</param>
        /// <returns>使用中の場合、true</returns>
        public bool CheckSheetNameUsed(string sheetName)
        {
            //使用フラグ
            bool isUsed = false;
            //シート名分ループ
            foreach (Ex.Worksheet sheet in _currentWorkbook.Sheets)
            {
                //指定したシート名と比べ、同じなら使用中
                if (sheet.Name.CompareTo(sheetName) == 0)
                {
                    // Stops at the first match. The comparison is string.CompareTo, which is
                    // culture-sensitive and case-sensitive.
                    isUsed = true;
                    break;
                }
            }
            // Returns false for an empty workbook.
            return isUsed;
        }

        /// <summary>
        /// 指定したシート名が使用されているか確認します。
        /// </summary>
        /// <param name="sheetName">調べるシート名</param>
        /// <returns>使用中の場合、そのシート番号(1以上)。未使用の場合、0</returns>
        public int CheckSheetNameUsePoint(string sheetName)
        {
            // Zero means not found, because Excel sheet indexes start at 1.
            int point = 0;
            //シート名分ループ
            for (int i = 0;i<_currentWorkbook.Sheets.Count;i++)
            {
                // The loop counter is 0-based, but Excel's collection is 1-based, hence i + 1.
                Ex.Worksheet sheet = _currentWorkbook.Sheets[i + 1] as Ex.Worksheet;
                //指定したシート名と比べ、同じなら位置を保持
                if (sheet.Name.CompareTo(sheetName) == 0)
                {
                    // Returns the 1-based index: for a match on the third sheet, i is 2, so point
                    // becomes 3.
                    point = i + 1;
                    break;
                }
            }
            // The first match wins when more than one sheet would compare equal.
            return point;
        }

        /// <summary>
        /// Excelブックに定義されているリストをすべて取得します。
        /// </summary>
        /// <returns></returns>
        public List<string> GetNamesAllDifinition()
        {
            // Collects the NameLocal of every defined name in collection order. A workbook with no
            // names gives an empty list.
            List<string> listItems = new List<string>();
            foreach (Ex.Name name in _currentWorkbook.Names)
            {
                listItems.Add(name.NameLocal);
            }
            return listItems;
        }

        #region private method

        /// <summary>
        /// シート選択
        /// </summary>
        /// <param name="sheet">シート番号</param>
        private void SetCurrentSheet(int sheet)
        {
            //アクティブシート化
            _currentSheet = new SelriniaExcelSheet(_currentWorkbook.Worksheets[sheet] as Ex.Worksheet);
            // Always builds a new wrapper around the Excel sheet, so a wrapper returned earlier is
            // a different object.
            _currentSheet.Select();
        }

        /// <summary>
        /// シート選択
        /// </summary>
        /// <param name="sheetName">シート名</param>
        private void SetCurrentSheet(string sheetName)
        {
            // Cleared first so that a name with no match leaves no stale sheet from an earlier
            // selection.
            _currentSheet = null;
            foreach (Ex.Worksheet sheet in _currentWorkbook.Worksheets)
            {
                if (sheet.Name.CompareTo(sheetName) == 0)
                {
                    // Only the first worksheet whose name compares equal is wrapped and selected.
                    _currentSheet = new SelriniaExcelSheet(sheet);
                    _currentSheet.Select();
                    break;
                }
            }
        }

        #endregion
    }
}
