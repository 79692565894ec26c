/*
 * Integer codes for the log response activation flag: 0 none, 1 OK.
 */
namespace Ixvilix.Construction.Activation.ActCommon
{
	public static class LogResponseActivateItem
	{
		public const int None = 0;
		public const int OK = 1;
	}
}
