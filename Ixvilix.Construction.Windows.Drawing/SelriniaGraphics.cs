/*
 * Draws lines, curves, rectangles, ellipses, circles, text and images on a wrapped GDI+ Graphics.
 * Each primitive has one full overload that converts its points and sizes through the given
 * coordinate info. The shorter overloads fill in the default pen, font or coordinate info held by
 * this instance. Pens and fonts are built per call from the info objects and disposed before the
 * call returns. PageScale and Rotation change state on the shared Graphics that every later call
 * draws through. Text drawing measures characters, rotates inside a graphics container and can
 * spread characters to fill a requested width.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;

namespace Ixvilix.Construction.Windows.Drawing
{
	/// <summary>
	/// Wraps a GDI+ Graphics and converts user coordinates to page coordinates through an
	/// SelriniaCoordInfo unless that info has UsePageCoord set.
	/// </summary>
	public class SelriniaGraphics
	{
		public enum DeviceType
		{
			Video,
			Printer,
		}

		public enum RotationType
		{
			Normal,
			Angle90,
		}

		/// <summary>
		/// Used by every overload that takes no coordinate info, and by Rotation for the page
		/// width.
		/// </summary>
		private SelriniaCoordInfo _defaultCoordInfo;
		private SelriniaPenInfo _defaultPenInfo;
		private SelriniaFontInfo _defaultFontInfo;
		private bool _useAntiAlias;
		/// <summary>
		/// Supplied by the caller and never disposed by this class.
		/// </summary>
		private Graphics _graphics;
		private DeviceType _targetDevice;
		private RotationType _rotation;

		public SelriniaGraphics(Graphics graphics, DeviceType targetDevice, SelriniaCoordInfo coordInfo)
		{
			_graphics = graphics;
			_targetDevice = targetDevice;
			// The constructor leaves the Graphics' smoothing and text hints as the caller set
			// them; they change only when UseAntiAlias is assigned.
			_rotation = RotationType.Normal;

			_defaultCoordInfo = coordInfo;
			_defaultPenInfo = new SelriniaPenInfo();
			_defaultFontInfo = new SelriniaFontInfo();
			_useAntiAlias = false;
		}

		public SelriniaCoordInfo DefaultCoordInfo
		{
			get { return _defaultCoordInfo; }
			set { _defaultCoordInfo = value; }
		}

		public SelriniaPenInfo DefaultPenInfo
		{
			get { return _defaultPenInfo; }
			set { _defaultPenInfo = value; }
		}

		public SelriniaFontInfo DefaultFontInfo
		{
			get { return _defaultFontInfo; }
			set { _defaultFontInfo = value; }
		}

		public bool UseAntiAlias
		{
			get { return _useAntiAlias; }
			set
			{
				_useAntiAlias = value;
				// Switches shape smoothing and text antialiasing together; turning it off restores
				// no smoothing and the system text default.
				if (_useAntiAlias)
				{
					_graphics.SmoothingMode = SmoothingMode.AntiAlias;
					_graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
				}
				else
				{
					_graphics.SmoothingMode = SmoothingMode.None;
					_graphics.TextRenderingHint = TextRenderingHint.SystemDefault;
				}
			}
		}

		public float PageScale
		{
			get { return _graphics.PageScale; }
			set
			{
				_graphics.PageScale = value;
				// The scale is read back from the Graphics. Video output at a non-unit scale uses
				// pixel units, matching the pixel-sized fonts CreateFont builds at that scale.
				if (_graphics.PageScale != 1.0f && _targetDevice == DeviceType.Video)
				{
					_graphics.PageUnit = GraphicsUnit.Pixel;
				}
				else
				{
					_graphics.PageUnit = GraphicsUnit.Display;
				}
			}
		}

		public RotationType Rotation
		{
			get { return _rotation; }
			set
			{
				_rotation = value;
				// Any earlier world transform, including one set outside this class, is discarded
				// first.
				_graphics.ResetTransform();
				if (value == RotationType.Angle90)
				{
					// Rotating by 90 maps (x,y) to (-y,x), and the shift by the page width moves
					// that back into view. With width 100, point (10,20) lands at (80,10).
					_graphics.RotateTransform(90, MatrixOrder.Append);
					_graphics.TranslateTransform(_defaultCoordInfo.PageCoord.Width, 0, MatrixOrder.Append);
				}
			}
		}

		public void DrawLine(PointF point1, PointF point2, SelriniaPenInfo penInfo, SelriniaCoordInfo coordInfo)
		{
			PointF pagepoint1;
			PointF pagepoint2;
			// With UsePageCoord set, points go to GDI+ unchanged; otherwise they are mapped from
			// user to page space.
			if (!coordInfo.UsePageCoord)
			{
				pagepoint1 = coordInfo.ConvertToPagePoint(point1);
				pagepoint2 = coordInfo.ConvertToPagePoint(point2);
			}
			else
			{
				pagepoint1 = point1;
				pagepoint2 = point2;
			}

			// A new Pen is created per call and disposed afterwards; the SelriniaPenInfo itself keeps
			// no GDI+ objects.
			Pen pen = penInfo.CreatePen();

			_graphics.DrawLine(pen, pagepoint1, pagepoint2);

			pen.Dispose();
		}

		public void DrawLine(PointF point1, PointF point2, SelriniaPenInfo penInfo)
		{
			DrawLine(point1, point2, penInfo, _defaultCoordInfo);
		}

		public void DrawLine(PointF point1, PointF point2, SelriniaCoordInfo coordInfo)
		{
			DrawLine(point1, point2, _defaultPenInfo, coordInfo);
		}

		public void DrawLine(PointF point1, PointF point2)
		{
			DrawLine(point1, point2, _defaultPenInfo, _defaultCoordInfo);
		}

		public void DrawLines(PointF[] points, SelriniaPenInfo penInfo, SelriniaCoordInfo coordInfo)
		{
			// Converted points go into a new array, so the caller's array is left as it was.
			PointF[] pagepoints = new PointF[points.Length];
			if (!coordInfo.UsePageCoord)
			{
				for (int i = 0; i < points.Length; i++)
				{
					pagepoints[i] = coordInfo.ConvertToPagePoint(points[i]);
				}
			}
			else
			{
				for (int i = 0; i < points.Length; i++)
				{
					pagepoints[i] = points[i];
				}
			}

			Pen pen = penInfo.CreatePen();

			_graphics.DrawLines(pen, pagepoints);

			pen.Dispose();
		}

		public void DrawLines(PointF[] points, SelriniaPenInfo penInfo)
		{
			DrawLines(points, penInfo, _defaultCoordInfo);
		}

		public void DrawLines(PointF[] points, SelriniaCoordInfo coordInfo)
		{
			DrawLines(points, _defaultPenInfo, coordInfo);
		}

		public void DrawLines(PointF[] points)
		{
			DrawLines(points, _defaultPenInfo, _defaultCoordInfo);
		}

		public void DrawCurve(PointF[] points, float tension, SelriniaPenInfo penInfo, SelriniaCoordInfo coordInfo)
		{
			PointF[] pagepoints = new PointF[points.Length];
			if (!coordInfo.UsePageCoord)
			{
				for (int i = 0; i < points.Length; i++)
				{
					pagepoints[i] = coordInfo.ConvertToPagePoint(points[i]);
				}
			}
			else
			{
				for (int i = 0; i < points.Length; i++)
				{
					pagepoints[i] = points[i];
				}
			}

			Pen pen = penInfo.CreatePen();

			// The tension is handed to the GDI+ cardinal spline unchanged.
			_graphics.DrawCurve(pen, pagepoints, tension);

			pen.Dispose();
		}

		public void DrawCurve(PointF[] points, float tension, SelriniaPenInfo penInfo)
		{
			DrawCurve(points, tension, penInfo, _defaultCoordInfo);
		}

		public void DrawCurve(PointF[] points, float tension, SelriniaCoordInfo coordInfo)
		{
			DrawCurve(points, tension, _defaultPenInfo, coordInfo);
		}

		public void DrawCurve(PointF[] points, float tension)
		{
			DrawCurve(points, tension, _defaultPenInfo, _defaultCoordInfo);
		}

		public void DrawRectangle(PointF point1, PointF point2, SelriniaPenInfo penInfo, SelriniaCoordInfo coordInfo)
		{
			PointF pagepoint1;
			PointF pagepoint2;
			if (!coordInfo.UsePageCoord)
			{
				pagepoint1 = coordInfo.ConvertToPagePoint(point1);
				pagepoint2 = coordInfo.ConvertToPagePoint(point2);
			}
			else
			{
				pagepoint1 = point1;
				pagepoint2 = point2;
			}

			Pen pen = penInfo.CreatePen();
			// Corners may be given in any order; GetRectangle turns them into a top-left origin
			// and a positive size.
			RectangleF rect = GetRectangle(pagepoint1, pagepoint2);

			// Fill paints the interior with the pen's brush and draws no outline; None draws only
			// the outline.
			switch (penInfo.Fill)
			{
				case SelriniaPenInfo.FillType.None:
					_graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
					break;
				case SelriniaPenInfo.FillType.Fill:
					_graphics.FillRectangle(pen.Brush, rect);
					break;
			}

			pen.Dispose();
		}

		public void DrawRectangle(PointF point1, PointF point2, SelriniaPenInfo penInfo)
		{
			DrawRectangle(point1, point2, penInfo, _defaultCoordInfo);
		}

		public void DrawRectangle(PointF point1, PointF point2, SelriniaCoordInfo coordInfo)
		{
			DrawRectangle(point1, point2, _defaultPenInfo, coordInfo);
		}

		public void DrawRectangle(PointF point1, PointF point2)
		{
			DrawRectangle(point1, point2, _defaultPenInfo, _defaultCoordInfo);
		}

		public void DrawEllipse(PointF point1, PointF point2, SelriniaPenInfo penInfo, SelriniaCoordInfo coordInfo)
		{
			PointF pagepoint1;
			PointF pagepoint2;
			if (!coordInfo.UsePageCoord)
			{
				pagepoint1 = coordInfo.ConvertToPagePoint(point1);
				pagepoint2 = coordInfo.ConvertToPagePoint(point2);
			}
			else
			{
				pagepoint1 = point1;
				pagepoint2 = point2;
			}

			Pen pen = penInfo.CreatePen();
			RectangleF rect = GetRectangle(pagepoint1, pagepoint2);

			switch (penInfo.Fill)
			{
				case SelriniaPenInfo.FillType.None:
					_graphics.DrawEllipse(pen, rect);
					break;
				case SelriniaPenInfo.FillType.Fill:
					_graphics.FillEllipse(pen.Brush, rect);
					break;
			}

			pen.Dispose();
		}

		public void DrawEllipse(PointF point1, PointF point2, SelriniaPenInfo penInfo)
		{
			DrawEllipse(point1, point2, penInfo, _defaultCoordInfo);
		}

		public void DrawEllipse(PointF point1, PointF point2, SelriniaCoordInfo coordInfo)
		{
			DrawEllipse(point1, point2, _defaultPenInfo, coordInfo);
		}

		public void DrawEllipse(PointF point1, PointF point2)
		{
			DrawEllipse(point1, point2, _defaultPenInfo, _defaultCoordInfo);
		}

		public void DrawCircle(PointF point, float radius, SelriniaPenInfo penInfo, SelriniaCoordInfo coordInfo)
		{
			PointF pagepoint;
			SizeF pagesize;
			if (!coordInfo.UsePageCoord)
			{
				pagepoint = coordInfo.ConvertToPagePoint(point);
				// The radius is converted as a width, so only the horizontal scale applies and the
				// circle stays round. If user-to-page doubles x, a radius of 5 becomes 10 and the
				// bounding box is 20x20.
				pagesize = coordInfo.ConvertToPageSize(new SizeF(radius, 0));
			}
			else
			{
				pagepoint = point;
				pagesize = new SizeF(radius, 0);
			}

			Pen pen = penInfo.CreatePen();
			RectangleF rect = GetRectangle(pagepoint, pagesize.Width);

			switch (penInfo.Fill)
			{
				case SelriniaPenInfo.FillType.None:
					_graphics.DrawEllipse(pen, rect);
					break;
				case SelriniaPenInfo.FillType.Fill:
					_graphics.FillEllipse(pen.Brush, rect);
					break;
			}

			pen.Dispose();
		}

		public void DrawCircle(PointF point, float radius, SelriniaPenInfo penInfo)
		{
			DrawCircle(point, radius, penInfo, _defaultCoordInfo);
		}

		public void DrawCircle(PointF point, float radius, SelriniaCoordInfo coordInfo)
		{
			DrawCircle(point, radius, _defaultPenInfo, coordInfo);
		}

		public void DrawCircle(PointF point, float radius)
		{
			DrawCircle(point, radius, _defaultPenInfo, _defaultCoordInfo);
		}

		public void DrawString(PointF point, string text, float stretchWidth, SelriniaFontInfo fontInfo, SelriniaCoordInfo coordInfo)
		{
			// Null or empty text draws nothing, and no font is created.
			if (string.IsNullOrEmpty(text))
			{
				return;
			}

			// The font is sized for the current page scale and horizontal DPI, so its size agrees
			// with the unit set by PageScale.
			Font font = fontInfo.CreateFont(_graphics.PageScale, _graphics.DpiX, _targetDevice);
			int textLength = text.Length;
			// Counts half-width units across the text. For example, one Latin letter plus one kana
			// counts 3.
			int textHalfWidthLength = GetHalfWidthLength(text, font);

			if (stretchWidth == 0.0f)
			{
				// With no stretch width given, the half-width count itself becomes the width,
				// taken in user units before conversion.
				stretchWidth = textHalfWidthLength;
			}

			PointF pagepoint;
			SizeF pagesize;
			if (!coordInfo.UsePageCoord)
			{
				pagepoint = coordInfo.ConvertToPagePoint(point);
				pagesize = coordInfo.ConvertToPageSize(new SizeF(stretchWidth, 0));
			}
			else
			{
				pagepoint = point;
				pagesize = new SizeF(stretchWidth, 0);
			}

			float textWidth = GetRectangle(text, font).Width;
			// The absolute value keeps the target width positive even when a mirrored coordinate
			// mapping yields a negative size.
			float specifiedWidth = Math.Abs(pagesize.Width);
			// The leftover space may be negative, which pulls characters closer together.
			float remindWidth = specifiedWidth - textWidth;
			float moveWidth = 0.0f;
			float halfWidthSpacing = 0.0f;
			// A single character has no gaps, so both spacings stay 0. With two or more characters
			// the half-width count is at least 2, so neither divisor is zero. For "ab" with a
			// target of 40 and a measured width of 20, each spacing is 20.
			if (textLength > 1)
			{
				moveWidth = remindWidth / (textLength - 1);
				halfWidthSpacing = remindWidth / (textHalfWidthLength - 1);
			}

			//SmoothingModeを保存
			float tempPageScale = _graphics.PageScale;
			// These settings are captured before the container opens and written back inside it,
			// so text inside keeps the caller's scale, unit and quality settings.
			GraphicsUnit tempPageUnit = _graphics.PageUnit;
			SmoothingMode tempSmoothingMode = _graphics.SmoothingMode;
			TextRenderingHint tempTextRenderingHint = _graphics.TextRenderingHint;

			//コンテナを保存
			GraphicsContainer containter = _graphics.BeginContainer();

			//座標原点（起点）を変更
			_graphics.TranslateTransform(-pagepoint.X, -pagepoint.Y);

			//回転
			_graphics.RotateTransform(fontInfo.Angle, MatrixOrder.Append);

			//座標原点（起点）を戻す
			_graphics.TranslateTransform(pagepoint.X, pagepoint.Y, MatrixOrder.Append);

			//SmoothingModeを再セット（影響を受けてしまうので）
			_graphics.PageScale = tempPageScale;
			_graphics.PageUnit = tempPageUnit;
			_graphics.SmoothingMode = tempSmoothingMode;
			_graphics.TextRenderingHint = tempTextRenderingHint;

			// The translate, rotate, translate sequence above turns the text about pagepoint by
			// fontInfo.Angle degrees, so the anchor point itself stays in place.
			float[] xPositions = new float[textLength];
			// Subtracting the first character's measured left offset makes its glyph start at
			// pagepoint.X rather than at the padding GDI+ adds.
			xPositions[0] = pagepoint.X - GetRectangle(text.Substring(0, 1), font).Left;

			// Normal pitch draws the whole string in one call, so the spacing values and stretch
			// width have no effect on placement.
			if (fontInfo.Pitch == SelriniaFontInfo.PitchType.Normal)
			{
				_graphics.DrawString(text, font, fontInfo.Brush, xPositions[0], pagepoint.Y);
			}
			else
			{
				// Each position is the previous one plus that character's measured width plus a
				// gap; the last character needs no following gap, so the loop stops one short.
				for (int i = 0; i < textLength - 1; i++)
				{
					string chr = text.Substring(i, 1);
					int halfWidthLength = GetHalfWidthLength(chr, font);

					float chrWidth = GetRectangle(chr, font).Width;

					switch (fontInfo.Pitch)
					{
						case SelriniaFontInfo.PitchType.Half:
							// The gap scales with the character's half-width count. For a 10-wide
							// full-width character with a spacing of 4, the next x is 10 + 8 = 18
							// further on.
							xPositions[i + 1] = xPositions[i] + chrWidth + (halfWidthSpacing * halfWidthLength);
							break;
						case SelriniaFontInfo.PitchType.Even:
							// Even pitch puts the same gap after every character, whatever its
							// width.
							xPositions[i + 1] = xPositions[i] + chrWidth + moveWidth;
							break;
					}

				}

				for (int i = 0; i < textLength; i++)
				{
					string chr = text.Substring(i, 1);
					// Characters are drawn one by one at the computed positions, all on the
					// anchor's y.
					_graphics.DrawString(chr, font, fontInfo.Brush, xPositions[i], pagepoint.Y);
				}
			}

			//コンテナを戻す
			_graphics.EndContainer(containter);

			// The font is disposed only after the container is closed and drawing is done.
			font.Dispose();
		}

		public void DrawString(PointF point, string text, float stretchWidth, SelriniaFontInfo fontInfo)
		{
			DrawString(point, text, stretchWidth, fontInfo, _defaultCoordInfo);
		}

		public void DrawString(PointF point, string text, float stretchWidth, SelriniaCoordInfo coordInfo)
		{
			DrawString(point, text, stretchWidth, _defaultFontInfo, coordInfo);
		}

		public void DrawString(PointF point, string text, float stretchWidth)
		{
			DrawString(point, text, stretchWidth, _defaultFontInfo, _defaultCoordInfo);
		}

		public void DrawString(PointF point, string text, SelriniaFontInfo fontInfo, SelriniaCoordInfo coordInfo)
		{
			DrawString(point, text, 0, fontInfo, coordInfo);
		}

		public void DrawString(PointF point, string text, SelriniaFontInfo fontInfo)
		{
			DrawString(point, text, 0, fontInfo, _defaultCoordInfo);
		}

		public void DrawString(PointF point, string text, SelriniaCoordInfo coordInfo)
		{
			DrawString(point, text, 0, _defaultFontInfo, coordInfo);
		}

		public void DrawString(PointF point, string text)
		{
			DrawString(point, text, 0, _defaultFontInfo, _defaultCoordInfo);
		}

		public void DrawImage(PointF point1, PointF point2, Image image, SelriniaCoordInfo coordInfo)
		{
			PointF pagepoint1;
			PointF pagepoint2;
			if (!coordInfo.UsePageCoord)
			{
				pagepoint1 = coordInfo.ConvertToPagePoint(point1);
				pagepoint2 = coordInfo.ConvertToPagePoint(point2);
			}
			else
			{
				pagepoint1 = point1;
				pagepoint2 = point2;
			}

			RectangleF rect;
			// The unconverted second point is tested. A second corner of exactly (0,0) in user
			// coordinates therefore means natural image size, not a corner.
			if (point2.IsEmpty)
			{
				SizeF size = image.Size;
				if (_targetDevice == DeviceType.Printer)
				{
					// For printers, pixels are turned into hundredths of an inch; a 300-pixel-wide
					// image at 150 DPI becomes 200 units wide.
					size.Width = (size.Width / image.HorizontalResolution * 100);
					size.Height = (size.Height / image.VerticalResolution * 100);
				}
				rect = new RectangleF(pagepoint1, size);
			}
			else
			{
				rect = GetRectangle(pagepoint1, pagepoint2);
			}

			// The image is not disposed here; it stays owned by the caller.
			_graphics.DrawImage(image, rect);
		}

		public void DrawImage(PointF point1, PointF point2, Image image)
		{
			DrawImage(point1, point2, image, _defaultCoordInfo);
		}

		public void DrawImage(PointF point, Image image, SelriniaCoordInfo coordInfo)
		{
			DrawImage(point, PointF.Empty, image, coordInfo);
		}

		public void DrawImage(PointF point, Image image)
		{
			DrawImage(point, PointF.Empty, image, _defaultCoordInfo);
		}

		public void SetClip(PointF point1, PointF point2, SelriniaCoordInfo coordInfo)
		{
			PointF pagepoint1;
			PointF pagepoint2;
			if (!coordInfo.UsePageCoord)
			{
				pagepoint1 = coordInfo.ConvertToPagePoint(point1);
				pagepoint2 = coordInfo.ConvertToPagePoint(point2);
			}
			else
			{
				pagepoint1 = point1;
				pagepoint2 = point2;
			}

			RectangleF rect = GetRectangle(pagepoint1, pagepoint2);

			// This replaces any existing clip region with the rectangle; ResetClip below removes
			// it.
			_graphics.SetClip(rect);
		}

		public void SetClip(PointF point1, PointF point2)
		{
			SetClip(point1, point2, _defaultCoordInfo);
		}

		public void ResetClip()
		{
			_graphics.ResetClip();
		}

		/// <summary>
		/// 指定した色で描画サーフェイスを消去します
		/// </summary>
		/// <param name="color">背景をクリアする色</param>
		public void Clear(Color color)
		{
			_graphics.Clear(color);
		}

		/// <summary>
		/// 透明色で描画サーフェイスを消去します
		/// </summary>
		public void Clear()
		{
			Clear(Color.Transparent);
		}

		/// <summary>
		/// 指定された2つの点から矩形を取得します。
		/// </summary>
		private RectangleF GetRectangle(PointF point1, PointF point2)
		{
			RectangleF rect = new RectangleF();
			rect.X = Math.Min(point1.X, point2.X);
			rect.Y = Math.Min(point1.Y, point2.Y);
			// Points given right-to-left or bottom-to-top still give a positive size.
			rect.Width = Math.Abs(point2.X - point1.X);
			rect.Height = Math.Abs(point2.Y - point1.Y);
			return rect;
		}

		/// <summary>
		/// 指定された点と半径から矩形を取得します。
		/// </summary>
		private RectangleF GetRectangle(PointF point, float radius)
		{
			// The point is the centre. Centre (10,10) with radius 5 gives the box (5,5,10,10).
			RectangleF rect = new RectangleF();
			rect.X = point.X - radius;
			rect.Y = point.Y - radius;
			rect.Width = radius * 2;
			rect.Height = radius * 2;
			return rect;
		}

		/// <summary>
		/// 指定された文字列とフォントから矩形を取得します。
		/// </summary>
		private RectangleF GetRectangle(string text, Font font)
		{
			// If measurement yields no region, the empty rectangle is returned, with zero width.
			RectangleF rect = new RectangleF();
			//Stringの各文字ごとにRectangleF構造体を作成、GraphicsUnitを使用している
			StringFormat format = new StringFormat();
			//Stringを計測するのに必要
			CharacterRange[] ranges = { new CharacterRange(0, text.Length) };
			//ranges配列には、文字列の何文字目から何文字目までかを指定
			//ここは、文字列の最初の文字があるranges[0]から、最後の文字まで
			format.FormatFlags = StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoClip;
			//NoClipがないと安定しない
			//MeasureTrailingSpacesは、末尾の空白の文字を計測するのに必要
			format.SetMeasurableCharacterRanges(ranges);
			//計測する文字列のrangesをセットする
			RectangleF layoutRectangle = new RectangleF(0, 0, 0.0f, 0.0f);
			//描画したい座標はコンテナを回転して座標も回転させるので、
			//ここでは座標（0,0）にして計測した大きさのRectangleFを返してもらう
			Region[] regions = _graphics.MeasureCharacterRanges(text, font, layoutRectangle, format);
			//ranges配列で測る文字列と描画パスを指定し、
			//その文字列が画面の中でどの位置にどれくらいの大きさで描画されるかを返してもらう
			if (regions.Length > 0)
			{
				// A single character range is set, so the first region covers the whole text.
				rect = regions[0].GetBounds(_graphics);
			}
			// Regions from MeasureCharacterRanges are GDI+ objects and are disposed once their
			// bounds are read.
			foreach (Region region in regions)
			{
				region.Dispose();
			}
			format.Dispose();

			return rect;
		}

		//文字の幅の取得(半角換算の文字数のカウント)
		private int GetHalfWidthLength(string text, Font font)
		{
			// A full-width kana and a Latin letter serve as reference widths. Each character
			// counts 2 if it is within 10% of the full width, 1 if within 10% of the half width,
			// and otherwise takes the nearer reference, with ties counting 1. With references 12
			// and 6, a 9.5-wide character counts 2.
			int cCount = 0;
			float L_WIDTH = GetRectangle("あ", font).Width;
			float S_WIDTH = GetRectangle("a", font).Width;

			float RANGE = 0.1f;
			float L_WIDTHMIN = L_WIDTH - L_WIDTH * RANGE;
			float L_WIDTHMAX = L_WIDTH + L_WIDTH * RANGE;

			float S_WIDTHMIN = S_WIDTH - S_WIDTH * RANGE;
			float S_WIDTHMAX = S_WIDTH + S_WIDTH * RANGE;

			string chr = "";
			float chrWidth = 0.0f;
			for (int i = 0; i < text.Length; i++)
			{
				chr = text.Substring(i, 1);
				chrWidth = GetRectangle(chr, font).Width;

				// The full-width window is tested first, so a width inside both windows counts 2.
				if (chrWidth > L_WIDTHMIN && chrWidth < L_WIDTHMAX)
				{
					cCount += 2;
				}
				else if (chrWidth > S_WIDTHMIN && chrWidth < S_WIDTHMAX)
				{
					cCount += 1;
				}
				else
				{
					float lsub = Math.Abs(chrWidth - L_WIDTH);
					float ssub = Math.Abs(chrWidth - S_WIDTH);

					if (lsub < ssub)
					{
						cCount += 2;
					}
					else
					{
						cCount += 1;
					}
				}
			}

			return cCount;
		}
	}
}
