/*
 * Maps stored integer codes to Japanese display labels for acceptance state, update interval, log
 * type and key existence. Each method switches on a nullable int and returns null for null or any
 * unlisted code, so callers must handle a null label.
 */
namespace Ixvilix.Construction.Activation.ActCommon
{
	public static class AppNames
	{
		//********************************************************************************
		// 表示
		//--------------------------------------------------------------------------------

		public static string GetIsAcceptString(int? isAccept)
		{
			string s = null;

			switch (isAccept)
			{
				case LicenseIsAcceptItems.Reject: s = "拒否"; break;
				case LicenseIsAcceptItems.Accept: s = "許可"; break;
			}

			return s;
		}

		public static string GetUpdateIntervalString(int? updateInterval)
		{
			string s = null;

			// Only intervals 0, 1, 2, 12, 60 and 120 have labels, where 0 means no update; for
			// example, 6 returns null.
			switch (updateInterval)
			{
				case 0: s = "更新無し"; break;
				case 1: s = "１ケ月"; break;
				case 2: s = "２ケ月"; break;
				case 12: s = "12ケ月"; break;
				case 60: s = "60ケ月"; break;
				case 120: s = "120ケ月"; break;
			}

			return s;
		}

		public static string GetLogTypeString(int? logType)
		{
			string s = null;

			switch (logType)
			{
				case LogTypeItem.Request: s = "受信"; break;
				case LogTypeItem.Response: s = "返信"; break;
			}

			return s;
		}

		public static string GetExistsKeyString(int? existsKey)
		{
			string s = null;

			switch (existsKey)
			{
				case LogExistsKeyItem.None: s = "×"; break;
				case LogExistsKeyItem.OK: s = "○"; break;
			}

			return s;
		}
	}
}
