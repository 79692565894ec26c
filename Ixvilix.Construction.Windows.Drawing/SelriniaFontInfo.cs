/*
 * Describes a text style and turns it into a GDI+ Font on demand; a set of font-name constants
 * sits alongside it. The style covers font name, size, style, brush, rotation angle and character
 * pitch. The constructor and SetFontInfo treat each null argument as "leave unchanged", so callers
 * pass just the values they want to override. SelriniaGraphics reads Angle, Pitch and Brush while
 * drawing text, and calls CreateFont for each nonempty string it draws.
 */
using System;
using System.Drawing;

namespace Ixvilix.Construction.Windows.Drawing
{
	/// <summary>
	/// Font family names passed straight to the Font constructor through SelriniaFontInfo.Name.
	/// </summary>
	public class SelriniaFontName
	{
		public const string MS_Gothic = "ＭＳ ゴシック";
		public const string MS_P_Gothic = "ＭＳ Ｐゴシック";
		public const string MS_Mincho = "ＭＳ 明朝";
		public const string MS_P_Mincho = "ＭＳ Ｐ明朝";
		public const string MS_UI_Gothic = "MS UI Gothic";
		public const string MS_Meiryo = "メイリオ";
		public const string MS_UI_Meiryo = "Meiryo UI";
	}

	public class SelriniaFontInfo : ICloneable
	{
		public enum PitchType
		{
			Normal,
			Half,
			Even,
		}

		private string _name;
		private float _size;
		private FontStyle _style;
		private Brush _brush;
		private float _angle;
		private PitchType _pitch;

		/// <summary>
		/// Defaults are 9-point MS UI Gothic, regular style, a black brush, no rotation and normal
		/// pitch.
		/// </summary>
		public SelriniaFontInfo()
		{
			_name = SelriniaFontName.MS_UI_Gothic;
			_size = 9.0f;
			_style = FontStyle.Regular;
			_brush = Brushes.Black;
			_angle = 0;
			_pitch = PitchType.Normal;
		}

		/// <summary>
		/// Chaining to the parameterless constructor first means every null argument keeps its
		/// default.
		/// </summary>
		public SelriniaFontInfo(string name, float? size, FontStyle? style, Brush brush, float? angle, PitchType? pitch)
			: this()
		{
			if (name != null)
			{
				_name = name;
			}
			if (size.HasValue)
			{
				_size = size.Value;
			}
			if (style.HasValue)
			{
				_style = style.Value;
			}
			if (brush != null)
			{
				_brush = brush;
			}
			if (angle.HasValue)
			{
				_angle = angle.Value;
			}
			if (pitch.HasValue)
			{
				_pitch = pitch.Value;
			}
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public float Size
		{
			get { return _size; }
			set { _size = value; }
		}

		public FontStyle Style
		{
			get { return _style; }
			set { _style = value; }
		}

		public Brush Brush
		{
			get { return _brush; }
			set { _brush = value; }
		}

		public float Angle
		{
			get { return _angle; }
			set { _angle = value; }
		}

		public PitchType Pitch
		{
			get { return _pitch; }
			set { _pitch = value; }
		}

		public void SetFontInfo(string name, float? size, FontStyle? style, Brush brush, float? angle, PitchType? pitch)
		{
			if (name != null)
			{
				_name = name;
			}
			if (size.HasValue)
			{
				_size = size.Value;
			}
			if (style.HasValue)
			{
				_style = style.Value;
			}
			if (brush != null)
			{
				_brush = brush;
			}
			if (angle.HasValue)
			{
				_angle = angle.Value;
			}
			if (pitch.HasValue)
			{
				_pitch = pitch.Value;
			}
		}

		public object Clone()
		{
			// The brush is cloned so the copy holds its own Brush object rather than sharing this
			// one.
			return new SelriniaFontInfo(_name, _size, _style, (Brush)_brush.Clone(), _angle, _pitch);
		}

		internal Font CreateFont(float pageScale, float targetDpi, SelriniaGraphics.DeviceType targetDevice)
		{
			GraphicsUnit gfxUnit = GraphicsUnit.Point;
			float size = _size;
			// At page scale 1 the size stays in points. Otherwise the unit becomes pixels. For
			// video, 9 points at 96 DPI gives 9*96/72 = 12 pixels. For a printer a fixed 100 units
			// per inch is used instead of the DPI, so 9 points gives 12.5.
			if (pageScale != 1.0f)
			{
				gfxUnit = GraphicsUnit.Pixel;
				switch (targetDevice)
				{
					case SelriniaGraphics.DeviceType.Video:
						size = _size * targetDpi / 72;
						break;
					case SelriniaGraphics.DeviceType.Printer:
						size = _size * 100 / 72;
						break;
				}
			}
			return new Font(_name, size, _style, gfxUnit);
		}
	}
}
