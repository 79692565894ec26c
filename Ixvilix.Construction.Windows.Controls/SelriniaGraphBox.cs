/*
 * Hosts movable graph points on a picture box. Each GraphPoint wraps an internal Label
 * (GraphPointBase), which Items adds as a child control; the label draws its own shape or image
 * and starts a drag of its owning GraphPoint once the left-button cursor leaves the system drag
 * rectangle. The box handles the drag. OnDragOver picks an effect from the key state, clamps the
 * position to the active point's MoveLimit and moves the point. OnQueryContinueDrag cancels on
 * right button or Escape and restores the position saved before the drag. Initialize must be
 * called to create the backing bitmap and SelriniaGraphics.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Ixvilix.Construction.Windows.Drawing;
using System.Collections.Generic;

namespace Ixvilix.Construction.Windows.Controls
{
    [ToolboxBitmap(typeof(SelriniaGraphBox), @"Resources.SelriniaGraphBox.bmp")]
    [System.ComponentModel.DefaultProperty("Items")]
    [System.ComponentModel.DefaultEvent("ValueModified")]
    public class SelriniaGraphBox : PictureBox
    {
        #region 定数宣言

        #region キーを表します。

        /// <summary>
        /// Bit tested against DragEventArgs.KeyState in OnDragOver; when held and Move is allowed,
        /// Move is chosen first.
        /// </summary>
        private const int _keyShift = 0x4;

        /// <summary>
        /// KeyState bit that selects Copy in OnDragOver when Shift has not already chosen Move and
        /// the source allows Copy.
        /// </summary>
        private const int _keyControl = 0x8;

        /// <summary>
        /// KeyState bit that selects Link, checked only after the Shift and Control cases fail.
        /// </summary>
        private const int _keyAlt = 0x20;

        #endregion

        #region マウスボタンを表します。

        private const int _mouseLeft = 0x1;

        /// <summary>
        /// When this bit appears in QueryContinueDragEventArgs.KeyState, OnQueryContinueDrag
        /// cancels the drag and restores the point.
        /// </summary>
        private const int _mouseRight = 0x2;

        private const int _mouseCenter = 0x10;

        #endregion

        #endregion

        #region データメンバ

        /// <summary>
        /// Backing delegate for ValueModified, filled through the event's explicit add and remove
        /// accessors.
        /// </summary>
        private EventHandler _evtValueModified;

        private EventHandler _evtGraphPointClick;

        /// <summary>
        /// When true, OnValueModified also sets ControlsModified on a hosting SelriniaForm before
        /// notifying subscribers.
        /// </summary>
        private bool _setFormModified;

        /// <summary>
        /// Null until Initialize runs, so Graphics returns null before that call.
        /// </summary>
        private SelriniaGraphics _graphics;

        private GraphPointCollection _items;

        /// <summary>
        /// Set by each drag move or cancel; OnValidated raises ValueModified only while this is
        /// true and then resets it, so one change produces one event.
        /// </summary>
        private bool _modified;

        /// <summary>
        /// Holds null or a point contained in Items, because the ActivePoint setter rejects any
        /// other value.
        /// </summary>
        private GraphPoint _activePoint;

        /// <summary>
        /// GDI+ surface over the bitmap in Image; created in Initialize and disposed in Dispose.
        /// </summary>
        private Graphics _baseGraphics;

        /// <summary>
        /// Center of the dragged point recorded just before DoDragDrop, so a cancelled drag can put
        /// it back; reset to Point.Empty once the drag returns.
        /// </summary>
        private Point _dragPreviousLocation;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// SelriniaGraphBox の新しいインスタンスを初期化します。
        /// </summary>

        public SelriniaGraphBox()
        {
            // These defaults match the DefaultValue attributes on the shadowing properties below,
            // so the designer serializes them only when changed.
            base.BackColor = SystemColors.Window;
            base.BackgroundImageLayout = ImageLayout.None;
            base.BorderStyle = BorderStyle.FixedSingle;
            _setFormModified = true;
            _graphics = null;
            // The collection keeps this box as owner so that adding a point also adds its label to
            // this control's Controls.
            _items = new GraphPointCollection(this);
            _modified = false;
            _activePoint = null;
            _dragPreviousLocation = Point.Empty;
        }

        #endregion

        #region プロパティ
        #region 表示

        /// <summary>
        /// 描画対象である SelriniaGraphBox のバック色を取得または設定します。
        /// </summary>

        [DefaultValue(typeof(Color), "Window")]
        public new Color BackColor { get { return base.BackColor; } set { base.BackColor = value; } }

        /// <summary>
        /// 描画対象である SelriniaGraphBox のイメージレイアウトを取得または設定します。
        /// </summary>

        [DefaultValue(ImageLayout.None)]
        public new ImageLayout BackgroundImageLayout { get { return base.BackgroundImageLayout; } set { base.BackgroundImageLayout = value; } }

        /// <summary>
        /// 描画対象である SelriniaGraphBox の境界線の外観を取得または設定します。
        /// </summary>

        [DefaultValue(BorderStyle.FixedSingle)]
        public new BorderStyle BorderStyle { get { return base.BorderStyle; } set { base.BorderStyle = value; } }

        #endregion

        #region 挙動

        /// <summary>
        /// ValueModified イベントの発生時に、このコントロールが格納されているフォームの ControlsModified プロパティを True にするか否かを取得または設定します。
        /// </summary>

        [Category("Behavior"), Description("ValueModified イベントの発生時に、このコントロールが格納されているフォームの ControlsModified プロパティを True にするか否かを取得または設定します。")]
        [DefaultValue(true)]
        public bool SetFormModified
        {
            get { return _setFormModified; }
            set { _setFormModified = value; }
        }

        #endregion

        /// <summary>
        /// SelriniaGraphBox の描画に用いられる SelriniaGraphics オブジェクトを取得します。
        /// </summary>

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SelriniaGraphics Graphics { get { return _graphics; } }

        /// <summary>
        /// コントロールに含まれているグラフポイントアイテムのコレクションを表すオブジェクトを取得します。
        /// </summary>

        [Category("配置"), Description("コントロールに含まれているグラフポイントアイテムのコレクションを表すオブジェクトを取得します。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public GraphPointCollection Items { get { return _items; } }

        /// <summary>
        /// SelriniaGraphBox に変更が発生した場合に、そのことを示す bool を取得または設定します。
        /// </summary>

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Modified { get { return _modified; } set { _modified = value; } }

        /// <summary>
        /// アクティブな GraphPoint オブジェクトを取得または設定します。
        /// </summary>

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GraphPoint ActivePoint
        {
            get { return _activePoint; }
            set
            {
                // A point not in Items is ignored without error; null is allowed and clears the
                // selection.
                if (value != null && !_items.Contains(value))
                {
                    return;
                }
                // Reference comparison; reselecting the current point returns early and skips the
                // redraws below.
                if ((object)value == (object)_activePoint)
                {
                    return;
                }
                // The field is updated before either refresh because RefreshPlotPoint chooses
                // ActiveColor or ActiveImage by comparing against ActivePoint, so the old point
                // redraws as inactive and the new one as active.
                GraphPoint previousPoint = _activePoint;
                _activePoint = value;
                if (previousPoint != null)
                {
                    previousPoint.Base.RefreshPlotPoint();
                }
                if (_activePoint != null)
                {
                    _activePoint.Base.RefreshPlotPoint();
                    // Raises the selected label above overlapping point labels so it receives the
                    // next mouse press.
                    _activePoint.Base.BringToFront();
                }
            }
        }

        /// <summary>
        /// グラフポイントコレクション内でのアクティブなグラフポイントのインデックスを取得または設定します。
        /// </summary>

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ActivePointIndex
        {
            get
            {
                // Reference search through Items; returns -1 when nothing is active. Example: with
                // three items and the second one active, the loop stops at i = 1.
                int _rtn = -1;
                if (ActivePoint != null)
                {
                    for (int i = 0; i < _items.Count; i++)
                    {
                        if ((object)ActivePoint == (object)_items[i])
                        {
                            _rtn = i;
                            break;
                        }
                    }
                }
                return _rtn;
            }
            set
            {
                // An index in range selects that item and -1 clears the selection; any other
                // value, such as -2 or Count, is ignored without error.
                if (value > -1 && value < _items.Count)
                {
                    ActivePoint = _items[value];
                }
                else if (value == -1)
                {
                    ActivePoint = null;
                }
            }
        }

        #endregion

        #region メソッド定義

        /// <summary>
        /// アプリケーション動作後にコントロールの初期化を行います。
        /// </summary>

        public void Initialize()
        {
            // The bitmap takes the client size at the moment of the call; a zero width or height
            // makes the Bitmap constructor throw.
            this.Image = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
            this._baseGraphics = System.Drawing.Graphics.FromImage(this.Image);
            // The coordinate info is built from the same bitmap size, and drawing through this
            // wrapper lands on the Image shown by the picture box.
            this._graphics = new SelriniaGraphics(this._baseGraphics, SelriniaGraphics.DeviceType.Video, new SelriniaCoordInfo(Image.Size));
        }

        /// <summary>
        /// Both bounds are inclusive: startIndex 2 and endIndex 4 change items 2, 3 and 4. An index
        /// out of range throws from the indexer after the earlier items have already changed.
        /// </summary>
        public void SetItemVisible(bool visible, int startIndex, int endIndex)
        {
            for (int i = startIndex; i <= endIndex; i++)
            {
                _items[i].Visible = visible;
            }
        }

        /// <summary>
        /// Applies the visibility to every item in Items.
        /// </summary>
        public void SetItemVisible(bool visible)
        {
            foreach (GraphPoint _item in _items)
            {
                _item.Visible = visible;
            }
        }

        #endregion

        #region イベントハンドラ

        /// <summary>
        /// ユーザー インターフェイス (UI) を通じて Value プロパティの値が変更された場合に発生します。
        /// </summary>

        [Category("プロパティ変更"), Description("ユーザー インターフェイス (UI) を通じて Value プロパティの値が変更された場合に発生します。")]
        public event EventHandler ValueModified { add { _evtValueModified += value; } remove { _evtValueModified -= value; } }

        /// <summary>
        /// グラフアイテムのクリック時に発生します。
        /// </summary>
        [Category("グラフ アクション"), Description("グラフポイントがクリックされたときに発生します。")]
        public event EventHandler GraphPointClick { add { _evtGraphPointClick += value; } remove { _evtGraphPointClick -= value; } }

        #endregion

        #region 仮想関数

        /// <summary>
        /// Base disposal runs first. Clearing through GraphPointCollection then empties both the
        /// list and this box's Controls, and the bitmap and its Graphics are released last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            _items.Clear();
            if (this.Image != null)
            {
                this.Image.Dispose();
            }
            // _graphics is non-null only after Initialize, which is also when _baseGraphics is
            // created, so it serves as the check.
            if (_graphics != null)
            {
                _baseGraphics.Dispose();
            }
        }

        /// <summary>
        /// Called from GraphPointBase.OnMouseDown after ActivePoint has been set, so handlers see
        /// the clicked point as ActivePoint. The argument passed is the label's MouseEventArgs.
        /// </summary>
        protected virtual void OnGraphPointClick(EventArgs e)
        {
            if (_evtGraphPointClick != null)
            {
                _evtGraphPointClick(this, e);
            }
        }

        /// <summary>
        /// The form flag is set before subscribers run, so handlers already see ControlsModified
        /// true.
        /// </summary>
        protected virtual void OnValueModified(EventArgs e)
        {
            if (_setFormModified)
            {
                Form _form = this.FindForm();
                // Hosts of any other form type are skipped; only SelriniaForm has the flag.
                if (_form is SelriniaForm)
                {
                    ((SelriniaForm)_form).ControlsModified = true;
                }
            }
            if (_evtValueModified != null)
            {
                _evtValueModified(this, e);
            }
        }

        /// <summary>
        /// Besides the normal Validated path, the drag handlers call this directly, so
        /// ValueModified fires at each drag step and not only when focus leaves.
        /// </summary>
        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            if (Modified)
            {
                OnValueModified(e);
                Modified = false;
            }
        }

        /// <summary>
        /// Effect priority: Shift selects Move, then Control selects Copy, then Alt selects Link,
        /// and otherwise Move if allowed, else None. The label's DoDragDrop allows only Move, so
        /// with Control held the Copy test fails and Move is chosen.
        /// </summary>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            if (drgevent.Data.GetDataPresent(typeof(GraphPoint)))
            {
                if ((drgevent.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move && (drgevent.KeyState & _keyShift) == _keyShift)
                {
                    drgevent.Effect = DragDropEffects.Move;
                }
                else if ((drgevent.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy && (drgevent.KeyState & _keyControl) == _keyControl)
                {
                    drgevent.Effect = DragDropEffects.Copy;
                }
                else if ((drgevent.AllowedEffect & DragDropEffects.Link) == DragDropEffects.Link && (drgevent.KeyState & _keyAlt) == _keyAlt)
                {
                    drgevent.Effect = DragDropEffects.Link;
                }
                else if ((drgevent.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
                {
                    drgevent.Effect = DragDropEffects.Move;
                }
                else
                {
                    drgevent.Effect = DragDropEffects.None;
                }
                // Converts the screen position to this box's client coordinates, the same space as
                // the child labels' Location.
                Point _location = this.PointToClient(new Point(drgevent.X, drgevent.Y));
                // An empty MoveLimit, the default, means no restriction. Otherwise the center is
                // kept within Left..Right-1 and Top..Bottom-1: with limit (10, 20, 100, 50), a
                // position of (150, 5) becomes (109, 20).
                Rectangle _moveLimit = _activePoint.MoveLimit;
                if (!_moveLimit.IsEmpty)
                {
                    if (_location.X < _activePoint.MoveLimit.Left)
                    {
                        _location.X = _activePoint.MoveLimit.Left;
                    }
                    else if (_location.X > _activePoint.MoveLimit.Right - 1)
                    {
                        _location.X = _activePoint.MoveLimit.Right - 1;
                    }
                    if (_location.Y < _activePoint.MoveLimit.Top)
                    {
                        _location.Y = _activePoint.MoveLimit.Top;
                    }
                    else if (_location.Y > _activePoint.MoveLimit.Bottom - 1)
                    {
                        _location.Y = _activePoint.MoveLimit.Bottom - 1;
                    }
                }
                // Acts only on a real change, so repeated DragOver calls with a still mouse raise
                // no further events.
                if (_activePoint.Location != _location)
                {
                    // Assigns the center, so the point's center follows the cursor rather than its
                    // top-left corner.
                    _activePoint.Location = _location;
                    base.OnDragOver(drgevent);
                    this.Modified = true;
                    // The drag event args are passed on as EventArgs to OnValidated and then to
                    // ValueModified subscribers.
                    OnValidated(drgevent);
                }
            }
            else
            {
                // Data that is not a GraphPoint is refused.
                drgevent.Effect = DragDropEffects.None;
                base.OnDragOver(drgevent);
            }
        }

        /// <summary>
        /// DoDragDrop is called on this box, so the box is the drag source that receives this
        /// query.
        /// </summary>
        protected override void OnQueryContinueDrag(System.Windows.Forms.QueryContinueDragEventArgs qcdevent)
        {
            // Right button or Escape cancels the drag and moves the active point back to its
            // position from before the drag; Modified and OnValidated then report that restore.
            if ((qcdevent.KeyState & _mouseRight) == _mouseRight || qcdevent.EscapePressed)
            {
                qcdevent.Action = System.Windows.Forms.DragAction.Cancel;
                _activePoint.Location = _dragPreviousLocation;
                base.OnQueryContinueDrag(qcdevent);
                this.Modified = true;
                OnValidated(qcdevent);
            }
            else
            {
                base.OnQueryContinueDrag(qcdevent);
            }
        }
        #endregion

        #region サブクラスの定義

        /// <summary>
        /// List of points whose Add, Remove and Clear keep the owner's Controls in step. These
        /// members hide List members instead of overriding them. Calls made through a
        /// List&lt;GraphPoint&gt; reference, or through other members such as Insert or RemoveAt,
        /// change only the list.
        /// </summary>
        public class GraphPointCollection : List<GraphPoint>
        {
            #region フィールド

            private SelriniaGraphBox _selriniaGraphBox;

            #endregion

            #region コンストラクタ

            public GraphPointCollection(SelriniaGraphBox owner)
            {
                _selriniaGraphBox = owner;
            }

            #endregion

            #region インデクサ

            /// <summary>
            /// Read-only indexer; through this type, items can be replaced only by Remove followed
            /// by Add.
            /// </summary>
            new public GraphPoint this[int index]
            {
                get
                {
                    return base[index];
                }
            }

            #endregion

            #region 相互実装

            new public void Add(GraphPoint graphPoint)
            {
                // The point is added to the list before its label joins Controls. The label's
                // Parent then becomes this box, which GraphPointBase casts on mouse input and uses
                // for its color defaults.
                base.Add(graphPoint);
                _selriniaGraphBox.Controls.Add(graphPoint.Base);
            }

            new public void Remove(GraphPoint graphPoint)
            {
                base.Remove(graphPoint);
                _selriniaGraphBox.Controls.Remove(graphPoint.Base);
            }

            new public void Clear()
            {
                base.Clear();
                // Controls.Clear removes every child control of the box, not only point labels.
                _selriniaGraphBox.Controls.Clear();
            }

            #endregion

        }

        /// <summary>
        /// None shows PointImage or ActiveImage; Circle, Square and Triangle are filled shapes
        /// drawn in the point color by RefreshPlotPoint.
        /// </summary>
        public enum PointStyleItem
        {
            None,
            Circle,
            Square,
            Triangle
        }

        /// <summary>
        /// Designer-facing wrapper whose properties all forward to an internal GraphPointBase
        /// label. Setting a property changes the label directly, and many setters redraw it
        /// immediately.
        /// </summary>
        [DefaultProperty("PointStyle")]
        public class GraphPoint
        {
            #region データメンバ

            private GraphPointBase _graphPointBase;

            #endregion

            #region コンストラクタ

            public GraphPoint()
            {
                // Parent is still null here, so BackColor and PointColor compare against system
                // colors instead of a parent's.
                _graphPointBase = new GraphPointBase(this);
                _graphPointBase.BackColor = Color.Transparent;
                _graphPointBase.PointColor = Color.Black;
                _graphPointBase.PointStyle = PointStyleItem.None;
                _graphPointBase.PointImage = null;
                _graphPointBase.Image = null;
                _graphPointBase.ActiveColor = Color.Empty;
                _graphPointBase.ActiveImage = null;
                _graphPointBase.UseAntiAlias = false;
                _graphPointBase.AllowMove = true;
                _graphPointBase.Enabled = true;
                _graphPointBase.Visible = true;
                _graphPointBase.MoveLimit = Rectangle.Empty;
                // Location is set before Size. The Size setter shifts the top-left by half the
                // growth, so the center stays near the origin and the 10x10 label's top-left ends
                // at about (-5, -5).
                _graphPointBase.Location = Point.Empty;
                _graphPointBase.Size = new Size(10, 10);
            }

            #endregion

            #region プロパティ

            /// <summary>
            /// Internal so that only this assembly reaches the label itself; the box uses it to
            /// refresh and raise points.
            /// </summary>
            internal GraphPointBase Base
            {
                get { return _graphPointBase; }
            }

            [Category("Appearance"), Description("グラフポイントの背景色です。"), TypeConverter(typeof(TypeConverterColor)),DefaultValue(typeof(Color), "Transparent")]
            public Color BackColor { get { return _graphPointBase.BackColor; } set { _graphPointBase.BackColor = value; } }

            [Category("Appearance"), Description("グラフポイントの描画色です。"), TypeConverter(typeof(TypeConverterColor)),DefaultValue(typeof(Color), "Black")]
            public Color PointColor { get { return _graphPointBase.PointColor; } set { _graphPointBase.PointColor = value; } }

            [Category("Appearance"), Description("グラフポイントのプロット形状を取得または設定します。"), DefaultValue(PointStyleItem.None)]
            public PointStyleItem PointStyle { get { return _graphPointBase.PointStyle; } set { _graphPointBase.PointStyle = value; } }

            [Category("Appearance"), Description("グラフポイントのカスタムプロットイメージを取得または設定します。"), DefaultValue(null)]
            public Image PointImage { get { return _graphPointBase.PointImage; } set { _graphPointBase.PointImage = value; } }

            /// <summary>
            /// Read-only: this is the rendered bitmap RefreshPlotPoint produces, disposed and
            /// rebuilt on each redraw.
            /// </summary>
            [Category("Appearance"), Description("グラフポイントのプロットイメージを取得します。"), DefaultValue(null)]
            public Image Image { get { return _graphPointBase.Image; } }

            /// <summary>
            /// Color.Empty, the default, means an active point keeps its normal PointColor.
            /// </summary>
            [Category("Appearance"), Description("グラフポイントがアクティブな場合の描画色です。"), TypeConverter(typeof(TypeConverterColor)), DefaultValue(typeof(Color), "")]
            public Color ActiveColor { get { return _graphPointBase.ActiveColor; } set { _graphPointBase.ActiveColor = value; } }

            [Category("Appearance"), Description("グラフポイントがアクティブな場合ののカスタムプロットイメージです。"), DefaultValue(null)]
            public Image ActiveImage { get { return _graphPointBase.ActiveImage; } set { _graphPointBase.ActiveImage = value; } }

            [Category("Appearance"), Description("図形描画において、アンチエイリアシング機能を使用するか否かを取得または設定します。"), DefaultValue(false)]
            public bool UseAntiAlias { get { return _graphPointBase.UseAntiAlias; } set { _graphPointBase.UseAntiAlias = value; } }

            [Category("Behavior"), Description("グラフポイントを移動可能にするか否かを取得または設定します。"), DefaultValue(true)]
            public bool AllowMove { get { return _graphPointBase.AllowMove; } set { _graphPointBase.AllowMove = value; } }

            [Category("Behavior"), Description("グラフポイントの有効、無効を示します。"), DefaultValue(true)]
            public bool Enabled { get { return _graphPointBase.Enabled; } set { _graphPointBase.Enabled = value; } }

            [Category("Behavior"), Description("グラフポイントの表示、非表示を示します。"), DefaultValue(true)]
            public bool Visible { get { return _graphPointBase.Visible; } set { _graphPointBase.Visible = value; } }

            /// <summary>
            /// The default empty rectangle means OnDragOver applies no clamp.
            /// </summary>
            [Category("配置"), Description("グラフポイントの移動可能範囲を取得または設定します。"), DefaultValue(typeof(Rectangle), "0, 0, 0, 0")]
            public Rectangle MoveLimit { get { return _graphPointBase.MoveLimit; } set { _graphPointBase.MoveLimit = value; } }

            /// <summary>
            /// This is the center of the point, not the label's top-left corner.
            /// </summary>
            [Category("配置"), Description("グラフポイントの中心座標を取得または設定します。"), DefaultValue(typeof(Point), "0, 0")]
            public Point Location { get { return _graphPointBase.Location; } set { _graphPointBase.Location = value; } }

            [Category("配置"), Description("グラフポイントのサイズを取得または設定します。"), DefaultValue(typeof(Size), "10, 10")]
            public Size Size { get { return _graphPointBase.Size; } set { _graphPointBase.Size = value; } }

            #endregion

        }

        /// <summary>
        /// Label that draws one graph point and handles mouse input to select and drag it; its
        /// parent must be a SelriniaGraphBox.
        /// </summary>
        internal class GraphPointBase : Label
        {
            #region フィールド

            /// <summary>
            /// Back-reference that is compared with the box's ActivePoint and passed as the drag
            /// data.
            /// </summary>
            private GraphPoint _ownerGraphPoint;

            private PointStyleItem _pointStyle;

            private Image _pointImage;

            private Color _activeColor;

            private Image _activeImage;

            private bool _useAntiAlias;

            private bool _allowMove;

            private Rectangle _moveLimit;

            /// <summary>
            /// Position inside the label where the left button went down; Point.Empty means no drag
            /// is pending.
            /// </summary>
            private Point _mouseDownLocation;

            #endregion

            #region コンストラクタ

            public GraphPointBase(GraphPoint owner)
                : base()
            {
                _ownerGraphPoint = owner;
                _pointStyle = PointStyleItem.None;
                _pointImage = null;
                _activeColor = Color.Empty;
                _activeImage = null;
                _useAntiAlias = false;
                _allowMove = true;
                _moveLimit = Rectangle.Empty;
                _mouseDownLocation = Point.Empty;
            }

            #endregion

            #region プロパティ

            /// <summary>
            /// A value equal to the parent's BackColor is stored as Color.Empty, so the label
            /// follows the parent's color if that changes later, and the getter reports Empty.
            /// Without a parent, SystemColors.Control plays that role. Example: on a box with
            /// Window, setting Window stores Empty.
            /// </summary>
            new public Color BackColor
            {
                get
                {
                    Color _rtn = base.BackColor;
                    if (Parent != null)
                    {
                        if (base.BackColor == Parent.BackColor)
                        {
                            _rtn = Color.Empty;
                        }
                    }
                    else if (base.BackColor == SystemColors.Control)
                    {
                        _rtn = Color.Empty;
                    }
                    return _rtn;
                }
                set
                {
                    if (Parent != null)
                    {
                        if (value == Parent.BackColor)
                        {
                            value = Color.Empty;
                        }
                    }
                    else if (value == SystemColors.Control)
                    {
                        value = Color.Empty;
                    }
                    base.BackColor = value;
                }
            }

            /// <summary>
            /// Point color is kept in ForeColor using the same rule as BackColor, with
            /// SystemColors.ControlText as the no-parent default; the setter then redraws.
            /// </summary>
            public Color PointColor
            {
                get
                {
                    Color _rtn = base.ForeColor;
                    if (Parent != null)
                    {
                        if (base.ForeColor == Parent.ForeColor)
                        {
                            _rtn = Color.Empty;
                        }
                    }
                    else if (base.ForeColor == SystemColors.ControlText)
                    {
                        _rtn = Color.Empty;
                    }
                    return _rtn;
                }
                set
                {
                    if (Parent != null)
                    {
                        if (value == Parent.ForeColor)
                        {
                            value = Color.Empty;
                        }
                    }
                    else if (value == SystemColors.ControlText)
                    {
                        value = Color.Empty;
                    }
                    base.ForeColor = value;
                    RefreshPlotPoint();
                }
            }

            /// <summary>
            /// Each appearance setter redraws at once through RefreshPlotPoint; AllowMove and
            /// MoveLimit do not, because they only affect input.
            /// </summary>
            public PointStyleItem PointStyle
            {
                get { return _pointStyle; }
                set { _pointStyle = value; RefreshPlotPoint(); }
            }

            public Image PointImage
            {
                get { return _pointImage; }
                set { _pointImage = value; RefreshPlotPoint(); }
            }

            public Color ActiveColor
            {
                get { return _activeColor; }
                set { _activeColor = value; RefreshPlotPoint(); }
            }

            public Image ActiveImage
            {
                get { return _activeImage; }
                set { _activeImage = value; RefreshPlotPoint(); }
            }

            public bool UseAntiAlias
            {
                get { return _useAntiAlias; }
                set { _useAntiAlias = value; RefreshPlotPoint(); }
            }

            public bool AllowMove
            {
                get { return _allowMove; }
                set { _allowMove = value; }
            }

            public Rectangle MoveLimit
            {
                get { return _moveLimit; }
                set { _moveLimit = value; }
            }

            /// <summary>
            /// Translates between a center point and the label's top-left corner. Example: a 10x10
            /// label centered at (50, 50) has its top-left at (45, 45). With width 11, half is 5,
            /// so the round trip still returns 50.
            /// </summary>
            new public Point Location
            {
                get
                {
                    Point _rtn = base.Location;
                    _rtn.Offset(Width / 2, Height / 2);
                    return _rtn;
                }
                set
                {
                    Point _location = value;
                    _location.Offset(-Width / 2, -Height / 2);
                    base.Location = _location;
                }
            }

            /// <summary>
            /// Keeps the center fixed while resizing. Growing from 10x10 at top-left (45, 45) to
            /// 20x20 gives a delta of (10, 10) and a new top-left of (40, 40), so the center stays
            /// at (50, 50). Shrinking moves the top-left the other way.
            /// </summary>
            new public Size Size
            {
                get
                {
                    return base.Size;
                }
                set
                {
                    Size _fixedSize = Size.Subtract(value, base.Size);
                    Point _fixedLocation = base.Location;
                    _fixedLocation.Offset(-_fixedSize.Width / 2, -_fixedSize.Height / 2);
                    base.Location = _fixedLocation;
                    base.Size = value;
                    RefreshPlotPoint();
                }
            }

            #endregion

            #region 仮想関数

            /// <summary>
            /// The hand cursor appears only over movable points; fixed points keep the current
            /// cursor.
            /// </summary>
            protected override void OnMouseEnter(EventArgs e)
            {
                base.OnMouseEnter(e);
                if (!_allowMove)
                {
                    return;
                }
                Cursor = Cursors.Hand;
            }

            protected override void OnMouseLeave(EventArgs e)
            {
                base.OnMouseLeave(e);
                if (!_allowMove)
                {
                    return;
                }
                Cursor = Cursors.Default;
            }

            /// <summary>
            /// Parent must be a SelriniaGraphBox or the cast throws. Any button selects the point
            /// and raises GraphPointClick even when AllowMove is false; only the left button arms a
            /// drag.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                SelriniaGraphBox _selriniaGraphBox = (SelriniaGraphBox)Parent;
                _selriniaGraphBox.ActivePoint = _ownerGraphPoint;
                _selriniaGraphBox.OnGraphPointClick(e);
                if (!_allowMove)
                {
                    return;
                }
                if (e.Button == MouseButtons.Left)
                {
                    _mouseDownLocation = e.Location;
                }
                else
                {
                    _mouseDownLocation = Point.Empty;
                }
            }

            /// <summary>
            /// Releasing the button disarms any pending drag.
            /// </summary>
            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (!_allowMove)
                {
                    return;
                }
                _mouseDownLocation = Point.Empty;
            }

            /// <summary>
            /// A drag starts once the cursor leaves a SystemInformation.DragSize rectangle centered
            /// on the press point, both in label coordinates. Example: with DragSize 4x4 and a
            /// press at (5, 5), the rectangle is (3, 3, 4, 4); moving to (7, 5) starts the drag.
            /// </summary>
            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                if (!_allowMove)
                {
                    return;
                }
                if (_mouseDownLocation != Point.Empty)
                {
                    Point _boundLocation = this._mouseDownLocation;
                    _boundLocation.Offset(-SystemInformation.DragSize.Width / 2, -SystemInformation.DragSize.Height / 2);
                    Rectangle _dragBoundary = new Rectangle(_boundLocation, SystemInformation.DragSize);
                    if (!_dragBoundary.Contains(e.Location))
                    {
                        SelriniaGraphBox _selriniaGraphBox = (SelriniaGraphBox)Parent;
                        // The box accepts drops only while its own drag is running. DoDragDrop
                        // blocks until drop or cancel, so the following lines restore the state
                        // afterwards.
                        _selriniaGraphBox.AllowDrop = true;
                        // Uses this class's center-based Location, the same space
                        // OnQueryContinueDrag restores through GraphPoint.Location.
                        _selriniaGraphBox._dragPreviousLocation = this.Location;
                        _selriniaGraphBox.DoDragDrop(_ownerGraphPoint, DragDropEffects.Move);
                        _selriniaGraphBox.AllowDrop = false;
                        _selriniaGraphBox._dragPreviousLocation = Point.Empty;
                        _mouseDownLocation = Point.Empty;
                    }
                }
            }

            #endregion

            #region メソッド定義

            /// <summary>
            /// Disposes the previous bitmap first. Style None shows a clone of ActiveImage when
            /// this is the active point and one is set, otherwise a clone of PointImage. Cloning
            /// keeps the caller's images out of that disposal.
            /// </summary>
            internal void RefreshPlotPoint()
            {
                if (Image != null)
                {
                    Image.Dispose();
                    Image = null;
                }
                if (_pointStyle == PointStyleItem.None)
                {
                    // Without a parent there is no active point to compare, so only PointImage can
                    // be shown.
                    if (Parent != null)
                    {
                        SelriniaGraphBox _selriniaGraphBox = (SelriniaGraphBox)Parent;
                        if ((object)_selriniaGraphBox.ActivePoint == (object)_ownerGraphPoint && _activeImage != null)
                        {
                            Image = (Image)_activeImage.Clone();
                        }
                    }
                    if (Image == null && _pointImage != null)
                    {
                        Image = (Image)_pointImage.Clone();
                    }
                }
                else
                {
                    // Shapes are drawn on a fresh bitmap the size of the client area, inset one
                    // pixel: a 10x10 circle fills the ellipse at (1, 1) with size 8x8.
                    Image = new Bitmap(ClientSize.Width, ClientSize.Height);
                    System.Drawing.Graphics _baseGraphics = System.Drawing.Graphics.FromImage(Image);
                    if (_useAntiAlias)
                    {
                        _baseGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    }
                    else
                    {
                        _baseGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                    }
                    // Reads base.ForeColor, the effective and possibly inherited color, because
                    // the PointColor getter may report Empty.
                    Color _pointColor = base.ForeColor;
                    if (Parent != null)
                    {
                        SelriniaGraphBox _selriniaGraphBox = (SelriniaGraphBox)Parent;
                        if ((object)_selriniaGraphBox.ActivePoint == (object)_ownerGraphPoint && _activeColor != Color.Empty)
                        {
                            _pointColor = _activeColor;
                        }
                    }
                    SolidBrush _pointBrush = new SolidBrush(_pointColor);
                    int _startX = 1;
                    int _startY = 1;
                    int _width = ClientSize.Width - 2;
                    int _height = ClientSize.Height - 2;
                    if (_pointStyle == PointStyleItem.Circle)
                    {
                        _baseGraphics.FillEllipse(_pointBrush, _startX, _startY, _width, _height);
                    }
                    else if (_pointStyle == PointStyleItem.Square)
                    {
                        _baseGraphics.FillRectangle(_pointBrush, _startX, _startY, _width, _height);
                    }
                    else if (_pointStyle == PointStyleItem.Triangle)
                    {
                        // Apex at the top center and base along the bottom row. For 10x10 the
                        // vertices are (4, 1), (1, 8) and (8, 8).
                        Point[] _points = new Point[3];
                        _points[0] = new Point(_width / 2, _startY);
                        _points[1] = new Point(_startX, _height);
                        _points[2] = new Point(_width, _height);
                        _baseGraphics.FillPolygon(_pointBrush, _points);
                    }
                    // The Graphics and brush are per-redraw, so they are released here, while the
                    // bitmap stays as the label's Image.
                    _baseGraphics.Dispose();
                    _pointBrush.Dispose();
                }
            }

            #endregion

        }

        #endregion

    }
}
