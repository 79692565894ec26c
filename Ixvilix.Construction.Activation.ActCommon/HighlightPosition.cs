/*
 * Highlight position choices: keep current, first or last, valued 0 to 2.
 */
namespace Ixvilix.Construction.Activation.ActCommon
{
	public enum HighlightPosition
	{
		Keep,
		First,
		Last
	}
}
