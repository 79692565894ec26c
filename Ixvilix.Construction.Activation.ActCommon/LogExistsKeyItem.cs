/*
 * Integer codes for the log key-existence flag: 0 none, 1 OK, shown as × or ○.
 */
namespace Ixvilix.Construction.Activation.ActCommon
{
	public static class LogExistsKeyItem
	{
		public const int None = 0;
		public const int OK = 1;
	}
}
