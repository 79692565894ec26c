/*
 * Shared constants: temporary folder name prefixes for backup, import and export, the backup
 * extension with and without its dot, and the product key delimiter.
 */
namespace Ixvilix.Construction.Activation.ActCommon
{
	public static class AppConstants
	{
		public const string BackupTempFolderPrefix = "~BackupTemp_";
		public const string ImportTempFolderPrefix = "~ImportTemp_";
		public const string ExportTempFolderPrefix = "~ExportTemp_";

		public const string BackupFileExtension = ".bak";
		public const string BackupFileExtensionWithoutSeparator = "bak";

		public const char ProductKeyCodeDelimiter = '-';
	}
}
