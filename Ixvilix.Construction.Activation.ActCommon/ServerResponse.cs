using System.Xml.Serialization;
using Ixvilix.Construction.Systems.License;

namespace Ixvilix.Construction.Activation.ActCommon
{
	/// <summary>
	/// サーバーからの応答内容です。
	/// </summary>
	public struct ServerResponse
	{
		/// <summary>
		/// LhxFileを取得または設定します。
		/// </summary>
		public string LicenseFile;
		
		/// <summary>
		/// ErrorCodeを取得または設定します。
		/// </summary>
		public SelriniaActivation.ErrorCode ErrorCode;

		/// <summary>
		/// ErrorDescriptionMessageを取得または設定します。
		/// </summary>
		public string ErrorDescriptionMessage;
	}
}
