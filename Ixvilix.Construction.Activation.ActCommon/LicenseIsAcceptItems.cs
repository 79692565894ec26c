/*
 * Integer codes for license acceptance: 0 rejects, 1 accepts; AppNames labels them.
 */
namespace Ixvilix.Construction.Activation.ActCommon
{
	public static class LicenseIsAcceptItems
	{
		public const int Reject = 0;
		public const int Accept = 1;
	}
}
