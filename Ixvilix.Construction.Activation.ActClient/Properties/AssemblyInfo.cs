using System.Reflection;
using System.Runtime.InteropServices;

// アセンブリに関する一般情報（SelriniaAssemblyInfo が読み取ります）
[assembly: AssemblyTitle("Ixvilix.Construction.Activation.ActClient")]
[assembly: AssemblyDescription("ライセンス申請クライアント")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Ixvilix")]
[assembly: AssemblyProduct("Ixvilix.Construction.Activation.ActClient")]
[assembly: AssemblyCopyright("Copyright © Ixvilix")]
[assembly: AssemblyTrademark("")]
[assembly: ComVisible(false)]
[assembly: Guid("3d6e9a41-7c2b-4f08-b5d1-8e4a0c9f2b37")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
