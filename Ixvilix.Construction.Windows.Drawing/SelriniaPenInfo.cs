/*
 * Describes a pen that SelriniaGraphics turns into a fresh GDI+ Pen through CreatePen for each
 * draw call. The pen has a width, a dash style, a brush and a setting that chooses outline or fill
 * for shapes. The constructor and SetPenInfo skip null arguments and keep the current values,
 * which start as a 1-unit solid black outline. The rectangle, ellipse and circle methods read Fill
 * to choose between outlining with the pen and filling with its brush.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Ixvilix.Construction.Windows.Drawing
{
	public class SelriniaPenInfo : ICloneable
	{
		public enum FillType
		{
			None,
			Fill,
		}

		private float _width;
		private DashStyle _style;
		private Brush _brush;
		private FillType _fill;

		public SelriniaPenInfo()
		{
			_width = 1.0f;
			_style = DashStyle.Solid;
			// Brushes.Black is a shared system brush, so a default instance holds no brush of its
			// own.
			_brush = Brushes.Black;
			_fill = FillType.None;
		}

		public SelriniaPenInfo(float? width, DashStyle? style, Brush brush, FillType? fill)
			: this()
		{
			if (width.HasValue)
			{
				_width = width.Value;
			}
			if (style.HasValue)
			{
				_style = style.Value;
			}
			if (brush != null)
			{
				_brush = brush;
			}
			if (fill.HasValue)
			{
				_fill = fill.Value;
			}
		}

		public float Width
		{
			get { return _width; }
			set { _width = value; }
		}

		public DashStyle Style
		{
			get { return _style; }
			set { _style = value; }
		}

		public Brush Brush
		{
			get { return _brush; }
			set { _brush = value; }
		}

		public FillType Fill
		{
			get { return _fill; }
			set { _fill = value; }
		}

		/// <summary>
		/// 指定した値なら全てのプロパティ情報を設定します。
		/// ※指定した値 : 数値 = null以外 / Brush = null以外 / 列挙体 = null以外
		/// </summary>
		/// <param name="width">プロパティ Width に設定する値</param>
		/// <param name="style">プロパティ Style に設定する値</param>
		/// <param name="brush">プロパティ Brush に設定する値</param>
		/// <param name="fill">プロパティ Fill に設定する値</param>
		public void SetPenInfo(float? width, DashStyle? style, Brush brush, FillType? fill)
		{
			if (width.HasValue)
			{
				_width = width.Value;
			}
			if (style.HasValue)
			{
				_style = style.Value;
			}
			if (brush != null)
			{
				_brush = brush;
			}
			if (fill.HasValue)
			{
				_fill = fill.Value;
			}
		}

		public object Clone()
		{
			// Cloning the brush gives the copy its own Brush object, even when the shared default
			// black brush is in use.
			return new SelriniaPenInfo(_width, _style, (Brush) _brush.Clone(), _fill);
		}

		internal Pen CreatePen()
		{
			// The width is in the Graphics' current page units. The returned Pen belongs to the
			// caller, and SelriniaGraphics disposes it after each draw.
			Pen pen = new Pen(_brush, _width);
			pen.DashStyle = _style;
			return pen;
		}
	}
}
