/*
 * Defines one shared fixed color, ReadOnly, built from RGB 255, 255, 192.
 */
using System.Drawing;

namespace Ixvilix.Construction.Activation.ActCommon
{
	public static class AppColors
	{
		public static readonly Color ReadOnly = Color.FromArgb(255, 255, 192);
	}
}
