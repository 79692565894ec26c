/*
 * Master data handling modes: New, Copy, Edit and Delete, valued 0 to 3.
 */
namespace Ixvilix.Construction.Activation.ActCommon
{
	public enum MasterHandleMode
	{
		New,
		Copy,
		Edit,
		Delete
	}
}
