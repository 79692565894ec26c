/*
 * Log direction codes starting at 1: 1 request received, 2 response sent.
 */
namespace Ixvilix.Construction.Activation.ActCommon
{
	public static class LogTypeItem
	{
		public const int Request = 1;
		public const int Response = 2;
	}
}
