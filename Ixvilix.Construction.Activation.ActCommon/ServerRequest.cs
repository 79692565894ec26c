using System.Xml.Serialization;

namespace Ixvilix.Construction.Activation.ActCommon
{
	/// <summary>
	/// サーバーへ要求する内容です。
	/// </summary>
	public struct ServerRequest
	{
		/// <summary>
		/// LhxFileを取得または設定します。
		/// </summary>
		public string LicenseFile;
	}
}
