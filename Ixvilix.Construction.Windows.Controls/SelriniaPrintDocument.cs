using System;
using System.ComponentModel;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using Ixvilix.Construction.Windows.Drawing;


namespace Ixvilix.Construction.Windows.Controls
{

    /// <summary>
    /// 印刷ドキュメントを表現します。
    /// </summary>
    /// <changeHistory>
    /// <summary>
    /// 初版
    /// </summary>
    /// </changeHistory>
    [ToolboxBitmap(typeof(SelriniaPrintDocument), "Resources.SelriniaPrintDocument.bmp")]
    public class SelriniaPrintDocument : PrintDocument
    {
        /// <summary>
        /// Graphics制御インスタンス
        /// </summary>
        private SelriniaGraphics _graphics;

        /// <summary>
        /// 用紙サイズ
        /// </summary>
        private PaperKind _paperKind;

        /// <summary>
        /// 用紙の向き
        /// </summary>
        private OrientationItem _orientation;

        /// <summary>
        /// 印刷マージン
        /// </summary>
        private Margins _margins;

        /// <summary>
        /// グリッド情報
        /// </summary>
        private GridModeItem _gridMode;

        /// <summary>
        /// グリッドサイズ
        /// </summary>
        private Size _gridSize;

        /// <summary>
        /// 印刷ページ数
        /// </summary>
        private int _printPageCount;

        /// <summary>
        /// 印刷アクション
        /// </summary>
        private PrintAction _printAction;

        /// <summary>
        /// 規定印刷マージン
        /// </summary>
        private Margins _saveDefaultMargins;


        /// <summary>
        /// 規定値によるインスタンスを作成します。
        /// </summary>
        public SelriniaPrintDocument()
        {
            // Matches the [DefaultValue(true)] on OriginAtMargins below, so the designer treats
            // true as the unchanged value.
            OriginAtMargins = true;
            // Stays null until the first OnPrintPage call, so Graphics returns null outside a
            // printed page.
            _graphics = null;
            _paperKind = PaperKind.A4;
            _orientation = OrientationItem.Portrait;
            // Values are in millimetres. They are converted to 1/100 inch for each page in
            // OnQueryPageSettings.
            _margins = new Margins(10, 10, 10, 10);
            _gridMode = GridModeItem.SizeOfMillimeters;
            // In SizeOfMillimeters mode each cell is 2 mm; in SizeOfGridCount mode this is the
            // number of cells per axis.
            _gridSize = new Size(2, 2);
            _printPageCount = 0;
        }

        /// <summary>
        /// 印刷処理を開始するとき、左上のマージンの位置を使用するかどうかを取得または設定します。
        /// </summary>
        /// <remarks>
        /// <para><c>true</c> の場合は、<see cref="PrintDocument.DefaultPageSettings" /> プロパティで指定したマージンは無視され、印刷時のマージンの左上座標は使用するプリンターの印字可能領域の左上付近になります。</para>
        /// <para><c>false</c> の場合は、使用するプリンターの印字可能領域の左上座標内でかつ <see cref="PrintDocument.DefaultPageSettings" /> プロパティで指定したマージンがデフォルト値になります。</para>
        /// <para><see cref="System.Drawing.Printing.PrintEventArgs.Graphics" /> プロパティで取得できる <see cref="System.Drawing.Graphics" /> をベースの座標にしている場合は、<c>true</c> を指定すれば座標補正は不要になるかもしれません。</para>
        /// <para>
        /// 印刷例：
        /// <code>
        /// var grp = new SelriniaGraphics(e.Graphics, e.PageBounds, SelriniaGraphics.DeviceType.Printer);
        /// </code>
        /// </para>
        /// </remarks>
        [DefaultValue(true)]
        public new bool OriginAtMargins
        {
            get { return base.OriginAtMargins; }
            set { base.OriginAtMargins = value; }
        }

        /// <summary>
        /// SelriniaGraphics を取得します。
        /// </summary>
        /// <changeHistory>
        /// <summary>
        /// 新規作成
        /// </summary>
        /// </changeHistory>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SelriniaGraphics Graphics
        {
            get { return _graphics; }
        }

        /// <summary>
        /// 用紙の用紙カインドを取得または設定します。
        /// </summary>
        /// <changeHistory>
        /// <summary>
        /// 新規作成
        /// </summary>
        /// </changeHistory>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PaperKind PaperKind
        {
            get { return _paperKind; }
            set { _paperKind = value; }
        }

        /// <summary>
        /// 用紙の向きを取得または設定します。
        /// </summary>
        /// <changeHistory>
        /// <summary>
        /// 新規作成
        /// </summary>
        /// </changeHistory>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OrientationItem Orientation
        {
            get { return _orientation; }
            set { _orientation = value; }
        }

        /// <summary>
        /// 印刷するページの左、右、上、下のマージン (mm 単位) を取得または設定します。
        /// </summary>
        /// <remarks>
        /// <para><c>PrintPageEventArgs.MarginBounds</c> の取得処理はハードウェア マージンを考慮して計算しているので左上の座標がきっちり 0 になるとは限りません。</para>
        /// </remarks>
        /// <changeHistory>
        /// <summary>
        /// 新規作成
        /// </summary>
        /// </changeHistory>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Margins Margins
        {
            get { return _margins; }
            set { _margins = value; }
        }

        /// <summary>
        /// クライアントエリアに対するグリッド管理方法を取得または設定します。
        /// </summary>
        /// <changeHistory>
        /// <summary>
        /// 新規作成
        /// </summary>
        /// </changeHistory>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridModeItem GridMode
        {
            get { return _gridMode; }
            set { _gridMode = value; }
        }

        /// <summary>
        /// グリッドサイズを取得または設定します。
        /// </summary>
        /// <changeHistory>
        /// <summary>
        /// 新規作成
        /// </summary>
        /// </changeHistory>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size GridSize
        {
            get { return _gridSize; }
            set {
                // Values of zero or less become 1, so the millimetre mode in OnPrintPage never
                // divides by zero.
                _gridSize.Width = (value.Width <= 0) ? 1 : value.Width;
                _gridSize.Height = (value.Height <= 0) ? 1 : value.Height;
            }
        }

        /// <summary>
        /// 印刷したページ数を取得します。
        /// </summary>
        /// <changeHistory>
        /// <summary>
        /// 新規作成
        /// </summary>
        /// </changeHistory>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int PrintPageCount
        {
            get { return _printPageCount; }
        }

        /// <summary>
        /// 現在印刷中のページの番号を取得します。
        /// </summary>
        /// <changeHistory>
        /// <summary>
        /// 新規作成
        /// </summary>
        /// </changeHistory>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CurrentPageNo
        {
            // One-based. It is only valid during OnPrintPage, before the counter is incremented
            // for that page.
            get { return _printPageCount + 1; }
        }

        /// <summary>
        /// Print() の呼出はそのイベントを発生させます。
        /// </summary>
        /// <param name="e">PrintEventArgs</param>
        /// <changeHistory>
        /// <summary>
        /// 新規作成
        /// </summary>
        /// </changeHistory>
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            // Snapshot the margins before OnQueryPageSettings overwrites them for every page.
            // OnEndPrint restores this copy, so the printed margins do not leak into
            // DefaultPageSettings after the job.
            _saveDefaultMargins = (Margins)this.DefaultPageSettings.Margins.Clone();
            _printAction = e.PrintAction;
            // Reset so that each Print() call counts its pages from 1.
            _printPageCount = 0;
        }

        /// <summary>
        /// ドキュメントが印刷される前に、そのドキュメントの各ページに設定する印刷設定を必要に応じてカスタムします。
        /// </summary>
        /// <param name="e">QueryPageSettingsEventArgs</param>
        /// <changeHistory>
        /// <summary>
        /// 新規作成
        /// </summary>
        /// </changeHistory>
        protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
        {
            base.OnQueryPageSettings(e);

            // Custom keeps the printer's current paper size. If the printer lists no size of the
            // chosen kind, the page size is also left unchanged.
            if (_paperKind != PaperKind.Custom)
            {
                foreach (PaperSize paperSize in PrinterSettings.PaperSizes)
                {
                    if (_paperKind == paperSize.Kind)
                    {
                        e.PageSettings.PaperSize = paperSize;
                        break;
                    }
                }
            }

            // Any other value leaves the page's Landscape setting unchanged.
            switch (_orientation)
            {
                case OrientationItem.Portrait:
                    e.PageSettings.Landscape = false;
                    break;

                case OrientationItem.Landscape:
                    e.PageSettings.Landscape = true;
                    break;
            }

            // Millimetres become 1/100 inch. For example, 10 mm becomes 100 after the first step
            // and about 39 (0.39 inch) after the second.
            e.PageSettings.Margins = UnitConvertToHundredthsAnInch(_margins);
            // DefaultPageSettings gets a copy of the same margins rather than the same instance.
            // The preview adjustment below then changes only the default settings and not the
            // page's own margins.
            base.DefaultPageSettings.Margins = (Margins)e.PageSettings.Margins.Clone();

            // For preview only, the hard margins are added to the default margins so the preview
            // is laid out like the printer's output, which cannot print inside the hard margins.
            if (_printAction == PrintAction.PrintToPreview)
            {
                base.DefaultPageSettings.Margins.Left += (int)e.PageSettings.HardMarginX;
                base.DefaultPageSettings.Margins.Top += (int)e.PageSettings.HardMarginY;
            }
        }

        /// <summary>
        /// 印刷ドキュメントの新しいページが印刷されるとき発生します。
        /// </summary>
        /// <param name="e">PrintPageEventArgs</param>
        /// <changeHistory>
        /// <summary>
        /// 新規作成
        /// </summary>
        /// </changeHistory>
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // If GridMode holds some other value, the grid size stays empty (0 x 0).
            SizeF gridSize = SizeF.Empty;

            switch (_gridMode)
            {
                case GridModeItem.SizeOfMillimeters:
                    // Number of cells that fit in the margin bounds. For example, a width of 748
                    // divided by 2 mm (about 7.87 hundredths of an inch) gives about 95 cells.
                    gridSize.Width = (e.MarginBounds).Width / UnitConvertToHundredthsAnInch((float)_gridSize.Width);
                    gridSize.Height = (e.MarginBounds).Height / UnitConvertToHundredthsAnInch((float)_gridSize.Height);
                    break;

                case GridModeItem.SizeOfGridCount:
                    // The grid counts are passed through unchanged as the cell count per axis.
                    gridSize = _gridSize;
                    break;
            }

            SelriniaCoordInfo coordInfo = new SelriniaCoordInfo(e.MarginBounds.Size, gridSize);
            // A new SelriniaGraphics is built before base.OnPrintPage, so PrintPage handlers read this
            // page's surface through the Graphics property.
            _graphics = new SelriniaGraphics(e.Graphics, SelriniaGraphics.DeviceType.Printer, coordInfo);
            base.OnPrintPage(e);

            // A cancelled page is not counted, so PrintPageCount includes only pages that were
            // handed to the printer.
            if (!e.Cancel)
            {
                _printPageCount++;
            }
        }

        /// <summary>
        /// Print() の呼出の末端でそのイベントが発生します。
        /// </summary>
        /// <param name="e">PrintEventArgs</param>
        /// <changeHistory>
        /// <summary>
        /// 新規作成
        /// </summary>
        /// </changeHistory>
        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
            // Puts back the margins saved in OnBeginPrint and undoes the per-page and preview
            // changes. OnBeginPrint must run first, or _saveDefaultMargins is null.
            base.DefaultPageSettings.Margins = (Margins)_saveDefaultMargins.Clone();
        }

        /// <summary>
        /// 単位を mm から 1/100 インチに変換します。
        /// </summary>
        /// <param name="fromValue">mm 単位の指定</param>
        /// <returns>1/100 インチ単位の値</returns>
        private Margins UnitConvertToHundredthsAnInch(Margins fromValue)
        {
            Margins toValue;

            // Each value is treated as tenths of a millimetre and multiplied by 10. This puts
            // millimetres into the scale of tenths of a millimetre: 10 mm becomes 100.
            toValue = PrinterUnitConvert.Convert(fromValue, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.HundredthsOfAMillimeter);
            // Tenths of a millimetre become 1/100 inch (Display unit), rounded to whole numbers by
            // Margins.
            toValue = PrinterUnitConvert.Convert(toValue, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display);

            return toValue;
        }

        /// <summary>
        /// 単位を mm から 1/100 インチに変換します。
        /// </summary>
        /// <param name="fromValue">mm 単位の指定</param>
        /// <returns>1/100 インチ単位の値</returns>
        private float UnitConvertToHundredthsAnInch(float fromValue)
        {
            double work;

            work = (double)fromValue;
            // Same two-step scaling as the Margins overload, but kept as floating point so
            // fractional grid sizes survive: 2 mm becomes 20, then about 7.87.
            work = PrinterUnitConvert.Convert(work, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.HundredthsOfAMillimeter);
            work = PrinterUnitConvert.Convert(work, PrinterUnit.TenthsOfAMillimeter, PrinterUnit.Display);

            return (float)work;
        }

        /// <summary>
        /// グリッド管理方法のリストを提示します。
        /// </summary>
        /// <changeHistory>
        /// <summary>
        /// 新規作成
        /// </summary>
        /// </changeHistory>
        public enum GridModeItem
        {
            /// <summary>
            /// グリッドの間隔は ミリ。
            /// </summary>
            SizeOfMillimeters = 0,

            /// <summary>
            /// グリッド数。
            /// </summary>
            SizeOfGridCount = 1
        }

        /// <summary>
        /// 用紙の向きのリストを提示します。
        /// </summary>
        /// <changeHistory>
        /// <summary>
        /// 新規作成
        /// </summary>
        /// </changeHistory>
        public enum OrientationItem
        {
            /// <summary>
            /// 縦向き。
            /// </summary>
            Portrait = 0,

            /// <summary>
            /// 横向き。
            /// </summary>
            Landscape = 1
        }
    }
}
