/*
 * Extends a multi-row grid sheet so that every cell carries extra settings in an SCell object:
 * colors for the entered state, whether an empty commit is accepted, input length, line count,
 * format, invalid-character type and value type. Template cells get their SCells when Initialize
 * runs. Each sheet cell gets one lazily, stored in the grid cell's Tag and copied from the
 * template SCell at that position. When the sheet validates or leaves a cell with Modified set,
 * OnValueModified normalizes the active cell's input according to its editor type. It then writes
 * the result back, or restores the value captured on entry, marks an enclosing SelriniaForm as
 * modified and raises ValueModified. OnCellNotify and ProcessCmdKey add form validation on combo,
 * check, radio, date and button notifications, and reshape Enter, Escape, Delete, Backspace,
 * Ctrl+X, minus and arrow keys.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using GrapeCity.Win.ElTabelle;
using GrapeCity.Win.ElTabelle.Editors;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// スプレッドシートの機能を持つ、テキストボックスやコンボボックスなどのコントロールを配置できます。
    /// </summary>
    [ToolboxBitmap(typeof(SelriniaSheet), "Resources.SelriniaSheet.bmp")]
    [DefaultProperty("Value"), DefaultEvent("ValueModified"), LicenseProvider(typeof(LicenseProvider))]
    public class SelriniaSheet : MultiRowSheet
    {
        #region フィールド

        /// <summary>
        /// Shortcut that maps Enter to moving to the next column or row; it is kept in a field so
        /// the ProcessReturnKey setter can add this same instance back after removing it by key.
        /// </summary>
        private MShortcut _shortcutReturnNext;
        /// <summary>
        /// Shift+Enter counterpart of the field above, moving to the previous column or row; it is
        /// added and removed together with it.
        /// </summary>
        private MShortcut _shortcutReturnPrev;
        /// <summary>
        /// Backing field for SetFormModified; OnValueModified reads it to decide whether an
        /// enclosing SelriniaForm gets ControlsModified set to true.
        /// </summary>
        private bool _setFormModified;
        /// <summary>
        /// Backing field for ProcessReturnKey; ProcessCmdKey also reads it, through the property,
        /// when deciding whether a bare Enter clicks the form's AcceptButton.
        /// </summary>
        private bool _processReturnKey;
        /// <summary>
        /// Wrappers for the template cells; empty until Initialize runs, since their indexers and
        /// counts read the template captured by Initialize.
        /// </summary>
        private TemplateCellCollection _tCells;
        /// <summary>
        /// Stateless accessor that creates and caches SCell objects in the Tag of each sheet cell
        /// on first access.
        /// </summary>
        private SheetCellCollection _cells;
        /// <summary>
        /// Active cell's value captured in OnEnter and OnEnteredCell, and refreshed whenever an
        /// SCell setter changes the active cell; OnValueModified writes it back when AcceptsNull is
        /// false and the normalized input is empty.
        /// </summary>
        private object _previousValue;
        /// <summary>
        /// IME mode remembered when a cell is entered (and in Initialize); OnEnterEdit reapplies it
        /// to the active cell if the cell reports a different mode.
        /// </summary>
        private ImeMode _saveImeMode;
        /// <summary>
        /// Set by ProcessCmdKey when a minus key is pressed on a negative number cell outside edit
        /// mode; the next OnEnterEdit negates the value and clears it.
        /// </summary>
        private bool _isNoEditStatePressMinusKey;
        /// <summary>
        /// Raised when a date cell's calendar drop-down closes; a ChangeModified notification that
        /// follows while it is set triggers form validation. OnLeaveEdit clears it.
        /// </summary>
        private bool _isDropDownCalendarClose;
        /// <summary>
        /// True only for the duration of the form Validate call made from OnCellNotify when a combo
        /// drop-down closes; OnValueModified reads it during that call.
        /// </summary>
        private bool _isDropDownComboListClose;
        /// <summary>
        /// Name of the most recent notification for a combo cell. It is assigned after the
        /// close-time Validate returns, so during that Validate it still holds the notification
        /// before the close.
        /// </summary>
        private CellNotifyEvents _comboDropCloseAction;
        /// <summary>
        /// True while the mouse wheel has been switched to changing a combo's value and the parent
        /// containers' wheel handling is off; reset on combo close or when leaving the cell.
        /// </summary>
        private bool _isDropDownComboListMouseWheelControl;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// SelriniaSheetのインスタンスを初期化します。
        /// </summary>
        public SelriniaSheet()
        {
            //
            // 既定値
            //
            this.CrossCursor = Cursors.Arrow;
            // These assignments match the DefaultValue attributes on the redeclared properties
            // below, so the designer sees the constructor's values as the defaults.
            this.HighlightEditText = true;
            this.KeepHighlighted = false;
            this.MaxMRows = 1;
            this.MouseWheelAction = MouseWheelAction.VScroll;
            this.ScrollBarMode = ScrollBarMode.Auto;
            this.SelectableArea = SelectableArea.MergedAll;
            this.SelectionType = SelectionType.Cell;
            this.VScrollUnit = VScrollUnit.Pixel;


            // 辞書設定
            _shortcutReturnNext = new MShortcut(Keys.Enter,
                                                 MKeyAction.NextColumnOrNextRow);
            _shortcutReturnPrev = new MShortcut(Keys.Enter | Keys.Shift,
                                                 MKeyAction.PreviousColumnOrPreviousRow);
            // Both Enter shortcuts are registered up front, which matches ProcessReturnKey
            // starting as true.
            this.Shortcuts.Add(_shortcutReturnNext);
            this.Shortcuts.Add(_shortcutReturnPrev);


            // By default a user edit marks an enclosing SelriniaForm as modified.
            _setFormModified = true;


            // Enter moves between cells by default; the shortcuts registered above agree with
            // this.
            _processReturnKey = true;


            // Both collections keep a back-reference to this sheet; TCells stays empty until
            // Initialize captures the template.
            _tCells = new TemplateCellCollection(this);
            _cells = new SheetCellCollection(this);

            // No cell has been entered yet, so there is no value to roll back to.
            _previousValue = null;

            // NoControl until a cell is entered or Initialize runs with an active cell.
            _saveImeMode = ImeMode.NoControl;

            // No pending negation until ProcessCmdKey sees a minus key on a negative value.
            _isNoEditStatePressMinusKey = false;

            // No calendar has closed yet.
            _isDropDownCalendarClose = false;

            // Only OnCellNotify sets this, and only around its Validate call.
            _isDropDownComboListClose = false;

            // Starts as ComboDropClose, so the first close-time check in OnValueModified does not
            // match ComboDropLostFocus.
            _comboDropCloseAction = CellNotifyEvents.ComboDropClose;

            // Mouse wheel starts in scroll mode, with parent containers still handling it.
            _isDropDownComboListMouseWheelControl = false;


            //
            // イベント処理メソッドを登録（空のイベントハンドラ）
            //
            this.EnteredCell += new EventHandler(dummy_EnteredCell);
            // Like the EnteredCell subscription above, these handlers have empty bodies; the
            // behavior lives in the matching On... overrides, which call the base methods that
            // raise these events.
            this.EnterEdit += new MEnterEditEventHandler(dummy_EnterEdit);
            this.LeaveCell += new MLeaveCellEventHandler(dummy_LeaveCell);
            this.LeaveEdit += new MLeaveEditEventHandler(dummy_LeaveEdit);
            this.CellNotify += new MCellNotifyEventHandler(dummy_CellNotify);
            this.MRowInserted += new MRowInsertedEventHandler(dummy_MRowInserted);
            this.MRowRemoved += new MRowRemovedEventHandler(dummy_MRowRemoved);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// セルの編集可能時に、入力部分の文字列を選択状態にするか否かを示す値を取得または設定します。
        /// </summary>
        [DefaultValue(true)]
        public bool HighlightEditText
        {
            // Only forwards to the base property; the redeclaration carries DefaultValue(true),
            // matching the constructor.
            get { return base.HighlightEditText; }
            set { base.HighlightEditText = value; }
        }


        /// <summary>
        /// セルの編集可能時に、入力部分の文字列を選択状態にした場合に、その選択状態を解除するか否かを示す値を取得または設定します。
        /// </summary>
        [DefaultValue(false)]
        public bool KeepHighlighted
        {
            // Forwards to the base; the false default matches the constructor.
            get { return base.KeepHighlighted; }
            set { base.KeepHighlighted = value; }
        }


        /// <summary>
        /// 表示する複行の最大数を取得または設定します。
        /// </summary>
        [DefaultValue(1)]
        public int MaxMRows
        {
            // Forwards to the base; the default of one multi-row matches the constructor.
            get { return base.MaxMRows; }
            set { base.MaxMRows = value; }
        }


        /// <summary>
        /// マウスのホイールボタンの操作に対するアクションを取得または設定します。
        /// </summary>
        [DefaultValue(MouseWheelAction.VScroll)]
        public MouseWheelAction MouseWheelAction
        {
            // Forwards to the base. OnCellNotify and OnLeaveCell switch this between VScroll and
            // ChangeValue while the wheel drives a combo.
            get { return base.MouseWheelAction; }
            set { base.MouseWheelAction = value; }
        }


        /// <summary>
        /// スクロール バーの表示モードを示す値を取得または設定します。
        /// </summary>
        [DefaultValue(ScrollBarMode.Auto)]
        public ScrollBarMode ScrollBarMode
        {
            // Forwards to the base; Auto matches the constructor.
            get { return base.ScrollBarMode; }
            set { base.ScrollBarMode = value; }
        }


        /// <summary>
        /// ユーザーの操作によってセル領域が選択される範囲を取得または設定します。
        /// </summary>
        [DefaultValue(SelectableArea.MergedAll)]
        public SelectableArea SelectableArea
        {
            // Forwards to the base; MergedAll matches the constructor.
            get { return base.SelectableArea; }
            set { base.SelectableArea = value; }
        }


        /// <summary>
        /// 行、列が選択される方法を示す値を取得または設定します。
        /// </summary>
        [DefaultValue(SelectionType.Cell)]
        public SelectionType SelectionType
        {
            // Forwards to the base. ProcessCmdKey's first Delete rule applies only while this is
            // Cell.
            get { return base.SelectionType; }
            set { base.SelectionType = value; }
        }


        /// <summary>
        /// 垂直スクロールの増分を取得または設定します。
        /// </summary>
        [DefaultValue(VScrollUnit.Pixel)]
        public VScrollUnit VScrollUnit
        {
            // Forwards to the base; pixel scrolling matches the constructor.
            get { return base.VScrollUnit; }
            set { base.VScrollUnit = value; }
        }


        /// <summary>
        /// [ValueModified]イベントの発生時に、このコントロールが格納されているフォームの[ControlsModified]プロパティを [True]にするか否かを取得または設定します。
        /// </summary>
        [DefaultValue(true)]
        [Description("ValueModified イベントの発生時に、このコントロールが格納されているフォームの ControlsModified プロパティを True にするか否かを取得または設定します。")]
        [Category("Behavior")]
        public bool SetFormModified
        {
            // Only OnValueModified reads this value; changing it has no other effect.
            get { return _setFormModified; }
            set { _setFormModified = value; }
        }


        /// <summary>
        /// [Enter]キーを押した場合に、シート内の次のセルに移動するかフォームの次のコントロールに移動するかどうかを示す値を取得または設定します。
        /// </summary>
        [DefaultValue(true)]
        [Description("[Enter]キーを押した場合に、シート内の次のセルに移動するかフォームの次のコントロールに移動するかどうかを示す値を取得または設定します。")]
        [Category("Behavior")]
        public bool ProcessReturnKey
        {
            // Getter returns the stored flag; the setter also edits the shortcut table.
            get
            {
                return _processReturnKey;
            }
            set
            {
                // The flag is stored first, then the shortcut table is brought in line with it.
                _processReturnKey = value;
                if (_processReturnKey)
                {
                    // Re-adds the same shortcut objects created in the constructor.
                    this.Shortcuts.Add(_shortcutReturnNext);
                    this.Shortcuts.Add(_shortcutReturnPrev);
                }
                else
                {
                    // Removal goes by key combination, Enter and Shift+Enter, not by shortcut
                    // instance.
                    this.Shortcuts.Remove(_shortcutReturnNext.Key);
                    this.Shortcuts.Remove(_shortcutReturnPrev.Key);
                }
            }
        }


        /// <summary>
        /// テンプレートのセル情報を取得します。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public TemplateCellCollection TCells
        {
            // Same instance for the sheet's lifetime; its contents are rebuilt by each Initialize.
            get { return _tCells; }
        }


        /// <summary>
        /// シートのセル情報を取得します。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public SheetCellCollection Cells
        {
            // Same instance for the sheet's lifetime; SCells are created per cell on first access.
            get { return _cells; }
        }

        #endregion

        #region メソッド

        #region 公開メソッド

        /// <summary>
        /// スプレッドシートでの表示に必要な情報を初期化します。
        /// </summary>
        public void Initialize()
        {
            // _tCells の初期化
            _tCells.Initialize();

            // 現在のアクティブセルの IME の状態を保存
            if (this.ActiveCell != null)
            {
                // Seeds the IME mode that OnEnterEdit reapplies, in case editing starts before any
                // EnteredCell.
                _saveImeMode = this.ActiveCell.ImeMode;
            }

            // 最小サイズの高さ
            int minHeight = 40;
            // Minimum height is 40 plus the height of every column-header row, measured in header
            // column 0; for example, two header rows of 20 px give 80.
            for (int i = 0; i < this.ColumnHeaders.MaxRows; i++)
            {
                // Only the first header column is measured for each header row.
                minHeight += this.ColumnHeaders[0, i].Size.Height;
            }

            // 設定されている最小サイズの高さが計算で得た最小サイズより小さい場合は
            // コントロールの最小サイズを計算で得た最小サイズに設定する
            if (MinimumSize.Height < minHeight)
            {
                // アンカーが 上:true 下:true の場合、
                // またはドッキングが 左、右、全体 の場合に
                // 最小サイズの高さを計算で得た最小サイズにする
                AnchorStyles anchor = AnchorStyles.Top | AnchorStyles.Bottom;
                // The height is raised only when the control stretches vertically: anchored both
                // top and bottom, or docked left, right or fill. For example, with MinimumSize
                // height 50, computed 80 and Anchor Top|Bottom, the height becomes 80; with Anchor
                // Top alone it stays 50. It is never lowered.
                if ((this.Anchor & anchor) == anchor ||
                    this.Dock == DockStyle.Left ||
                    this.Dock == DockStyle.Right ||
                    this.Dock == DockStyle.Fill)
                {
                    // Keeps the current minimum width and replaces only the height.
                    MinimumSize = new Size(MinimumSize.Width, minHeight);
                }
            }
        }


        /// <summary>
        /// セルの入力可能文字、レコードの定数設定、遷移先のレコードなどの情報を含んだテンプレートから
        /// スプレッドシートの構造を構築して、スプレッドシート上での表示に必要な情報を初期化します。
        /// </summary>
        /// <param name="useDefaultData">既定データー機能を使用するか否かを示す値</param>
        /// <param name="virtualMode">仮想モードを使用するか否かを示す値</param>
        public void Initialize(bool useDefaultData, bool virtualMode)
        {
            //
            // 既定値
            //
            this.UseDefaultData = useDefaultData;
            // Both modes are assigned before the parameterless overload wraps the template cells
            // and adjusts the minimum height.
            this.VirtualMode = virtualMode;

            // Initialize メソッドをコール
            this.Initialize();
        }


        /// <summary>
        /// 指定した値を、テンプレートの全てのセルの
        /// SCell.EnteredBackColor プロパティに代入します。
        /// </summary>
        /// <param name="enteredBackColor">入力済み状態の背景色</param>
        public void InitializeEnteredBackColor(Color enteredBackColor)
        {
            // Sets every template SCell; its setter calls SetBaseBackColor, which for a template
            // cell writes the TCell's plain BackColor. Sheet SCells copy the template's entered
            // color only when they are first created, so ones that already exist keep their
            // earlier value.
            for (int i = 0; i < _tCells.MaxColumns; i++)
            {
                for (int j = 0; j < _tCells.MaxRows; j++)
                {
                    // The template indexer takes the column first and the row second.
                    _tCells[i,j].EnteredBackColor = enteredBackColor;
                }
            }
        }


        /// <summary>
        /// 指定した値を、テンプレートの全てのセルの
        /// SCell.EnteredForeColor プロパティに代入します。
        /// </summary>
        /// <param name="enteredForeColor">入力済み状態の前景色</param>
        public void InitializeEnteredForeColor(Color enteredForeColor)
        {
            // Same walk as InitializeEnteredBackColor, for the foreground; sheet SCells created
            // before this call keep their copied value.
            for (int i = 0; i < _tCells.MaxColumns; i++)
            {
                for (int j = 0; j < _tCells.MaxRows; j++)
                {
                    // The setter also calls SetBaseForeColor, which for a template cell writes the
                    // plain ForeColor.
                    _tCells[i, j].EnteredForeColor = enteredForeColor;
                }
            }
        }


        /// <summary>
        /// 指定した値を、テンプレートの全てのセルの
        /// SCell.EnteredBackColor プロパティと SCell.EnteredForeColor プロパティに代入します。
        /// </summary>
        /// <param name="enteredBackColor">入力済み状態の背景色</param>
        /// <param name="enteredForeColor">入力済み状態の前景色</param>
        public void InitializeEnteredColor(Color enteredBackColor,
                                           Color enteredForeColor)
        {
            // Sets both entered colors in a single pass over the template, column by column.
            for (int i = 0; i < _tCells.MaxColumns; i++)
            {
                for (int j = 0; j < _tCells.MaxRows; j++)
                {
                    _tCells[i, j].EnteredBackColor = enteredBackColor;
                    // Each setter triggers its own color update on the template cell.
                    _tCells[i, j].EnteredForeColor = enteredForeColor;
                }
            }
        }


        /// <summary>
        /// 最初の複行のコンボボックスアイテムのデータ型を、指定した T にそのまま変換します。    
        /// <para>変換できるデータ型は、列挙型、 int 型、 decimal 型、 double 型のみです。</para>
        /// </summary>
        /// <typeparam name="T">指定できるデータ型: 列挙型、 int 型、 decimal 型、 double 型</typeparam>
        public void InitializeComboItems<T>()
        {
            // Shortcut for multi-row 0.
            this.InitializeComboItems<T>(0);
        }


        /// <summary>
        /// 指定した複行のコンボボックスアイテムのデータ型を、指定した T にそのまま変換します。
        /// <para>変換できるデータ型は、列挙型、 int 型、 decimal 型、 double 型のみです。</para>
        /// </summary>
        /// <typeparam name="T">指定できるデータ型: 列挙型、 int 型、 decimal 型、 double 型</typeparam>
        /// <param name="mRowIndex">複行のインデックス</param>
        public void InitializeComboItems<T>(int mRowIndex)
        {
            // Walks every sheet column and every row of the given multi-row, converting each cell
            // in turn.
            for (int ix = 0; ix < this.MaxColumns; ix++)
            {
                for (int iy = 0; iy < this.MRows[mRowIndex].MaxRows; iy++)
                {
                    // The per-cell overload ignores cells whose editor is not a
                    // SuperiorComboEditor.
                    this.InitializeComboItems<T>(mRowIndex, ix, iy);
                }
            }
        }


        /// <summary>
        /// 指定した複行の指定したセルのコンボボックスアイテムのデータ型を、
        /// 指定した T にそのまま変換します。
        /// <para>変換できるデータ型は、列挙型、 int 型、 decimal 型、 double 型のみです。</para>
        /// </summary>
        /// <typeparam name="T">指定できるデータ型 : 列挙型、 int 型、 decimal 型、 double 型</typeparam>
        /// <param name="mRowIndex">複行のインデックス</param>
        /// <param name="columnIndex">列のインデックス</param>
        /// <param name="rowIndex">行のインデックス</param>
        public void InitializeComboItems<T>(int mRowIndex, int columnIndex, int rowIndex)
        {
            // Looks up the cell by multi-row, column and row index.
            GridEditor cellEditor = this[mRowIndex, columnIndex, rowIndex].Editor;
            // Only combo cells are converted; any other editor is left as it is.
            if (cellEditor is SuperiorComboEditor)
            {
                SuperiorComboEditor editor = (SuperiorComboEditor)cellEditor;
                foreach (ComboItem item in editor.Items)
                {
                    // Each item's Value is replaced in place with TextAdjuster.ChangeType's
                    // result, so later reads from the combo see values of type T.
                    item.Value = TextAdjuster.ChangeType<T>(item.Value);
                }
            }
        }


        /// <summary>
        /// 指定した複行の指定したセルのコンボボックスアイテムのデータ型を、
        /// 指定した T にそのまま変換します。
        /// <para>変換できるデータ型は、列挙型、 int 型、 decimal 型、 double 型のみです。</para>
        /// </summary>
        /// <typeparam name="T">指定できるデータ型 : 列挙型、 int 型、 decimal 型、 double 型</typeparam>
        /// <param name="mRowIndex">複行のインデックス</param>
        /// <param name="cellKey">テンプレートのコントロール名</param>
        public void InitializeComboItems<T>(int mRowIndex, string cellKey)
        {
            // Same conversion as the index-based overload, with the cell found by its template
            // key.
            GridEditor cellEditor = this[mRowIndex, cellKey].Editor;
            if (cellEditor is SuperiorComboEditor)
            {
                SuperiorComboEditor editor = (SuperiorComboEditor)cellEditor;
                foreach (ComboItem item in editor.Items)
                {
                    // Values are replaced in place in the editor's item list.
                    item.Value = TextAdjuster.ChangeType<T>(item.Value);
                }
            }
        }


        /// <summary>
        /// 複行の位置と、テンプレートのコントロール名から、複行位置情報を取得します。
        /// </summary>
        /// <param name="mRowIndex">複行のインデックス</param>
        /// <param name="cellKey">テンプレートのコントロール名</param>
        /// <returns>複行位置情報</returns>
        public MPosition GetPosition(int mRowIndex, string cellKey)
        {
            // Returns MPosition.Empty when mRowIndex is outside 0 to MRows.Count - 1, when cellKey
            // is null, or when no template cell has the key.
            MPosition pos = MPosition.Empty;
            if (mRowIndex > -1 && mRowIndex < this.MRows.Count && cellKey != null)
            {
                // Searches the template column by column and then row by row, so the first match
                // in that order wins; a key at column 2, row 1 gives (mRowIndex, 2, 1).
                for (int i = 0; i < _tCells.BaseTemplate.Cells.MaxColumns; i++)
                {
                    for (int j = 0; j < _tCells.BaseTemplate.Cells.MaxRows; j++)
                    {
                        if (_tCells.BaseTemplate.Cells[i, j].Key == cellKey)
                        {
                            pos = new MPosition(mRowIndex, i, j);
                            // This break leaves only the row loop; the IsEmpty check below leaves
                            // the column loop.
                            break;
                        }
                    }
                    // A non-empty position means a match was found in the inner loop.
                    if (pos.IsEmpty == false)
                    {
                        break;
                    }
                }
            }
            // Only the template's key layout is checked; the multi-row is checked only against
            // MRows.Count.
            return pos;
        }

        #endregion

        #region 保護メソッド

        /// <summary>
        /// ユーザー インターフェイス (UI) を通じて Value プロパティの値が変更された場合の処理です。
        /// </summary>
        /// <param name="e">EventArgs　(対象外) </param>
        protected virtual void OnValueModified(EventArgs e)
        {
            #region Value プロパティが変更されている場合

            // Both callers check ActiveCell first. val ends as the normalized input or null for
            // empty. A null val on a cell whose AcceptsNull is false restores _previousValue, with
            // no form flag and no event. Otherwise val is written (except in one combo case), the
            // form is marked and ValueModified is raised.
            object val = null;
            // アクティブセルのエディタがテキストボックスか
            if (this.ActiveCell.Editor is TextEditor)
            {
                // Text editor: invalid characters are stripped, then the length rules are applied.
                TextEditor editor = (TextEditor)this.ActiveCell.Editor;
                // Text is read through the SCell wrapper, which reads the grid cell's text.
                string str = this.Cells.ActiveCell.Text;

                // 無効な入力を除去
                if (this.Cells.ActiveCell.InvalidCharsType != InvalidCharsType.None)
                {
                    // Removal happens before the length handling, so removed characters do not
                    // count toward InputLength.
                    str = TextAdjuster.RemoveInvalidChars(str, this.Cells.ActiveCell.InvalidCharsType);
                }

                // 最大表示文字数に満たない場合の処理をする
                if (editor.MultiLine == false)
                {
                    // Single-line text is passed through TextAdjuster.ToString with InputLength;
                    // multi-line text also gets InputLineCount.
                    str = TextAdjuster.ToString(str, this.Cells.ActiveCell.InputLength);
                }
                else
                {
                    str = TextAdjuster.ToString(str, this.Cells.ActiveCell.InputLength, this.Cells.ActiveCell.InputLineCount);
                }

                // An empty result is treated as no value, so the AcceptsNull rule below applies to
                // it.
                if (str != string.Empty)
                {
                    val = str;
                }
            }
            // アクティブセルのエディタが数値入力ボックスか
            else if (this.ActiveCell.Editor is NumberEditor)
            {
                // Number editor: the text is normalized to a number string, then parsed as a
                // decimal.
                NumberEditor editor = (NumberEditor)this.ActiveCell.Editor;
                string str;

                // An InputLength of 0 means no explicit length was set, so the display format's
                // digit setting is used instead.
                if (this.Cells.ActiveCell.InputLength == 0)
                {
                    str = TextAdjuster.ToNumber(this.Cells.ActiveCell.Text, editor.DisplayFormat.Digit);
                }
                else
                {
                    str = TextAdjuster.ToNumber(this.Cells.ActiveCell.Text, this.Cells.ActiveCell.InputLength);
                }

                if (str != string.Empty)
                {
                    // Parsed with TextAdjuster.Culture, so the stored value is a boxed decimal.
                    val = Convert.ToDecimal(str, TextAdjuster.Culture);
                }
            }
            // アクティブセルのエディタがコンボボックスか
            else if (this.ActiveCell.Editor is SuperiorComboEditor)
            {
                // Combo editor: the handling depends on whether the text is editable and on the
                // cell's ValueType.
                SuperiorComboEditor editor = (SuperiorComboEditor)this.ActiveCell.Editor;
                // A non-editable combo takes the cell's value unchanged.
                if (editor.Editable == false)
                {
                    val = this.Cells.ActiveCell.Value;
                }
                else
                {
                    string str;
                    // Editable combo with String type: same stripping and length handling as a
                    // single-line text editor.
                    if (this.Cells.ActiveCell.ValueType == ValueTypeItem.String)
                    {
                        str = this.Cells.ActiveCell.Text;

                        // 無効な入力を除去
                        if (this.Cells.ActiveCell.InvalidCharsType != InvalidCharsType.None)
                        {
                            str = TextAdjuster.RemoveInvalidChars(str, this.Cells.ActiveCell.InvalidCharsType);
                        }

                        // 最大表示文字数に満たない場合の処理をする
                        str = TextAdjuster.ToString(str, this.Cells.ActiveCell.InputLength);

                        if (str != string.Empty)
                        {
                            val = str;
                        }
                    }
                    else if (this.Cells.ActiveCell.ValueType == ValueTypeItem.Int32)
                    {
                        // Int32 type: InputFormat guides TextAdjuster.ToNumber, and the result is
                        // parsed as a decimal.
                        str = TextAdjuster.ToNumber(this.Cells.ActiveCell.Text, this.Cells.ActiveCell.InputFormat);
                        if (str != string.Empty)
                        {
                            // Convert.ToInt32 on a decimal rounds to the nearest integer, with
                            // halves going to even; 12.5 becomes 12 and 13.5 becomes 14.
                            val = Convert.ToInt32(Convert.ToDecimal(str, TextAdjuster.Culture));
                        }
                    }
                }
            }
            else
            {
                // Date, check box, radio group, label and button cells use the SCell's Value as it
                // is.
                val = this.Cells.ActiveCell.Value;
            }


            // SCell.AcceptsNull が False ('空で確定しない' の設定)
            // かつセルが空か
            if (this.Cells.ActiveCell.AcceptsNull == false && val == null)
            {
                // 一つ前の値に戻す
                this.Cells.ActiveCell.Value = _previousValue;
            }
            // それ以外
            else
            {
                // コンボボックスの場合
                if (this.ActiveCell.Editor is SuperiorComboEditor)
                {
                    // コンボ編集可能
                    //  && コンボボックスを閉じた
                    //  && コンボボックスがフォーカスを失った
                    // かどうか
                    if (((SuperiorComboEditor)this.ActiveCell.Editor).Editable == true &&
                        _isDropDownComboListClose == true &&
                        _comboDropCloseAction == CellNotifyEvents.ComboDropLostFocus)
                    {
                        // セルの値を変更しない
                    }
                    // それ以外の場合はセルの値を変更する
                    else
                    {
                        // Skipped only for an editable combo while the close-time Validate is
                        // running and the notification before the close was ComboDropLostFocus. In
                        // that case the form flag and ValueModified below still happen.
                        this.Cells.ActiveCell.Value = val;                        
                    }
                }
                // それ以外の場合
                else
                {
                    // セルの値を変更する
                    this.Cells.ActiveCell.Value = val;
                }

                // SetFormModified プロパティが True なら
                if (_setFormModified)
                {
                    // フォームの ControlsModified プロパティを True に設定する
                    Form form = this.FindForm();
                    // Only a SelriniaForm host is marked. Any other form, or no form at all, fails
                    // the type test and is skipped.
                    if (form is SelriniaForm)
                    {
                        ((SelriniaForm)form).ControlsModified = true;
                    }
                }

                // イベントの発生
                if (ValueModified != null)
                {
                    // Raised after the cell value has been written, so handlers read the
                    // normalized value.
                    ValueModified(this, e);
                }
            }

            #endregion
        }


        /// <summary>
        /// Validatedイベントをオーバーライドします。
        /// </summary>
        /// <param name="e">EventArgs　(対象外) </param>
        protected override void OnValidated(EventArgs e)
        {
            // Base validation runs first. Modified is reset whether or not an active cell existed
            // to process.
            base.OnValidated(e);
            
            // Modified の場合
            if (this.Modified == true)
            {
                // アクティブセルがあるなら
                if (this.ActiveCell != null)
                {
                    // ValueModified イベントの発生
                    this.OnValueModified(e);
                }
                // Modified を False にする
                this.Modified = false;
            }
        }


        /// <summary>
        /// KeyPressイベントをオーバーライドします。
        /// </summary>
        /// <param name="e">KeyPressEventArgs　(対象外) </param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // アクティブセルがある場合
            if (this.ActiveCell != null)
            {
                // アクティブセルがテキストボックス　連想配列のコンボボックスの場合
                if (this.ActiveCell.Editor is TextEditor ||
                    this.ActiveCell.Editor is SuperiorComboEditor)
                {
                    // InvalidCharsType プロパティが None ではない場合
                    if (this.Cells.ActiveCell.InvalidCharsType != InvalidCharsType.None)
                    {
                        // アクティブセルの InvalidCharsType を判断して、無効な文字列配列を変数に格納
                        char[] invalidChar = TextAdjuster.GetInvalidChars(this.Cells.ActiveCell.InvalidCharsType, false);

                        // 入力された文字が文字列配列に存在する場合、入力を無効にする
                        if (e.KeyChar.ToString().IndexOfAny(invalidChar) > -1)
                        {
                            // The typed character is checked against the set returned for the
                            // cell's InvalidCharsType. If it is in the set, Handled is set before
                            // the base call, so the grid receives the key already marked handled.
                            e.Handled = true;
                        }
                    }
                }
            }
            
            // The base handler always runs, also for cells that are not text or combo cells.
            base.OnKeyPress(e);
        }


        /// <summary>
        /// Enterイベントをオーバーライドします。
        /// </summary>
        /// <param name="e">EventArgs　(対象外) </param>
        protected override void OnEnter(EventArgs e)
        {
            // The base handler runs first. The roll-back value is captured, and the entered colors
            // are applied with fromOnEnterMethod true, so an active cell can show its entered
            // color even before the Focused test would pass.
            base.OnEnter(e);

            // デザイン時は処理しない
            if (this.DesignMode)
            {
                // Designer sessions skip value capture and color changes.
                return;
            }

            // 　変数の初期化
            _previousValue = null;

            // アクティブセルがある場合
            if (this.ActiveCell != null)
            {
                // 変数にセルの値を保存
                _previousValue = this.Cells.ActiveCell.Value;
            }


            // アクティブセルがある場合
            if (this.ActiveCell != null)
            {
                // SelriniaSheet の公開プロパティ EnteredBackColor が
                // Empty ではない場合
                if (this.Cells.ActiveCell.EnteredBackColor != Color.Empty)
                {
                    // BackColor の設定
                    this.Cells.ActiveCell.SetBaseBackColor(true, true);
                }
                // SelriniaSheet の公開プロパティ EnteredForeColor が
                // Empty ではない場合
                if (this.Cells.ActiveCell.EnteredForeColor != Color.Empty)
                {
                    // ForeColor の設定
                    this.Cells.ActiveCell.SetBaseForeColor(true, true);
                }
            } 
        }


        /// <summary>
        /// Leaveイベントをオーバーライドします。
        /// </summary>
        /// <param name="e">EventArgs　(対象外) </param>
        protected override void OnLeave(EventArgs e)
        {
            // The base handler runs first. Leaving the control restores the plain colors of the
            // active cell, but only where an entered color is set.
            base.OnLeave(e);

            // デザイン時は処理しない
            if (this.DesignMode)
            {
                // Designer sessions skip the color reset.
                return;
            }

            
            // アクティブセルがある場合
            if (this.ActiveCell != null)
            {
                // SelriniaSheet の公開プロパティ EnteredBackColor が
                // Empty ではない場合
                if (this.Cells.ActiveCell.EnteredBackColor != Color.Empty)
                {
                    // BackColor の設定
                    this.Cells.ActiveCell.SetBaseBackColor(false, false);
                }
                // SelriniaSheet の公開プロパティ EnteredForeColor が
                // Empty ではない場合
                if (this.Cells.ActiveCell.EnteredForeColor != Color.Empty)
                {
                    // ForeColor の設定
                    this.Cells.ActiveCell.SetBaseForeColor(false, false);
                }
            }            
        }


        /// <summary>
        /// EnteredCell イベントをオーバーライドします。
        /// </summary>
        /// <param name="e">EventArgs　(対象外) </param>
        protected override void OnEnteredCell(EventArgs e)
        {
            // Base first, then the roll-back value and IME mode are captured for the new cell. The
            // colors are applied with fromOnEnterMethod false, so the entered color shows only if
            // the cell is editing or the sheet has focus.
            base.OnEnteredCell(e);

            // 変数の初期化
            _previousValue = null;

            // アクティブセルがある場合
            if (this.ActiveCell != null)
            {
                // 変数にセルの値を保存
                _previousValue = this.Cells.ActiveCell.Value;
            }

            // アクティブセルがある場合
            if (this.ActiveCell != null)
            {
                // 現在のアクティブセルの IME の状態を保存
                _saveImeMode = this.ActiveCell.ImeMode;
            }


            // アクティブセルがある場合
            if (this.ActiveCell != null)
            {
                // SelriniaSheet の公開プロパティ EnteredBackColor が
                // Empty ではない場合
                if (this.Cells.ActiveCell.EnteredBackColor != Color.Empty)
                {
                    // BackColor の設定
                    this.Cells.ActiveCell.SetBaseBackColor(true, false);
                }
                // SelriniaSheet の公開プロパティ EnteredForeColor が
                // Empty ではない場合
                if (this.Cells.ActiveCell.EnteredForeColor != Color.Empty)
                {
                    // ForeColor の設定
                    this.Cells.ActiveCell.SetBaseForeColor(true, false);
                }
            }
        }


        /// <summary>
        /// LeaveCellイベントをオーバーライドします。
        /// </summary>
        /// <param name="e">MLeaveCellEventArgs　(対象外) </param>
        protected override void OnLeaveCell(MLeaveCellEventArgs e)
        {
            // マウスのホイール操作でコンボボックスの値が
            // 変更される状態になっている場合は元に戻す
            if (_isDropDownComboListMouseWheelControl)
            {
                // Wheel-driven combo mode is ended here too, in case the user leaves the cell
                // without closing the drop-down.
                _isDropDownComboListMouseWheelControl = false;
                // Gives the mouse wheel back to every SelriniaForm, SelriniaFrame and
                // SelriniaPanel above the sheet.
                this.ParentMouseWheelControl(true);
                // Restores scrolling, undoing the ChangeValue switch made in OnCellNotify.
                this.MouseWheelAction = MouseWheelAction.VScroll;
            }


            // Modified の場合
            if (this.Modified == true)
            {
                // アクティブセルがあるなら
                if (this.ActiveCell != null)
                {
                    // ValueModified イベントの発生
                    this.OnValueModified(e);
                }
                // Modified を False にする
                this.Modified = false;
            }


            // The value check runs before the base handler and the color reset runs after it, each
            // against the sheet's ActiveCell at that moment.
            base.OnLeaveCell(e);

            // アクティブセルがある場合
            if (this.ActiveCell != null)
            {
                // SelriniaSheet の公開プロパティ EnteredBackColor が
                // Empty ではない場合
                if (this.Cells.ActiveCell.EnteredBackColor != Color.Empty)
                {
                    // BackColor の設定
                    this.Cells.ActiveCell.SetBaseBackColor(false, false);
                }
                // SelriniaSheet の公開プロパティ EnteredForeColor が
                // Empty ではない場合
                if (this.Cells.ActiveCell.EnteredForeColor != Color.Empty)
                {
                    // ForeColor の設定
                    this.Cells.ActiveCell.SetBaseForeColor(false, false);
                }
            }
        }


        /// <summary>
        /// EnterEdit イベントをオーバーライドします。
        /// </summary>
        /// <param name="e">MEnterEditEventArgs　(対象外) </param>
        protected override void OnEnterEdit(MEnterEditEventArgs e)
        {
            //
            // 保存しておいた ImeMode をセルに設定
            // （設定が正しく反映されない事があるので設定しておく）
            //
            if (this.ActiveCell.ImeMode != _saveImeMode)
            {
                // The remembered IME mode is reapplied before the base handler starts editing.
                this.ActiveCell.ImeMode = _saveImeMode;
            }

            // The base handler may set e.Cancel, which the negation below checks.
            base.OnEnterEdit(e);

            // _isNoEditStatePressMinusKey が True
            // （マイナス記号のみの入力状態かを表わす変数） なら
            if (_isNoEditStatePressMinusKey == true)
            {
                // e.Cancel が False なら
                if (e.Cancel == false)
                {
                    // 値 ＊-1 を行う（値が nullの場合は常に null）
                    double? currentValue = (double?)this.ActiveCell.Value;
                    // Multiplying the nullable by -1 leaves null as null; a value of -150 becomes
                    // 150. The value is written to the grid cell directly, not through
                    // SCell.Value.
                    this.ActiveCell.Value = currentValue * -1;
                }
                // _isNoEditStatePressMinusKey を False にして抜ける
                _isNoEditStatePressMinusKey = false;
            }
        }


        /// <summary>
        /// LeaveEditイベントをオーバーライドします。
        /// </summary>
        /// <param name="e">MLeaveEditEventArgs　(対象外) </param>
        protected override void OnLeaveEdit(MLeaveEditEventArgs e)
        {
            // 公開エディタが DateEditor クラスの場合
            if (this.ActiveCell.Editor is DateEditor)
            {
                // Clears a calendar-close flag that no ChangeModified consumed, so it cannot
                // trigger validation in a later edit.
                _isDropDownCalendarClose = false;
            }

            // Runs for every editor type, after the date flag is handled.
            base.OnLeaveEdit(e);
        }


        /// <summary>
        /// ColumnWidthChanged イベントをオーバーライドします。
        /// </summary>
        /// <param name="e">ResizedEventArgs　(対象外) </param>
        protected override void OnColumnWidthChanged(ResizedEventArgs e)
        {
            // Modified を False にする
            this.Modified = false;

            // A column resize clears Modified, so OnLeaveCell and OnValidated raise no
            // ValueModified until a new ChangeModified notification arrives.
            base.OnColumnWidthChanged(e);
        }


        /// <summary>
        /// RowHeightChanged イベントをオーバーライドします。
        /// </summary>
        /// <param name="e">MRowResizedEventArgs</param>
        protected override void OnRowHeightChanged(MRowResizedEventArgs e)
        {
            // Modified を False にする
            this.Modified = false;

            // Same reset for a row-height change.
            base.OnRowHeightChanged(e);
        }


        /// <summary>
        /// CellNotify イベントをオーバーライドします。
        /// </summary>
        /// <param name="e">MCellNotifyEventArgs　(対象外) </param>
        protected override void OnCellNotify(MCellNotifyEventArgs e)
        {
            #region CellNotify イベント内容

            //
            // 変更されている場合
            //
            if (e.Name == CellNotifyEvents.ChangeModified)
            {
                // This is the only place in this class that sets Modified for ordinary edits;
                // OnLeaveCell and OnValidated read it.
                this.Modified = true;
            }

            // コンボボックスの場合
            if (this[e.Position].Editor is SuperiorComboEditor)
            {
                // コンボボックスが閉じた場合
                if (e.Name == CellNotifyEvents.ComboDropClose)
                {
                    // コンボボックスが閉じたのを通知するフラグを True にする
                    _isDropDownComboListClose = true; 

                    // Validate実行
                    this.FindForm().Validate();

                    // コンボボックスが閉じたのを通知するフラグを False にする
                    _isDropDownComboListClose = false;
                }

                // 遷移の理由を変数に保存
                _comboDropCloseAction = e.Name;

                // マウスホイールの動作でコンボボックスが動作した場合は、
                // 親のマウスホイール処理を止めて、ホイールで値を変更する状態にする
                if (this.MouseWheelAction == MouseWheelAction.VScroll &&
                    e.Name == CellNotifyEvents.ComboDropSpin)
                {
                    // The first wheel spin over a combo in scroll mode turns wheel handling off in
                    // the parents and makes the wheel change the value. The matching close below,
                    // or OnLeaveCell, turns it back.
                    _isDropDownComboListMouseWheelControl = true;
                    // 親にマウスホイール関連の処理を通知
                    this.ParentMouseWheelControl(false);

                    // VScroll から ChangeValue に変更
                    this.MouseWheelAction = MouseWheelAction.ChangeValue;
                }
                // マウスホイールの操作でコンボボックスが動作した後、
                // コンボボックスが閉じたのを契機に元の状態に戻す処理
                else if (_isDropDownComboListMouseWheelControl == true &&
                         e.Name == CellNotifyEvents.ComboDropClose)
                {
                    // Runs only after a wheel spin set the flag. The close notification first runs
                    // the Validate above, then this branch restores parent wheel handling and
                    // scrolling.
                    _isDropDownComboListMouseWheelControl = false;
                    this.ParentMouseWheelControl(true);
                    // ChangeValue から VScroll に変更
                    this.MouseWheelAction = MouseWheelAction.VScroll;
                }
            }
            // チェックボックスの場合
            else if (this[e.Position].Editor is CheckBoxEditor)
            {
                // クリックの場合
                if (e.Name == CellNotifyEvents.Clicked)
                {
                    // Validate実行
                    this.FindForm().Validate();
                }
            }
            // ラジオグループの場合
            else if (this[e.Position].Editor is RadioGroupEditor)
            {
                // クリックの場合
                if (e.Name == CellNotifyEvents.Clicked)
                {
                    // Validate実行
                    this.FindForm().Validate();
                }
            }
            // 公開エディタが DateEditor クラスの場合
            else if (this[e.Position].Editor is DateEditor)
            {
                // カレンダーが閉じた場合
                if (e.Name == CellNotifyEvents.ComboDropClose)
                {
                    // カレンダーが閉じた時のフラグを True に変更
                    _isDropDownCalendarClose = true;
                }

                // カレンダーから値が変更された場合
                if (e.Name == CellNotifyEvents.ChangeModified &&
                    _isDropDownCalendarClose == true)
                {
                    // カレンダーが閉じた時のフラグを False に変更
                    _isDropDownCalendarClose = false;
                    // Validate実行
                    this.FindForm().Validate();
                }
            }
            // 公開エディタが ButtonEditor クラスの場合
            else if (this[e.Position].Editor is ButtonEditor)
            {
                // クリックの場合
                if (e.Name == CellNotifyEvents.Clicked)
                {
                    // Validate実行
                    this.FindForm().Validate();
                }
            }
            #endregion

            // セルの通知イベントを発生させる
            base.OnCellNotify(e);
        }


        /// <summary>
        /// ProcessCmdKeyをオーバーライドして、Delete キー、Enter キー、Esc キー、方向キー（左、上）、
        /// 数値入力ボックスの Delete キーの入力されたときの処理を指定します。　
        /// </summary>
        /// <param name="msg">FormのWindow メッセージを表わす Message、参照渡しで渡されたもの　(実質対象外) </param>
        /// <param name="keyData">処理するキーの値</param>
        /// <returns>true 指定したキーは処理される false キーは処理されない</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            #region Delete キーが押された場合

            // Delete キー
            if (keyData == Keys.Delete &&
               this.EditState == false &&
               this.SelectionType == SelectionType.Cell)
            {
                // ビューモードがモードレス か または要求イベントで編集ができない場合
                if (this.ViewMode == MViewMode.Modeless || this.ViewMode == MViewMode.Event)
                {
                    // アクティブセルが選択状態で Delete キーが入力されても何もしない
                    return true;
                }
            }

            #endregion

            #region Enter キーが押された場合

            // This branch matches only a bare Enter; Shift+Enter is left to the registered
            // shortcut. Only when the sheet itself does not handle Enter and the hosting SelriniaForm
            // does not either is the press turned into a click on the form's AcceptButton.
            if ((keyData & Keys.KeyCode) == Keys.Enter &&
                (keyData & Keys.Modifiers) == Keys.None)
            {
                // アクティブなフォームを取得
                Form form = this.FindForm();

                // シートのプロパティ ProcessReturnKey が　False
                // かつアクティブなフォームの AcceptButton プロパティの値がNULL ではない かつ
                // アクティブなフォームの ProcessReturnKey プロパティが False （Keys.None）の場合
                if (form is SelriniaForm &&
                    form.AcceptButton != null &&
                    ((SelriniaForm)form).ProcessReturnKey == System.Windows.Forms.Keys.None &&
                    this.ProcessReturnKey == false)
                {
                    // AcceptButton のイベントを発生させる
                    form.AcceptButton.PerformClick();
                    // Returning true keeps this Enter from reaching base.ProcessCmdKey once the
                    // AcceptButton has been clicked.
                    return true;
                }
            }

            #endregion

            #region Escキーが押された場合

            // Escape is passed through unchanged unless the form is an SelriniaForm with a
            // CancelButton.
            if ((keyData & Keys.KeyCode) == Keys.Escape &&
                (keyData & Keys.Modifiers) == Keys.None)
            {
                // アクティブなフォームを取得
                Form form = this.FindForm();
                
                // アクティブなフォームの CancelButton プロパティの値がNULL ではない場合
                if (form is SelriniaForm && form.CancelButton != null)
                {
                    // CancelButtonがイベントを発生させて、フォームを閉じる
                    form.CancelButton.PerformClick();
                    // Returning true keeps this Escape from reaching the base handler once the
                    // CancelButton has been clicked.
                    return true;
                }
            }

            #endregion

            #region 左矢印キー か 上矢印キー が押された場合

            // ret becomes true only in the number-editor rules below. The arrow handling never
            // sets it, so arrow keys always go on to the base handler after any selection change.
            bool ret = false;
            
            // アクティブセルがあり、
            // ExitOnArrows プロパティが true で編集モードの場合
            if (this.ActiveCell != null && this.ExitOnArrows == true &&
                this.EditState)
            {
                // 左矢印キー　または　上矢印キー が押された場合
                Keys keyCode = keyData & Keys.KeyCode;
                // Modifier bits are split off so that a Shift, Ctrl or Alt combination does not
                // match.
                Keys keyModifier = keyData & Keys.Modifiers;

                // 左矢印キーを押した場合
                if (keyCode == Keys.Left && keyModifier == Keys.None)
                {
                    // テキストボックスの場合
                    if (this.ActiveCell.Editor is TextEditor)
                    {
                        // Left with the whole text selected: the caret moves to the start and the
                        // selection is cleared before the base handler sees the key.
                        TextEditor editor = (TextEditor)this.ActiveCell.Editor;
                        // 文字列全体が選択されている状態の場合
                        if (editor.SelectedText == this.ActiveCell.Text)
                        {
                            // 文字列の開始位置を先頭に指定
                            editor.SelectionStart = 0;
                            // 全てが選択されているのを解除
                            editor.SelectionLength = 0;
                        }
                    }
                    // 数値入力ボックスの場合
                    else if (this.ActiveCell.Editor is NumberEditor)
                    {
                        // Same collapse for a number editor; the comparison is with the cell's
                        // full display text.
                        NumberEditor editor = (NumberEditor)this.ActiveCell.Editor;
                        // 文字列全体が選択されている状態の場合
                        if (editor.SelectedText == this.ActiveCell.Text)
                        {
                            // 文字列の開始位置を先頭に指定
                            editor.SelectionStart = 0;
                            // 全てが選択されているのを解除
                            editor.SelectionLength = 0;
                        }
                    }
                    // 日付入力ボックスの場合
                    else if (this.ActiveCell.Editor is DateEditor)
                    {
                        // Same collapse for a date editor.
                        DateEditor editor = (DateEditor)this.ActiveCell.Editor;
                        // 文字列全体が選択されている状態の場合
                        if (editor.SelectedText == this.ActiveCell.Text)
                        {
                            // 文字列の開始位置を先頭に指定
                            editor.SelectionStart = 0;
                            // 全てが選択されているのを解除
                            editor.SelectionLength = 0;
                        }
                    }
                    // 連想配列のコンボボックスの場合
                    else if (this.ActiveCell.Editor is SuperiorComboEditor)
                    {
                        // Non-editable combos are left alone; only editable ones get the selection
                        // collapsed.
                        SuperiorComboEditor editor = (SuperiorComboEditor)this.ActiveCell.Editor;
                        // Editable　が False の場合は対象外
                        // 文字列全体が選択されている状態の場合
                        if (editor.SelectedText == this.ActiveCell.Text && editor.Editable)
                        {
                            // 文字列の開始位置を先頭に指定
                            editor.SelectionStart = 0;
                            // 全てが選択されているのを解除
                            editor.SelectionLength = 0;
                        }
                    }
                }
                // 上矢印キーを押した場合
                else if (keyCode == Keys.Up && keyModifier == Keys.None)
                {
                    // テキストボックスの場合
                    if (this.ActiveCell.Editor is TextEditor)
                    {
                        // Up collapses the selection only in a multi-line text editor with all
                        // text selected.
                        TextEditor editor = (TextEditor)this.ActiveCell.Editor;
                        // 文字列全体が選択されている状態の場合
                        if (editor.SelectedText == this.ActiveCell.Text &&
                            editor.MultiLine)
                        {
                            // 文字列の開始位置を先頭に指定
                            editor.SelectionStart = 0;
                            // 全てが選択されているのを解除
                            editor.SelectionLength = 0;
                        }
                    }
                }
            }

            #endregion

            #region アクティブセルの公開エディタが数値入力ボックスの場合

            // Number-editor key rules: Delete/Backspace, Ctrl+X and minus. Any of them that acts
            // sets ret to true and the key stops here.
            if (this.ActiveCell != null && this.ActiveCell.Editor is NumberEditor)
            {
                Keys keyCode = keyData & Keys.KeyCode;
                Keys keyModifier = keyData & Keys.Modifiers;

                #region Delete キーが押された場合

                // Both Delete and Backspace enter this branch, but only without modifiers do they
                // act.
                if (keyCode == Keys.Delete || keyCode == Keys.Back)
                {
                    // With modifiers, nothing here acts and ret stays false.
                    if (keyModifier == Keys.None)
                    {
                        // 数値入力ボックスの取得
                        NumberEditor editor = (NumberEditor)this.ActiveCell.Editor;

                        // 数値入力ボックスのプロパティ「ClearAction」が「空入力状態」の場合
                        if (editor.ClearAction == ClearAction.EmptyInput &&
                            this.EditState == true &&
                            (editor.ReadOnly == false && (
                                editor.SelectedText == this.ActiveCell.Text ||
                                editor.SelectionStart == 0 &&
                                this.ActiveCell.Text.Length == 1 &&
                                keyCode == Keys.Delete ||
                                editor.SelectionStart == 1 &&
                                this.ActiveCell.Text.Length == 1 &&
                                keyCode == Keys.Back)))
                        {
                            // EmptyInput applies in edit mode on a writable editor when all text
                            // is selected, or when the text is one character and Delete is pressed
                            // before it or Backspace after it. For example, "5" with the caret at
                            // 0 plus Delete clears the input. Modified makes the next leave raise
                            // ValueModified.
                            this.KeyAction(MKeyAction.Clear);
                            this.Modified = true;
                            ret = true;
                        }
                        // 数値入力ボックスのプロパティ「ClearAction」が「非表示」の場合
                        else if (editor.ClearAction == ClearAction.Hide &&
                                   this.EditState == false &&
                                   editor.ReadOnly == false &&
                                   this.ActiveCell.Enabled &&
                                   this.EditType == EditType.Normal &&
                                   (this.ActiveCell.Lock == false || (
                                    this.ActiveCell.Lock == true &&
                                    this.Protect == false)))
                        {
                            // Delete キーの場合
                            // 0 を格納
                            if (keyCode == Keys.Delete)
                            {
                                // Hide applies outside edit mode on an enabled, writable cell in
                                // normal edit type that is unlocked or not protected. Delete
                                // stores 0 directly, without entering edit mode.
                                this.Cells.ActiveCell.Value = 0m;
                                this.Modified = true;
                                ret = true;
                            }
                            // Back キーの場合
                            // 編集を開始してから値をクリアする
                            else if (keyCode == Keys.Back)
                            {
                                // Backspace opens the editor first so that Clear acts on the
                                // input, then marks the cell modified.
                                this.KeyAction(MKeyAction.BeginEdit);
                                this.KeyAction(MKeyAction.Clear);
                                this.Modified = true;
                                ret = true;
                            }
                        }
                    }
                }

                #endregion

                #region x キーと Control キーが押された場合

                else if (keyCode == Keys.X && keyModifier == Keys.Control)
                {
                    // 数値入力ボックスの取得
                    NumberEditor editor = (NumberEditor)this.ActiveCell.Editor;

                    // 数値入力ボックスのプロパティ「ClearAction」が「空入力状態」の場合に許可
                    if (editor.ClearAction == ClearAction.EmptyInput &&
                        this.EditState == true &&
                        editor.ReadOnly == false &&
                        editor.SelectedText == this.ActiveCell.Text &&
                        editor.SelectedText != string.Empty)
                    {
                        // クリップボードに格納
                        Clipboard.SetText(editor.SelectedText);

                        // Only an entire, non-empty selection in edit mode is cut: the text goes
                        // to the clipboard, then the input is cleared.
                        this.KeyAction(MKeyAction.Clear);
                        this.Modified = true;
                        ret = true;
                    }
                }

                #endregion

                #region キーが「-」か「-(テンキー)」の場合

                else if (keyCode == Keys.OemMinus || keyCode == Keys.Subtract)
                {
                    // In edit mode a negative value swallows the minus key. Outside edit mode, a
                    // negative value only sets the pending-negation flag and the key goes on to
                    // the base handler; OnEnterEdit then negates the value.
                    if (keyModifier == Keys.None)
                    {
                        // 数値入力ボックスの取得
                        NumberEditor editor = (NumberEditor)this.ActiveCell.Editor;

                        // 編集モードに移行している場合
                        if (this.EditState == true)
                        {
                            // ReadOnly プロパティが
                            // False で
                            // セルの値が -n の場合
                            if (editor.ReadOnly == false &&
                                (double?)this.ActiveCell.Value < 0)
                            {
                                // 「n」 + 「-」を押した場合
                                if (editor.SelectedText.Contains("-"))
                                {
                                    // Shrinks the selection by one and moves its start by one, so
                                    // "-150" selected from 0 with length 4 becomes "150" from 1
                                    // with length 3.
                                    editor.SelectionLength -= 1;
                                    editor.SelectionStart += 1;
                                }
                                // Set whenever the value is negative and writable, even if the
                                // selection has no minus sign, so minus cannot be typed into a
                                // negative value in edit mode.
                                ret = true;
                            }
                        }
                        // ただ移動してきた場合かつ
                        // ReadOnly プロパティが
                        // False で
                        // Enabled プロパティが
                        // True で
                        // EditType プロパティが
                        // Normal で
                        // SCell のプロパティ「Lock」の値が False または( True かつ SelriniaSheet の Protect プロパティが　False）の場合
                        else if (
                            this.EditState == false &&
                            editor.ReadOnly == false &&
                            this.ActiveCell.Enabled &&
                            this.EditType == EditType.Normal &&
                            (this.ActiveCell.Lock == false || (
                                this.ActiveCell.Lock == true &&
                                this.Protect == false)))
                        {
                            // シートの現在のアクティブセルの値が -n の場合
                            if ((decimal?)this.Cells.ActiveCell.Value < 0)
                            {
                                // 「-」のみの入力状態を表わす変数を　True に設定
                                _isNoEditStatePressMinusKey = true;
                            }
                        }
                    }
                }

                #endregion
            }

            #endregion

            // A rule above handled the key; skipping the base keeps the grid from handling it a
            // second time.
            if (ret == true)
            {
                return true;
            }

            // Keys no rule above handled get the grid's default processing.
            return base.ProcessCmdKey(ref msg, keyData);
        }


        /// <summary>
        /// MRowInserted イベントをオーバーライドします。
        /// </summary>
        /// <param name="e">MRowInsertedEventArgs　(対象外) </param>
        protected override void OnMRowInserted(MRowInsertedEventArgs e)
        {
            // The base inserts the rows first; then every SCell from the first inserted multi-row
            // onward is pointed at the grid cell now at its position.
            base.OnMRowInserted(e);

            // ベースセルを更新
            this.RefreshBaseCell(e.Start);
      }


        /// <summary>
        /// MRowRemoved イベントをオーバーライドします。
        /// </summary>
        /// <param name="e">MRowRemovedEventArgs　(対象外) </param>
        protected override void OnMRowRemoved(MRowRemovedEventArgs e)
        {
            // After removal, SCells from the first removed index onward are re-pointed in the same
            // way.
            base.OnMRowRemoved(e);

            // ベースセルを更新
            this.RefreshBaseCell(e.Start);
        }


        /// <summary>
        /// ベースセルを更新します。
        /// </summary>
        /// <param name="startMRowIndex">更新を開始する複行</param>
        private void RefreshBaseCell(int startMRowIndex)
        {
            // Walks every multi-row from startMRowIndex to the end over the template's columns and
            // rows; cells with no SCell in their Tag are skipped.
            for (int iM = startMRowIndex; iM < this.MRows.Count; iM++)
            {
                for (int ix = 0; ix < this.TCells.MaxColumns; ix++)
                {
                    for (int iy = 0; iy < this.TCells.MaxRows; iy++)
                    {
                        MCell mCell = this[iM, ix, iy];
                        if (mCell.Tag is SCell)
                        {
                            SCell sCell = (SCell)mCell.Tag;
                            // Only the base cell reference is replaced; the editor and settings
                            // captured at construction stay as they were.
                            sCell.SetBaseCell(mCell);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// 親にマウスホイール処理の有効・無効を設定します。
        /// </summary>
        /// <param name="enabled">マウスホイール処理を有効にするか否かを示す値</param>
        private void ParentMouseWheelControl(bool enabled)
        {
            // Every SelriniaForm, SelriniaFrame and SelriniaPanel up the parent chain is switched, not just the
            // nearest one.
            for (Control ctl = this.Parent; ctl != null; ctl = ctl.Parent)
            {
                // Other container types in the chain are passed over; the walk ends at the
                // top-level control.
                if (ctl is SelriniaForm)
                {
                    ((SelriniaForm)ctl).EnabledMouseWheel = enabled;
                }
                else if (ctl is SelriniaFrame)
                {
                    ((SelriniaFrame)ctl).EnabledMouseWheel = enabled;
                }
                else if (ctl is SelriniaPanel)
                {
                    ((SelriniaPanel)ctl).EnabledMouseWheel = enabled;
                }
            }
        }

        #endregion
        
        #region イベントハンドラ

        /// <summary>
        /// Empty body; the EnteredCell work is done in OnEnteredCell.
        /// </summary>
        private void dummy_EnteredCell(object sender, EventArgs e)
        {
        }

        private void dummy_EnterEdit(object sender, MEnterEditEventArgs e)
        {
        }

        private void dummy_LeaveCell(object sender, MLeaveCellEventArgs e)
        {
        }

        private void dummy_LeaveEdit(object sender, MLeaveEditEventArgs e)
        {
        }

        private void dummy_CellNotify(object sender, MCellNotifyEventArgs e)
        {
        }

        private void dummy_MRowInserted(object sender, MRowInsertedEventArgs e)
        {
        }

        private void dummy_MRowRemoved(object sender, MRowRemovedEventArgs e)
        {
        }

        #endregion

        #region イベント

        /// <summary>
        /// ユーザー インターフェイス (UI) を通じて Value プロパティの値が変更された場合に発生します。
        /// </summary>
        [Description("ユーザー インターフェイス (UI) を通じて Value プロパティの値が変更された場合に発生します。")]
        [Category("プロパティ変更")]
        public event EventHandler ValueModified;

        #endregion

        #endregion

        #region 入れ子クラス

        /// <summary>
        /// テンプレートのセル情報を格納するクラス
        /// </summary>
        public class TemplateCellCollection
        {
            /// <summary>
            /// Owner sheet whose Template is captured on each Initialize.
            /// </summary>
            private SelriniaSheet _selriniaSheet;
            /// <summary>
            /// Template captured by Initialize; null before the first call.
            /// </summary>
            private Template _baseTemplate;
            /// <summary>
            /// Outer list indexed by column, inner lists by row, mirroring the template grid.
            /// </summary>
            private List<List<SCell>> _tCellList;


            /// <summary>
            /// TemplateCellCollection クラスのインスタンスを初期化します。
            /// </summary>
            /// <param name="owner">SelriniaSheet クラスのインスタンス</param>
            public TemplateCellCollection(SelriniaSheet owner)
            {
                // Only the owner and the empty list are set up here; the template is read later.
                _selriniaSheet = owner;
                _tCellList = new List<List<SCell>>();
            }


            /// <summary>
            /// テンプレートのセル情報を格納したコレクションを取得します。
            /// </summary>
            /// <param name="columnIndex">列のインデックス</param>
            /// <param name="rowIndex">行のインデックス</param>
            /// <returns>テンプレートのセル情報を格納したSCell</returns>
            public SCell this[int columnIndex, int rowIndex]
            {
                get
                {
                    // Indices must fall inside the captured template. For a template of three
                    // columns, a columnIndex of 3 or -1 leaves sCell null and throws.
                    SCell sCell = null;
                    if (-1 < columnIndex && columnIndex < _baseTemplate.Cells.MaxColumns &&
                        -1 < rowIndex && rowIndex < _baseTemplate.Cells.MaxRows)
                    {
                        sCell = _tCellList[columnIndex][rowIndex];
                    }
                    if (sCell == null)
                    {
                        // The exception carries no parameter name, only the range message.
                        throw new ArgumentOutOfRangeException(null, "指定された引数は、有効な値の範囲内にありません。");
                    }
                    return sCell;
                }
            }


            /// <summary>
            /// テンプレートのセル情報を格納したコレクションを取得します。
            /// </summary>
            /// <param name="cellKey">コントロール名</param>
            /// <returns>テンプレートのセル情報を格納したSCell</returns>
            public SCell this[string cellKey]
            {
                get
                {
                    SCell sCell = null;
                    // A null key, or one that no template cell has, leaves sCell null and throws
                    // ArgumentException with the key in the message.
                    if (cellKey != null)
                    {
                        for (int ix = 0; ix < _baseTemplate.Cells.MaxColumns; ix++)
                        {
                            for (int iy = 0; iy < _baseTemplate.Cells.MaxRows; iy++)
                            {
                                if (_baseTemplate.Cells[ix, iy].Key == cellKey)
                                {
                                    sCell = _tCellList[ix][iy];
                                    // Leaves the row loop; the check below leaves the column loop,
                                    // so the first match column by column wins.
                                    break;
                                }
                            }
                            if (sCell != null)
                            {
                                break;
                            }
                        }
                    }

                    if (sCell == null)
                    {
                        throw new ArgumentException("'cellKey' に無効な値 '" + cellKey + "' が設定されました。");
                    }
                    return sCell;
                }
            }


            /// <summary>
            /// スプレッドシートでの表示に必要な情報を初期化します。
            /// </summary>
            internal void Initialize()
            {
                // The template is read at call time. Each call discards the earlier template
                // SCells, so settings made on them fall back to the defaults of the TCell
                // constructor.
                _baseTemplate = _selriniaSheet.Template;
                _tCellList.Clear();
                for (int ix = 0; ix < _baseTemplate.Cells.MaxColumns; ix++)
                {
                    _tCellList.Add(new List<SCell>());
                    for (int iy = 0; iy < _baseTemplate.Cells.MaxRows; iy++)
                    {
                        TCell templ = _baseTemplate.Cells[ix, iy];
                        // Each template SCell wraps its TCell and takes its colors; the entered
                        // colors start as Empty.
                        _tCellList[ix].Add(new SCell(_selriniaSheet, templ));
                    }
                }
            }


            /// <summary>
            /// テンプレートを取得します。
            /// </summary>
            internal Template BaseTemplate
            {
                // Used by GetPosition to search keys in the same template the list was built from.
                get { return _baseTemplate; }
            }


            /// <summary>
            /// 最大の列数を取得します。
            /// </summary>
            public int MaxColumns
            {
                // Reads the captured template, so it works only after Initialize.
                get { return _baseTemplate.Cells.MaxColumns; }
            }


            /// <summary>
            /// 最大の行数を取得します。
            /// </summary>
            public int MaxRows
            {
                // Same dependency on Initialize as MaxColumns.
                get { return _baseTemplate.Cells.MaxRows; }
            }
        }


        /// <summary>
        /// シートのセル情報を格納するクラス
        /// </summary>
        public class SheetCellCollection
        {
            /// <summary>
            /// Owner sheet; the collection keeps no per-cell state of its own.
            /// </summary>
            private SelriniaSheet _selriniaSheet;


            /// <summary>
            /// SheetCellCollection クラスのインスタンスを初期化します。
            /// </summary>
            /// <param name="owner">SelriniaSheet クラスのインスタンス</param>
            public SheetCellCollection(SelriniaSheet owner)
            {
                // SCells live in the grid cells' Tags, not in this object.
                _selriniaSheet = owner;
            }


            /// <summary>
            /// シートのセル情報を格納したSCellを取得します。
            /// </summary>
            /// <param name="mRowIndex">複行のインデックス</param>
            /// <param name="columnIndex">列のインデックス</param>
            /// <param name="rowIndex">行のインデックス</param>
            /// <returns>シートのセル情報を格納したSCell</returns>
            public SCell this[int mRowIndex, int columnIndex, int rowIndex]
            {
                get
                {
                    SCell sCell = null;
                    // The template SCell is looked up each time, even though it is needed only to
                    // create the wrapper, so out-of-range indices throw there too.
                    MCell mCell = _selriniaSheet[mRowIndex, columnIndex, rowIndex];
                    SCell tCell = _selriniaSheet.TCells[columnIndex, rowIndex];
                    if ((mCell.Tag is SCell) == false)
                    {
                        // Created once per grid cell. A Tag holding anything other than an SCell
                        // is replaced, and the template's current settings are copied in.
                        mCell.Tag = new SCell(_selriniaSheet, mCell, tCell);
                    }
                    sCell = (SCell)mCell.Tag;
                    return sCell;
                }
            }


            /// <summary>
            /// シートのセル情報を格納したSCellを取得します。
            /// </summary>
            /// <param name="mRowIndex">複行のインデックス</param>
            /// <param name="cellKey">テンプレートのコントロール名</param>
            /// <returns>シートのセル情報を格納したSCell</returns>
            public SCell this[int mRowIndex, string cellKey]
            {
                get
                {
                    SCell sCell = null;
                    // Key-based lookup; an unknown key throws from the template indexer.
                    MCell mCell = _selriniaSheet[mRowIndex, cellKey];
                    SCell tCell = _selriniaSheet.TCells[cellKey];
                    if ((mCell.Tag is SCell) == false)
                    {
                        // Same lazy creation as the index-based indexer.
                        mCell.Tag = new SCell(_selriniaSheet, mCell, tCell);
                    }
                    sCell = (SCell)mCell.Tag;
                    return sCell;
                }
            }


            /// <summary>
            /// スプレッドシート上でアクティブなセル情報を取得します。
            /// </summary>
            public SCell ActiveCell
            {
                get
                {
                    SCell sCell = null;
                    if (_selriniaSheet.ActiveCell != null)
                    {
                        // Returns null when the sheet has no active cell; otherwise the SCell of
                        // the active position, created if needed.
                        MPosition position = _selriniaSheet.ActivePosition;
                        int mRow = position.MRow;
                        int columnIndex = _selriniaSheet.ActivePosition.Column;
                        int rowIndex = _selriniaSheet.ActivePosition.Row;

                        MCell mCell = _selriniaSheet[mRow, columnIndex, rowIndex];
                        SCell tCell = _selriniaSheet.TCells[columnIndex, rowIndex];
                        // Reading ActiveCell can therefore create an SCell for the active grid
                        // cell.
                        if ((mCell.Tag is SCell) == false)
                        {
                            mCell.Tag = new SCell(_selriniaSheet, mCell, tCell);
                        }
                        sCell = (SCell)mCell.Tag;
                    }
                    return sCell;
                }

            }
        }


        /// <summary>
        /// 各セルの設定を格納するクラス
        /// </summary>
        public class SCell
        {
            #region フィールド

            /// <summary>
            /// Plain background color this SCell writes back when the entered color does not apply.
            /// </summary>
            private Color _backColor;
            private Color _foreColor;
            /// <summary>
            /// Color.Empty means no entered color; callers test this before applying entered
            /// colors.
            /// </summary>
            private Color _enteredBackColor;
            private Color _enteredForeColor;
            /// <summary>
            /// When false, an empty commit in OnValueModified restores the previous value.
            /// </summary>
            private bool _acceptsNull;
            /// <summary>
            /// Zero means no explicit length; OnValueModified then uses the number display format's
            /// digits for number cells.
            /// </summary>
            private int _inputLength;
            private int _inputLineCount;
            private string _inputFormat;
            private InvalidCharsType _invalidCharsType;
            private ValueTypeItem _valueType;
            private SelriniaSheet _selriniaSheet;
            /// <summary>
            /// Editor captured at construction; the type tests in every property use it.
            /// </summary>
            private GridEditor _baseCellEditor;
            /// <summary>
            /// Holds either a TCell for a template wrapper or an MCell for a sheet wrapper;
            /// BaseCellValue and BaseCellText dispatch on its type.
            /// </summary>
            private object _baseCell;

            #endregion

            #region コンストラクタ

            /// <summary>
            /// SCell クラスのインスタンスを初期化します。
            /// </summary>
            /// <param name="owner">SelriniaSheet クラスのインスタンス</param>
            /// <param name="baseTCell">テンプレートのセル</param>
            public SCell(SelriniaSheet owner, TCell baseTCell)
            {
                // Template wrapper: colors come from the TCell and the entered colors start as
                // Empty. AcceptsNull starts true only for text, number, date and combo editors.
                _selriniaSheet = owner;
                _baseCell = baseTCell;

                _baseCellEditor = baseTCell.Editor;
                // ベース位置 の背景色
                _backColor = baseTCell.BackColor;
                // ベース位置 の前景色
                _foreColor = baseTCell.ForeColor;
                // ベース位置 の入力済み時の背景色 ＊Empty
                _enteredBackColor = Color.Empty;
                // ベース位置 の入力済み時の前景色 ＊Empty
                _enteredForeColor = Color.Empty;


                // ベース位置の公開エディタが TextEditor または NumberEditor または DateEditor または SuperiorComboEditor
                // の場合
                if (_baseCellEditor is TextEditor || _baseCellEditor is NumberEditor ||
                    _baseCellEditor is DateEditor || _baseCellEditor is SuperiorComboEditor)
                {
                    // 空で確定する
                    _acceptsNull = true;
                }
                else
                {
                    // 空で確定しない
                    _acceptsNull = false;
                }
                // セルの最大表示文字数　＊0
                _inputLength = 0;
                // セルの改行最大表示数　＊0
                _inputLineCount = 0;
                // セルの書式 ＊string.Empty
                _inputFormat = string.Empty;
                // セルの無効な文字　＊None
                _invalidCharsType = InvalidCharsType.None;
                // セルに入力する値の型　＊String
                _valueType = ValueTypeItem.String;
            }


            /// <summary>
            /// SCell クラスのインスタンスを初期化します。
            /// </summary>
            /// <param name="owner">SelriniaSheet クラスのインスタンス</param>
            /// <param name="baseMCell">シートのセル</param>
            /// <param name="templateSCell">テンプレートのセルの SCell</param>
            public SCell(SelriniaSheet owner, MCell baseMCell, SCell templateSCell)
            {
                // Sheet wrapper: every setting is copied from the template SCell at that moment,
                // so later template changes do not reach wrappers that already exist.
                _selriniaSheet = owner;
                _baseCell = baseMCell;

                _baseCellEditor = baseMCell.Editor;
                // ベース位置 の背景色
                _backColor = templateSCell.BackColor;
                // ベース位置 の前景色
                _foreColor = templateSCell.ForeColor;
                // ベース位置 の入力済み時の背景色
                _enteredBackColor = templateSCell.EnteredBackColor;
                // ベース位置 の入力済み時の前景色
                _enteredForeColor = templateSCell.EnteredForeColor;
                // 空で確定するか
                _acceptsNull = templateSCell.AcceptsNull;
                // セルの最大表示文字数
                _inputLength = templateSCell.InputLength;
                // セルの改行最大表示数
                _inputLineCount = templateSCell.InputLineCount;
                // セルの書式
                _inputFormat = templateSCell.InputFormat;
                // セルの無効な文字
                _invalidCharsType = templateSCell.InvalidCharsType;
                // セルに入力する値の型
                _valueType = templateSCell.ValueType;
            }

            #endregion

            #region プロパティ

            /// <summary>
            /// ベースセルの値を変更できます。
            /// </summary>
            /// <param name="baseMCell">ベースセルの値</param>
            internal void SetBaseCell(MCell baseMCell)
            {
                // Called by RefreshBaseCell after rows move; only the cell reference changes.
                _baseCell = baseMCell;
            }

            /// <summary>
            /// セルの種類を取得します。　＊ReadOnly
            /// </summary>
            public CellTypeItem CellType
            {
                get
                {
                    // Based on the editor captured at construction; any editor type not listed
                    // gives Unknown.
                    CellTypeItem ret = CellTypeItem.Unknown;
                    if (_baseCellEditor is TextEditor)
                    {
                        ret = CellTypeItem.TextBox;
                    }
                    else if (_baseCellEditor is NumberEditor)
                    {
                        ret = CellTypeItem.NumberBox;
                    }
                    else if (_baseCellEditor is DateEditor)
                    {
                        ret = CellTypeItem.DateBox;
                    }
                    else if (_baseCellEditor is SuperiorComboEditor)
                    {
                        ret = CellTypeItem.ComboBox;
                    }
                    else if (_baseCellEditor is CheckBoxEditor)
                    {
                        ret = CellTypeItem.CheckBox;
                    }
                    else if (_baseCellEditor is RadioGroupEditor)
                    {
                        ret = CellTypeItem.RadioGroup;
                    }
                    else if (_baseCellEditor is LabelEditor)
                    {
                        ret = CellTypeItem.Label;
                    }
                    else if (_baseCellEditor is ButtonEditor)
                    {
                        ret = CellTypeItem.Button;
                    }
                    return ret;
                }
            }


            /// <summary>
            /// セルの背景色を取得または設定します。
            /// </summary>
            public Color BackColor
            {
                get { return _backColor; }
                set
                {
                    // The new color is stored and then applied with the cell's current focus
                    // state; when that is true, an entered color still takes precedence.
                    _backColor = value;
                    this.SetBaseBackColor(this.Focused, false);
                }
            }


            /// <summary>
            /// セルの前景色を取得または設定します。
            /// </summary>
            public Color ForeColor
            {
                get { return _foreColor; }
                set
                {
                    // Stored, then applied the same way as BackColor.
                    _foreColor = value;
                    this.SetBaseForeColor(this.Focused, false);
                }
            }


            /// <summary>
            /// セルが入力済み状態のときの背景色を取得または設定します。
            /// </summary>
            public Color EnteredBackColor
            {
                get { return _enteredBackColor; }
                set
                {
                    // Changing the entered color repaints at once only when the cell is focused or
                    // editing.
                    _enteredBackColor = value;
                    this.SetBaseBackColor(this.Focused, false);
                }
            }


            /// <summary>
            /// セルが入力済み状態のときの前景色を取得または設定します。
            /// </summary>
            public Color EnteredForeColor
            {
                get { return _enteredForeColor; }
                set
                {
                    // Same pattern as EnteredBackColor, for the foreground.
                    _enteredForeColor = value;
                    this.SetBaseForeColor(this.Focused, false);
                }
            }


            /// <summary>
            /// 移動元のセルが入力済み状態のときのバックカラー用関数
            /// </summary>
            /// <param name="entered">入力済み状態かを判断する値</param>
            /// <param name="fromOnEnterMethod">
            ///     <para>Enter メソッドから呼ばれたかを判断する値</para>
            ///     <para>※true: OnEnter メソッドからコールされた</para>
            ///     <para>※false: それ以外からコールされた</para>
            /// </param>
            internal void SetBaseBackColor(bool entered, bool fromOnEnterMethod)
            {
                // A template wrapper always gets the plain color. For a sheet cell, the entered
                // color (falling back to plain when Empty) is used if entered is true and the cell
                // is editing, focused, or active with fromOnEnterMethod true. With entered yellow
                // and plain white: OnEnter gives yellow, OnLeaveCell gives white.
                if (_baseCell is MCell)
                {
                    // 編集中の場合は、アクティブセルに設定を行う
                    if (this.Editing)
                    {
                        // 入力済みでなければ
                        if (entered == false)
                        {
                            // While editing, the color goes to the sheet's active-cell object
                            // rather than the stored grid cell.
                            _selriniaSheet.ActiveCell.BackColor = _backColor;
                        }
                        // 入力済み状態でアクティブセルが選択された状態の処理
                        else
                        {
                            // EnteredBackColor が未設定の場合は、
                            // クラスの _backColor に格納された値に現在地の BackColor を設定する
                            if (_enteredBackColor == Color.Empty)
                            {
                                _selriniaSheet.ActiveCell.BackColor = _backColor;
                            }
                            // データクラスの EnteredBackColor が設定された場合、
                            // 優先させるため BackColor に設定
                            else
                            {
                                _selriniaSheet.ActiveCell.BackColor = _enteredBackColor;
                            }
                        }
                    }
                    // 編集中ではなく、スプレッドシート上の選択中が設定されているのを判断して、
                    // スプレッドシート上のセルが選択されている状態の操作を行う。
                    else if (this.Focused)
                    {
                        // 入力済みでなければ
                        if (entered == false)
                        {
                            ((MCell)_baseCell).BackColor = _backColor;
                            return;
                        }

                        // 入力済み状態でアクティブセルが選択された状態の処理
                        else
                        {
                            // EnteredBackColor が未設定の場合は、
                            // クラスの _backColor に格納された値に現在地の BackColor を設定する
                            if (_enteredBackColor == Color.Empty)
                            {
                                ((MCell)_baseCell).BackColor = _backColor;
                                return;
                            }
                            // データクラスの EnteredBackColor が設定された場合、
                            // 優先させるため BackColor に設定
                            else
                            {
                                ((MCell)_baseCell).BackColor = _enteredBackColor;
                                return;
                            }
                        }
                    }
                    else if (this.Active)
                    {
                        // Enter の場合
                        if (fromOnEnterMethod)
                        {
                            // 入力済みでなければ
                            if (entered == false)
                            {
                                ((MCell)_baseCell).BackColor = _backColor;
                                return;
                            }
                            // 入力済み状態でアクティブセルが選択された状態の処理
                            else
                            {
                                // EnteredBackColor が未設定の場合は、
                                // クラスの _backColor に格納された値に現在地の BackColor を設定する
                                if (_enteredBackColor == Color.Empty)
                                {
                                    ((MCell)_baseCell).BackColor = _backColor;
                                    return;
                                }
                                // データクラスの EnteredBackColor が設定された場合、
                                // 優先させるため BackColor に設定
                                else
                                {
                                    ((MCell)_baseCell).BackColor = _enteredBackColor;
                                    return;
                                }
                            }
                        }
                        ((MCell)_baseCell).BackColor = _backColor;
                    }
                        // 移動、BackColor設定の場合は共通の処理
                    else
                    {
                        ((MCell)_baseCell).BackColor = _backColor;
                    }
                }
                else
                {
                    ((TCell)_baseCell).BackColor = _backColor;
                }
            }


            /// <summary>
            /// 移動元のセルが入力済み状態のときのフォアカラー用関数
            /// </summary>
            /// <param name="entered">入力済み状態かを判断する値</param>
            /// <param name="fromOnEnterMethod">
            ///     <para>Enter メソッドから呼ばれたかを判断する値</para>
            ///     <para>※true: OnEnter メソッドからコールされた</para>
            ///     <para>※false: それ以外からコールされた</para>
            /// </param>
            internal void SetBaseForeColor(bool entered, bool fromOnEnterMethod)
            {
                // Mirrors SetBaseBackColor for the foreground: a template cell gets the plain
                // color, and a sheet cell gets the entered color only when entered is true and the
                // same state rules pass.
                if (_baseCell is MCell)
                {
                    // 編集中の場合は、アクティブセルに設定を行う
                    if (this.Editing)
                    {
                        // 入力済みでなければ
                        if (entered == false)
                        {
                            // While editing, the color goes to the sheet's active-cell object.
                            _selriniaSheet.ActiveCell.ForeColor = _foreColor;
                        }
                        // 入力済み状態でアクティブセルが選択された状態の処理
                        else
                        {
                            // EnteredForeColor が未設定の場合は、
                            // クラスの _foreColor に格納された値に現在地の ForeColor を設定する
                            if (_enteredForeColor == Color.Empty)
                            {
                                _selriniaSheet.ActiveCell.ForeColor = _foreColor;
                            }
                            // データクラスの EnteredForeColor が設定された場合、
                            // 優先させるため ForeColor に設定
                            else
                            {
                                _selriniaSheet.ActiveCell.ForeColor = _enteredForeColor;
                            }
                        }
                    }
                    // 編集中ではなく、スプレッドシート上の選択中が設定されているのを判断して、
                    // スプレッドシート上のセルが選択されている状態の操作を行う。
                    else if (this.Focused)
                    {
                        // 入力済みでなければ
                        if (entered == false)
                        {
                            ((MCell)_baseCell).ForeColor = _foreColor;
                            return;
                        }

                        // 入力済み状態でアクティブセルが選択された状態の処理
                        else
                        {
                            // EnteredForeColor が未設定の場合は、
                            // クラスの _foreColor に格納された値に現在地の ForeColor を設定する
                            if (_enteredForeColor == Color.Empty)
                            {
                                ((MCell)_baseCell).ForeColor = _foreColor;
                                return;
                            }
                            // データクラスの EnteredForeColor が設定された場合、
                            // 優先させるため ForeColor に設定
                            else
                            {
                                ((MCell)_baseCell).ForeColor = _enteredForeColor;
                                return;
                            }
                        }
                    }
                    else if (this.Active)
                    {
                        // Enter の場合
                        if (fromOnEnterMethod)
                        {
                            // 入力済みでなければ
                            if (entered == false)
                            {
                                ((MCell)_baseCell).ForeColor = _foreColor;
                                return;
                            }
                            // 入力済み状態でアクティブセルが選択された状態の処理
                            else
                            {
                                // EnteredForeColor が未設定の場合は、
                                // クラスの _foreColor に格納された値に現在地の ForeColor を設定する
                                if (_enteredForeColor == Color.Empty)
                                {
                                    ((MCell)_baseCell).ForeColor = _foreColor;
                                    return;
                                }
                                // データクラスの EnteredForeColor が設定された場合、
                                // 優先させるため ForeColor に設定
                                else
                                {
                                    ((MCell)_baseCell).ForeColor = _enteredForeColor;
                                    return;
                                }
                            }
                        }
                        ((MCell)_baseCell).ForeColor = _foreColor;
                    }
                        // 移動、ForeColor設定の場合は共通
                    else
                    {
                        ((MCell)_baseCell).ForeColor = _foreColor;
                    }
                }
                else
                {
                    ((TCell)_baseCell).ForeColor = _foreColor;
                }
            }


            /// <summary>
            /// スプレッドシート上でのこのセルの状態を取得します。
            /// </summary>
            private bool Active
            {
                get
                {
                    // Compared by reference with Cells.ActiveCell, which returns the wrapper
                    // stored in the active grid cell's Tag. A template wrapper is never active.
                    bool ret = false;
                    if (_baseCell is MCell)
                    {
                        // シートのセルで、アクティブセルの場合
                        if (_selriniaSheet.Cells.ActiveCell == this)
                        {
                            ret = true;
                        }
                    }
                    return ret;
                }
            }


            /// <summary>
            /// スプレッドシート上でのこのセルの状態を取得します。
            /// </summary>
            private bool Focused
            {
                get
                {
                    // Active, with the sheet control also holding input focus.
                    bool ret = false;
                    if (_baseCell is MCell)
                    {
                        // シートのセルで、アクティブセルかつスプレッドシートがフォーカスを
                        // 持っている場合
                        if (_selriniaSheet.Cells.ActiveCell == this &&
                                ((Control)_selriniaSheet).Focused)
                        {
                            ret = true;
                        }
                    }
                    return ret;
                }
            }


            /// <summary>
            /// スプレッドシート上でのこのセルの状態を取得します。
            /// </summary>
            private bool Editing
            {
                get
                {
                    // Active, with the sheet in edit state.
                    bool ret = false;
                    if (_baseCell is MCell)
                    {
                        // シートのセルで、アクティブセルかつ編集中の場合
                        if (_selriniaSheet.Cells.ActiveCell == this &&
                            _selriniaSheet.EditState)
                        {
                            ret = true;
                        }
                    }
                    return ret;

                }

            }


            /// <summary>
            /// 空を入力中に遷移した時に、空入力を判定する
            /// 本プロパティが True なら空入力を確定する
            /// 本プロパティが False なら空入力の場合も、
            /// 前回値を格納する
            /// </summary>
            public bool AcceptsNull
            {
                get { return _acceptsNull; }
                set
                {
                    // Also settable for check box and radio group cells even though they start
                    // false. Label, button and other editors ignore the assignment.
                    if (_baseCellEditor is TextEditor || _baseCellEditor is NumberEditor ||
                        _baseCellEditor is DateEditor || _baseCellEditor is SuperiorComboEditor ||
                        _baseCellEditor is CheckBoxEditor || _baseCellEditor is RadioGroupEditor)
                    {
                        _acceptsNull = value;
                    }
                }
            }


            /// <summary>
            /// セルが入力中にユーザが入力できる最大文字数を設定する
            /// </summary>
            public int InputLength
            {
                get { return _inputLength; }
                set
                {
                    // テキストボックスコントロール、数値入力ボックスコントロール、連想配列のコンボボックスコントロールの場合
                    if (_baseCellEditor is TextEditor || _baseCellEditor is NumberEditor ||
                        _baseCellEditor is SuperiorComboEditor)
                    {
                        // Negative values are ignored, and so are assignments for date, check box,
                        // radio, label and button editors.
                        if (value < 0)
                        {
                            return;
                        }
                        _inputLength = value;
                    }
                }
            }


            /// <summary>
            /// セルが入力中にユーザが入力できる最大改行行数を設定する
            /// </summary>
            public int InputLineCount
            {
                get { return _inputLineCount; }
                set
                {
                    // テキストボックスコントロールの場合
                    if (_baseCellEditor is TextEditor)
                    {
                        // Only text editors keep a line count, and negative values are ignored.
                        if (value < 0)
                        {
                            return;
                        }
                        _inputLineCount = value;
                    }
                }
            }


            /// <summary>
            /// セルが入力中にユーザが入力できる書式を設定する
            /// </summary>
            public string InputFormat
            {
                get { return _inputFormat; }
                set
                {
                    // 連想配列のコンボボックスコントロールの場合
                    if (_baseCellEditor is SuperiorComboEditor)
                    {
                        // Only combo editors keep a format; null is ignored.
                        if (value == null)
                        {
                            return;
                        }
                        _inputFormat = value;
                    }
                }
            }


            /// <summary>
            /// ユーザが入力できる無効な文字列のタイプを設定する
            /// </summary>
            public InvalidCharsType InvalidCharsType
            {
                get { return _invalidCharsType; }
                set
                {
                    // Accepted for any editor type. OnKeyPress and OnValueModified use it only for
                    // text and combo cells.
                    _invalidCharsType = value;
                }
            }


            /// <summary>
            /// セルの値の型を設定する
            /// </summary>
            public ValueTypeItem ValueType
            {
                get
                {
                    return _valueType;
                }
                set
                {
                    // コンボボックスの場合
                    if (_baseCellEditor is SuperiorComboEditor)
                    {
                        // Only combo editors keep a value type. An active cell's roll-back value
                        // is refreshed because Value reads differently for each type.
                        _valueType = value;
                        // アクティブセルと同じ参照である場合、一つ前の値も同時に更新する
                        if (_selriniaSheet.ActiveCell != null && this == _selriniaSheet.ActiveCell.Tag)
                        {
                            _selriniaSheet._previousValue = this.Value;
                        }
                    }
                }
            }


            /// <summary>
            /// セルの値を取得または設定します。
            /// </summary>
            public object Value
            {
                get
                {
                    // Reads through the base cell. Numbers come back as decimal, check and radio
                    // as int, an editable combo as string or int depending on ValueType, and
                    // everything else raw.
                    object ret = null;

                    // 数値入力ボックスコントロールの場合
                    if (_baseCellEditor is NumberEditor)
                    {
                        // コントロールに格納されている値が空ではない場合
                        if (this.BaseCellValue != null)
                        {
                            // Convert.ToDecimal converts whatever numeric type the grid cell
                            // holds.
                            ret = Convert.ToDecimal(this.BaseCellValue);
                        }
                    }
                    // 連想配列のコンボボックスコントロールの場合
                    else if (_baseCellEditor is SuperiorComboEditor)
                    {
                        // コンボ編集不可の場合
                        if (((SuperiorComboEditor)_baseCellEditor).Editable == false)
                        {
                            // A non-editable combo gives back the cell's stored value unchanged.
                            ret = this.BaseCellValue;
                        }
                        // 編集可能状態のコンボボックス
                        else
                        {
                            // コントロールに格納されている値が空の場合
                            if (this.BaseCellText == string.Empty)
                            {
                                // Empty combo text reads as null.
                                ret = null;
                            }
                            // コントロールに格納されている値が空ではない場合
                            else
                            {
                                // 設定されているデータ型が文字列の場合
                                if (_valueType == ValueTypeItem.String)
                                {
                                    ret = this.BaseCellText;
                                }
                                // 設定されているデータ型が数値の場合
                                else if (_valueType == ValueTypeItem.Int32)
                                {
                                    // The text is reduced to a number string and parsed with
                                    // TextAdjuster.Culture, then rounded to int with halves going
                                    // to even.
                                    decimal dec = Convert.ToDecimal(TextAdjuster.GetNumberString(this.BaseCellText), TextAdjuster.Culture);
                                    ret = Convert.ToInt32(dec);
                                }
                            }
                        }
                    }
                    // チェックボックス コントロールの場合
                    else if (_baseCellEditor is CheckBoxEditor ||
                            _baseCellEditor is RadioGroupEditor)
                    {
                        // コントロールに格納されている値が空ではない場合
                        if (this.BaseCellValue != null)
                        {
                            // Check box and radio values come back as int, or null when unset.
                            ret = Convert.ToInt32(this.BaseCellValue);
                        }
                    }
                    // それ以外
                    else
                    {
                        // Date, text, label and button cells return the stored value with no
                        // conversion.
                        ret = this.BaseCellValue;
                    }

                    return ret;
                }

                // Each editor type accepts only certain .NET types and throws InvalidCastException
                // for others; a double 1.5 on a number cell throws. Empty strings become null for
                // text, label and combo cells.
                set
                {
                    // テキストボックスコントロールもしくは文字列表示ボックスの場合
                    if (_baseCellEditor is TextEditor || _baseCellEditor is LabelEditor)
                    {
                        // 空を格納する場合
                        if(object.Equals(value, string.Empty))
                        {
                            // An empty string is stored as null.
                            this.BaseCellValue = null;
                        }
                        // 空を格納しない場合
                        else
                        {
                            this.BaseCellValue = value;
                        }

                    }
                    // 数値入力ボックスコントロールの場合
                    else if (_baseCellEditor is NumberEditor)
                    {
                        //  value の型が decimal 型、int 型のいずれかならそのまま格納する
                        if (value == null || (value is decimal || value is int))
                        {
                            // Number cells accept only null, decimal or int.
                            this.BaseCellValue = value;
                        }
                        else
                        {
                            throw new InvalidCastException("値を型 'System.Decimal?' に変換できません。");
                        }
                    }
                    // 日付入力ボックスコントロールの場合
                    else if (_baseCellEditor is DateEditor)
                    {
                        // value の型が日付型かどうかで条件分岐
                        if (value == null || (value is DateTime))
                        {
                            // Date cells accept only null or DateTime.
                            this.BaseCellValue = value;
                        }
                        else
                        {
                            throw new InvalidCastException("値を型 'System.DateTime?' に変換できません。");
                        }
                    }
                    // 連想配列のコンボボックスコントロールの場合
                    else if (_baseCellEditor is SuperiorComboEditor)
                    {
                        // コンボ編集不可
                        if (((SuperiorComboEditor)_baseCellEditor).Editable == false)
                        {
                            // A non-editable combo stores the value as given, with an empty string
                            // becoming null.
                            if (value == null || object.Equals(value, string.Empty))
                            {
                                this.BaseCellValue = null;
                            }
                            else
                            {
                                this.BaseCellValue = value;
                            }
                        }
                        // 編集可能状態のコンボボックス
                        else
                        {
                            // value が空ならnullにして抜ける
                            if (value == null || object.Equals(value, string.Empty))
                            {
                                // An editable combo is set through its text; null or an empty
                                // string clears it.
                                this.BaseCellText = null;
                            }
                            // value が文字列型か、数値型のいずれかの場合
                            else
                            {
                                // Used only when a string is parsed for an Int32 combo.
                                decimal val;

                                // 設定されているデータ型が文字列の場合
                                if (_valueType == ValueTypeItem.String)
                                {
                                    // value の参照型が文字列型か数値型かで条件分岐する
                                    if (value is string)
                                    {
                                        // With String type, a string is stored as the text
                                        // unchanged.
                                        this.BaseCellText = (string)value;
                                    }
                                    else if (value is int)
                                    {
                                        // An int is written with TextAdjuster.Culture; other types
                                        // throw below.
                                        this.BaseCellText = ((int)value).ToString(TextAdjuster.Culture);
                                    }
                                    // それ以外の場合エラー
                                    else
                                    {
                                        throw new InvalidCastException("値を型 'System.String' に変換できません。");
                                    }
                                }
                                // 設定されているデータ型が数値の場合
                                else if (_valueType == ValueTypeItem.Int32)
                                {
                                    // value の参照型が数値型か文字列型かで条件分岐する
                                    if (value is int)
                                    {
                                        // Int32 type formats with InputFormat; with "000", 7 is
                                        // shown as "007".
                                        this.BaseCellText = ((int)value).ToString(this._inputFormat, TextAdjuster.Culture);
                                    }
                                    else if (value is string)
                                    {
                                        // A string is reduced to its number part, parsed as a
                                        // decimal, rounded to int and then formatted like an int.
                                        val = Convert.ToDecimal(TextAdjuster.GetNumberString((string)value), TextAdjuster.Culture);
                                        this.BaseCellText = Convert.ToInt32(val).ToString(this._inputFormat, TextAdjuster.Culture);
                                    }
                                    // それ以外の場合エラー
                                    else
                                    {
                                        throw new InvalidCastException("値を型 'System.Int32?' に変換できません。");
                                    }
                                }
                            }
                        }
                    }
                    // チェックボックスコントロールの場合
                    else if (_baseCellEditor is CheckBoxEditor ||
                            _baseCellEditor is RadioGroupEditor)
                    {
                        // value の型が int 型かどうかで条件分岐
                        if (value == null || value is int)
                        {
                            // Check box and radio cells accept only null or int.
                            this.BaseCellValue = value;
                        }
                        else
                        {
                            throw new InvalidCastException("値を型 'System.Int32?' に変換できません。");
                        }
                    }
                    // それ以外の場合
                    else
                    {
                        // Label and button cells store the value unchanged; label cells are
                        // handled above, so this is for the others.
                        this.BaseCellValue = value;
                    }

                    // アクティブセルと同じ参照である場合、一つ前の値も同時に更新する
                    if (_selriniaSheet.ActiveCell != null && this == _selriniaSheet.ActiveCell.Tag)
                    {
                        // If this wrapper is the active cell's Tag, a value set in code becomes
                        // the new roll-back value for OnValueModified.
                        _selriniaSheet._previousValue = this.Value;
                    }
                }
            }


            /// <summary>
            /// セルの文字列を取得または設定します。 
            /// </summary>
            public string Text
            {
                // Returns the raw text of the TCell or MCell.
                get
                {
                    return this.BaseCellText;                    
                }

                // For date, combo, check box, radio and label cells an empty string is stored as
                // null; text and number cells take the value unchanged.
                set
                {
                    // 日付入力ボックスコントロールもしくは連想配列のコンボボックスコントロールもしくはチェックボックスコントロールもしくはラジオグループコントロールもしくは文字列表示ボックスの場合
                    if (_baseCellEditor is DateEditor ||
                        _baseCellEditor is SuperiorComboEditor ||
                        _baseCellEditor is CheckBoxEditor ||
                        _baseCellEditor is RadioGroupEditor ||
                        _baseCellEditor is LabelEditor)
                    {
                        // string.Empty じゃ無い場合セルに設定
                        if (object.Equals(value, string.Empty) == false)
                        {
                            this.BaseCellText = value;
                        }
                        // string.Empty の場合null設定
                        else
                        {
                            this.BaseCellText = null;
                        }
                    }
                    else
                    {
                        this.BaseCellText = value;
                    }

                    // アクティブセルと同じ参照である場合、一つ前の値も同時に更新する
                    if (_selriniaSheet.ActiveCell != null && this == _selriniaSheet.ActiveCell.Tag)
                    {
                        // A text set in code on the active cell also refreshes the roll-back
                        // value, read back through Value.
                        _selriniaSheet._previousValue = this.Value;
                    }
                }
            }


            /// <summary>
            /// 値を取得または設定します。　＊SCellのValueの値の取得に使用する。
            /// </summary>
            private object BaseCellValue
            {
                // Chooses the MCell or TCell value according to what this wrapper was built on.
                get
                {
                    if (_baseCell is MCell)
                    {
                        return ((MCell)_baseCell).Value;
                    }
                    else
                    {
                        return ((TCell)_baseCell).Value;
                    }
                }

                // Writes to whichever cell type this wrapper holds.
                set
                {
                    if (_baseCell is MCell)
                    {
                        ((MCell)_baseCell).Value = value;
                    }
                    else
                    {
                        ((TCell)_baseCell).Value = value;
                    }
                }
            }


            /// <summary>
            /// 文字列を取得または設定します。　＊SCellのTextの値の取得に使用する。
            /// </summary>
            private string BaseCellText
            {
                // Chooses the MCell or TCell text in the same way as BaseCellValue.
                get
                {
                    if (_baseCell is MCell)
                    {
                        return ((MCell)_baseCell).Text;
                    }
                    else
                    {
                        return ((TCell)_baseCell).Text;
                    }
                }

                // Writes the text to whichever cell type this wrapper holds.
                set
                {
                    if (_baseCell is MCell)
                    {
                        ((MCell)_baseCell).Text = value;
                    }
                    else
                    {
                        ((TCell)_baseCell).Text = value;
                    }
                }
            }

            #endregion
        }


        /// <summary>
        /// セルの入力種別を表わす列挙型。
        /// </summary>
        public enum CellTypeItem
        {
            /// <summary>未定義</summary>
            Unknown,
            /// <summary>テキストボックス</summary>
            TextBox,
            /// <summary>数値入力ボックス</summary>
            NumberBox,
            /// <summary>日付入力ボックス</summary>
            DateBox,
            /// <summary>コンボボックス</summary>
            ComboBox,
            /// <summary>チェックボックス</summary>
            CheckBox,
            /// <summary>ラジオボタングループ</summary>
            RadioGroup,
            /// <summary>文字列表示ボックス</summary>
            Label,
            /// <summary>ボタン</summary>
            Button
        }


        /// <summary>
        /// コンボボックスのバインドされるデータ型の列挙型。
        /// </summary>
        public enum ValueTypeItem
        {
            /// <summary>Int型</summary>
            Int32 = 9,
            /// <summary>String型</summary>
            String = 18
        }

        #endregion
    }

}
