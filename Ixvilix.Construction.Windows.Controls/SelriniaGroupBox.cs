/*
 * A GroupBox whose border and caption are drawn entirely by its own OnPaint, using the colour,
 * dash style, width, corner shape and size, caption alignment and anti-aliasing set in its
 * properties. Every property setter stores the value and calls Invalidate, so a change appears at
 * the next repaint. BorderStyle, BorderWidth and CornerWidth ignore values they reject and keep
 * the old one. OnPaint measures the caption, places a gap for it on the top edge, builds a
 * GraphicsPath around the box that stops on both sides of the gap, strokes it, and then draws the
 * caption into the gap.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Ixvilix.Construction.Windows.Controls
{
    [ToolboxBitmap(typeof(SelriniaGroupBox), "Resources.SelriniaGroupBox.bmp")]
    public class SelriniaGroupBox : GroupBox
    {
        /// <summary>
        /// Line gives square corners; Arc rounds them with arcs whose diameter is twice
        /// CornerWidth.
        /// </summary>
        public enum CornerStyles
        {
            Line = 1,
            Arc = 2
        }

        private System.Drawing.Color _borderColor;
        private DashStyle _borderStyle;
        private int _borderWidth;
        private CornerStyles _cornerStyle;
        private int _cornerWidth;
        private HorizontalAlignment _textAlign;
        private bool _useAntiAlias;

        public SelriniaGroupBox()
        {
            // These defaults match the DefaultValue attributes below, so the designer writes no
            // code for properties left unchanged.
            _borderColor = SystemColors.ControlDark;
            _borderStyle = DashStyle.Solid;
            _borderWidth = 2;
            _cornerStyle = CornerStyles.Line;
            _cornerWidth = 8;
            _textAlign = HorizontalAlignment.Left;
            _useAntiAlias = false;
        }

        /// <summary>
        /// 境界の情報
        /// </summary>
        [DefaultValue(typeof(Color), "ControlDark")]
        [Category("Appearance")]
        [Description("コントロールの境界線の色を取得または設定します。")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
                Invalidate();
            }
        }

        [DefaultValue(DashStyle.Solid)]
        [Description("コントロールの境界線のスタイルを取得または設定します。")]
        [Category("Appearance")]
        public DashStyle BorderStyle
        {
            get { return _borderStyle; }
            set
            {
                // Custom is dropped and the previous style kept, so only predefined dash styles
                // reach the pen.
                if (value == DashStyle.Custom)
                    return;

                _borderStyle = value;
                Invalidate();
            }
        }


        [Description("コントロールの境界線の太さを取得または設定します。")]
        [Category("Appearance")]
        [DefaultValue(2)]
        public int BorderWidth
        {
            get { return _borderWidth; }
            set
            {
                // Zero or negative widths are ignored and the old width stays, so the pen always
                // gets a positive width.
                if (value <= 0)
                    return;

                _borderWidth = value;
                Invalidate();
            }
        }


        [Category("Appearance")]
        [DefaultValue(CornerStyles.Line)]
        [Description("コントロールの境界線の角のスタイルを取得または設定します。")]
        public CornerStyles CornerStyle
        {
            get { return _cornerStyle; }
            set
            {
                _cornerStyle = value;
                Invalidate();
            }

        }

        [DefaultValue(8)]
        [Category("Appearance")]
        [Description("コントロールの境界線の角の大きさを取得または設定します。")]
        public int CornerWidth
        {
            get { return _cornerWidth; }
            set
            {
                // Non-positive values are ignored; the value acts as a radius, doubled for the
                // corner diameter and used as the caption's inset from the side.
                if (value <= 0)
                    return;

                _cornerWidth = value;
                Invalidate();
            }
        }


        [Category("Appearance")]
        [DefaultValue(HorizontalAlignment.Left)]
        [Description("コントロールでテキストをどのように配置するかを取得または設定します。")]
        public new HorizontalAlignment TextAlign
        {
            get { return _textAlign; }
            set
            {
                _textAlign = value;
                Invalidate();
            }
        }

        [DefaultValue(false)]
        [Category("Appearance")]
        [Description("境界線の描画において、アンチエイリアシング機能を使用するか否かを取得または設定します。")]
        public bool UseAntiAlias
        {
            get { return _useAntiAlias; }
            set
            {
                _useAntiAlias = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            //コントロールの高さの情報を保持する
            int fontHeight;
            // With no caption a space is measured instead, so the border still drops by half a
            // text line; fontHeight is half the measured height, so a height of 18 gives 9.
            if (Text == string.Empty)
            {
                fontHeight = TextRenderer.MeasureText(" ", Font).Height / 2;
            }
            else
            {
                fontHeight = TextRenderer.MeasureText(this.Text, Font).Height / 2;
            }

            // A quarter of the line height, used as padding on each side of the caption;
            // fontHeight 9 gives 4.
            int fontRadius = fontHeight / 2;
            // 必要なキャンバスの作成
            // コントロールの大きさ
            Size controlSize = ClientSize;
            // The width left after the padding and both corners, passed to MeasureString so a long
            // caption wraps instead of running past the box.
            int textWidth = controlSize.Width - fontRadius * 2 - _cornerWidth * 2;
            SizeF textSize;
            if (Text == string.Empty)
            {
                textSize = e.Graphics.MeasureString(" ", Font, textWidth);
            }
            else
            {
                textSize = e.Graphics.MeasureString(Text, Font, textWidth);
            }

            int adjustmentValue = 0;
            if (!Font.Bold && !Font.Italic)
            {
                // Regular fonts get a slightly narrower gap: fontHeight 9 gives 9/6+2 = 3, so a
                // caption 50.2 pixels wide gets a gap of 51+8-3 = 56.
                adjustmentValue = (fontHeight / 6) + 2;
            }
            //アンマネージアクセス権依存性を回避する為、MeasureTextメソッドに変更
            Rectangle textRect = ClientRectangle;
            textRect.Width = (int)Math.Ceiling(textSize.Width) + fontRadius * 2 - adjustmentValue;
            textRect.Height = (int)Math.Ceiling(textSize.Height);

            // Left puts the gap CornerWidth in from the left edge, Right mirrors that from the
            // right edge, and Center splits the spare client width evenly.
            switch (_textAlign)
            {
                case HorizontalAlignment.Left:
                    textRect.X += _cornerWidth;
                    break;
                case HorizontalAlignment.Center:
                    textRect.X += (ClientSize.Width - textRect.Width) / 2;    //テキストをセンタリング
                    break;
                case HorizontalAlignment.Right:
                    textRect.X += ClientSize.Width - _cornerWidth - textRect.Width;
                    break;
            }

            Rectangle borderRect = ClientRectangle;
            // The pen is centred on the path, so insetting by half its width and shrinking the
            // width by the full width keeps the stroke inside the client area; the top sits half a
            // line down so the edge passes through the middle of the caption.
            borderRect.X += _borderWidth / 2;
            borderRect.Y += fontHeight;
            borderRect.Width -= _borderWidth;
            // With a height of 100, BorderWidth 2 and fontHeight 9, this gives Y 9 and height
            // 100-(9+0+1) = 90.
            borderRect.Height -= fontHeight + (_borderWidth - 1) / 2 + 1;

            // 四隅の丸みの直径を計算
            Size cornerSize = new Size(_cornerWidth * 2, _cornerWidth * 2);
            // コントロールに対して、丸みの径を超えて大きい場合は、調整
            if (cornerSize.Width > borderRect.Width)
            {
                // The arc box is capped at the border rectangle and kept at least 1 pixel each
                // way, so a very small control still gets positive arc sizes.
                cornerSize.Width = borderRect.Width;
            }
            if (cornerSize.Height > borderRect.Height)
            {
                cornerSize.Height = borderRect.Height;
            }
            // マイナスにならないようにする
            if (cornerSize.Width < 1)
            {
                cornerSize.Width = 1;
            }
            if (cornerSize.Height < 1)
            {
                cornerSize.Height = 1;
            }

            Pen borderPen = new Pen(_borderColor, _borderWidth);
            borderPen.DashStyle = _borderStyle;

            GraphicsPath borderPath = new GraphicsPath();
            switch (_cornerStyle)
            {
                //直線の場合
                case CornerStyles.Line:
                    // Consecutive AddLine calls in one figure are joined end to start, so these
                    // joins form the right and left sides; the figure stays open between
                    // textRect.Left and textRect.Right, which leaves the caption gap.
                    borderPath.AddLine(textRect.Right, borderRect.Top, borderRect.Right, borderRect.Top);
                    borderPath.AddLine(borderRect.Right, borderRect.Bottom, borderRect.Left, borderRect.Bottom);
                    borderPath.AddLine(borderRect.Left, borderRect.Top, textRect.Left, borderRect.Top);
                    break;

                //アークの場合
                case CornerStyles.Arc:
                    // With right-aligned text the caption covers the top-right stretch, so that
                    // line is skipped and the path starts at the top-right arc.
                    if (_textAlign != HorizontalAlignment.Right)
                    {
                        borderPath.AddLine(textRect.Right, borderRect.Top, borderRect.Right - _cornerWidth, borderRect.Top);
                    }
                    // The arcs run clockwise from the top right (270°) through the bottom right,
                    // bottom left and top left, each spanning 90° and joined to the previous
                    // segment by a straight line.
                    borderPath.AddArc(borderRect.X + borderRect.Width - cornerSize.Width, borderRect.Top, cornerSize.Width, cornerSize.Height, 270, 90);
                    borderPath.AddArc(borderRect.X + borderRect.Width - cornerSize.Width, borderRect.Y + borderRect.Height - cornerSize.Height, cornerSize.Width, cornerSize.Height, 0, 90);
                    borderPath.AddArc(borderRect.X, borderRect.Y + borderRect.Height - cornerSize.Height, cornerSize.Width, cornerSize.Height, 90, 90);
                    borderPath.AddArc(borderRect.X, borderRect.Y, cornerSize.Width, cornerSize.Height, 180, 90);
                    // With left-aligned text the path ends at the top-left arc, just before the
                    // caption gap, instead of drawing the short top-left line.
                    if (_textAlign != HorizontalAlignment.Left)
                    {
                        borderPath.AddLine(borderRect.Left + _cornerWidth, borderRect.Top, textRect.Left, borderRect.Top);
                    }
                    break;
            }

            // Without a caption the figure is closed, which joins the last point back to the first
            // so the top edge has no gap.
            if (Text == string.Empty)
            {
                borderPath.CloseFigure();
            }

            // 境界線 / 角の線を描く
            if (_useAntiAlias)
            {
                // The previous smoothing mode is restored afterwards so later painting on the same
                // Graphics is not affected.
                System.Drawing.Drawing2D.SmoothingMode oldSmoothingMode = e.Graphics.SmoothingMode;
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                e.Graphics.DrawPath(borderPen, borderPath);
                e.Graphics.SmoothingMode = oldSmoothingMode;
            }
            else
            {
                e.Graphics.DrawPath(borderPen, borderPath);
            }
            borderPen.Dispose();
            borderPath.Dispose();

            SolidBrush textBrush = new SolidBrush(ForeColor);
            // The caption is drawn fontRadius inside the gap at its measured width, leaving
            // padding on its left.
            textRect.X += fontRadius;
            textRect.Width = (int)Math.Ceiling(textSize.Width);
            e.Graphics.DrawString(Text, Font, textBrush, textRect);
            textBrush.Dispose();
        }

    }
}
