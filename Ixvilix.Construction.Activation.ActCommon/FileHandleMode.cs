/*
 * File handling modes: New is 0, Copy 1, and Delete explicitly 3.
 */
namespace Ixvilix.Construction.Activation.ActCommon
{
	public enum FileHandleMode
	{
		New,
		Copy,
		Delete = 3
	}
}
