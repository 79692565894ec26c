/*
 * Maps points and sizes between a page space and a drawing space in two stages. The first stage
 * scales by the user/page size ratio. The second maps the DrawArea rectangle onto the DrawCoord
 * rectangle. ConvertToDrawPoint scales, subtracts the DrawArea origin, rescales and adds the
 * DrawCoord origin; ConvertToPagePoint undoes those steps in reverse order, and the size
 * conversions apply the ratios without any offsets. Constructors and setters reject a zero width
 * or height because every stored size serves as a divisor in these conversions.
 */
using System;
using System.Drawing;

namespace Ixvilix.Construction.Windows.Drawing
{
	public class SelriniaCoordInfo : ICloneable
	{
		private SizeF _pageCoord;
		private SizeF _userCoord;
		private RectangleF _drawArea;
		private RectangleF _drawCoord;
		private bool _usePageCoord;

		public SelriniaCoordInfo(SizeF pageCoord, SizeF userCoord)
		{
			CheckSizeRange(pageCoord);
			CheckSizeRange(userCoord);

			_pageCoord = pageCoord;
			_userCoord = userCoord;
			// DrawArea and DrawCoord start as the same rectangle, so the second stage is an
			// identity mapping until one of them is set.
			_drawArea = new RectangleF(PointF.Empty, userCoord);
			_drawCoord = new RectangleF(PointF.Empty, userCoord);

			_usePageCoord = false;
		}

		public SelriniaCoordInfo(SizeF pageCoord)
		{
			CheckSizeRange(pageCoord);

			_pageCoord = pageCoord;
			// With the user size equal to the page size the first-stage ratios are 1, so the
			// mapping depends on DrawArea and DrawCoord alone until a size setter runs.
			_userCoord = pageCoord;
			_drawArea = new RectangleF(PointF.Empty, pageCoord);
			_drawCoord = new RectangleF(PointF.Empty, pageCoord);

			_usePageCoord = false;
		}

		public SizeF PageCoord
		{
			get { return _pageCoord; }
			set
			{
				CheckSizeRange(value);
				_pageCoord = value;
			}
		}

		public SizeF UserCoord
		{
			get { return _userCoord; }
			set
			{
				CheckSizeRange(value);
				_userCoord = value;
			}
		}

		public RectangleF DrawArea
		{
			get { return _drawArea; }
			set
			{
				CheckSizeRange(value.Size);
				_drawArea = value;
			}
		}

		public RectangleF DrawCoord
		{
			get { return _drawCoord; }
			set
			{
				CheckSizeRange(value.Size);
				_drawCoord = value;
			}
		}

		public bool UsePageCoord
		{
			get { return _usePageCoord; }
			set { _usePageCoord = value; }
		}

		public PointF ConvertToDrawPoint(PointF pagePoint)
		{
			// Example: page 200x100, user 100x50, DrawArea (10,0,100,50), DrawCoord (0,0,50,25).
			// Page point (40,20) scales to (20,10), shifts to (10,10), rescales to (5,5) and then
			// gains the DrawCoord offset (0,0).
			PointF point = pagePoint;
			point.X *= _userCoord.Width / _pageCoord.Width;
			point.Y *= _userCoord.Height / _pageCoord.Height;
			point.X -= _drawArea.X;
			point.Y -= _drawArea.Y;
			point.X *= _drawCoord.Width / _drawArea.Width;
			point.Y *= _drawCoord.Height / _drawArea.Height;
			point.X += _drawCoord.X;
			point.Y += _drawCoord.Y;
			return point;
		}

		public PointF ConvertToPagePoint(PointF drawPoint)
		{
			// Exact inverse of ConvertToDrawPoint: with that example's settings, (5,5) becomes
			// (10,10), then (20,10), then (40,20) again.
			PointF point = drawPoint;
			point.X -= _drawCoord.X;
			point.Y -= _drawCoord.Y;
			point.X *= _drawArea.Width / _drawCoord.Width;
			point.Y *= _drawArea.Height / _drawCoord.Height;
			point.X += _drawArea.X;
			point.Y += _drawArea.Y;
			point.X *= _pageCoord.Width / _userCoord.Width;
			point.Y *= _pageCoord.Height / _userCoord.Height;
			return point;
		}

		public SizeF ConvertToDrawSize(SizeF pageSize)
		{
			// Sizes are lengths, so both origins are skipped; under the same example a 40x20 page
			// size becomes 10x5.
			SizeF size = pageSize;
			size.Width *= _userCoord.Width / _pageCoord.Width;
			size.Height *= _userCoord.Height / _pageCoord.Height;
			size.Width *= _drawCoord.Width / _drawArea.Width;
			size.Height *= _drawCoord.Height / _drawArea.Height;
			return size;
		}

		public SizeF ConvertToPageSize(SizeF drawSize)
		{
			SizeF size = drawSize;
			size.Width *= _drawArea.Width / _drawCoord.Width;
			size.Height *= _drawArea.Height / _drawCoord.Height;
			size.Width *= _pageCoord.Width / _userCoord.Width;
			size.Height *= _pageCoord.Height / _userCoord.Height;
			return size;
		}

		public object Clone()
		{
			// The copy is built through the public setters, so its sizes are checked again;
			// UsePageCoord is not copied, and the clone starts with it false.
			SelriniaCoordInfo coordInfo = new SelriniaCoordInfo(_pageCoord, _userCoord);
			coordInfo.DrawArea = _drawArea;
			coordInfo.DrawCoord = _drawCoord;
			return coordInfo;
		}

		/// <summary>
		/// サイズの値取得範囲をチェックします
		/// </summary>
		/// <param name="size">チェックするサイズ</param>
		private void CheckSizeRange(SizeF size)
		{
			// Only exact zero is rejected; negative sizes pass and mirror that axis in the
			// conversions.
			if (size.Width == 0)
			{
				throw new ArgumentOutOfRangeException("Width", "座標の幅 'Width' を表す値に対して '0' の値は有効ではありません。'0' 以外を指定してください。");
			}
			if (size.Height == 0)
			{
				throw new ArgumentOutOfRangeException("Height", "座標の高さ 'Height' を表す値に対して '0' の値は有効ではありません。'0' 以外を指定してください。");
			}
		}
	}
}
