using System.Reflection;
using System.Runtime.InteropServices;

// The tests run as the entry assembly (see TestRunner), so they carry the attributes that SelriniaAssemblyInfo reads.
[assembly: AssemblyTitle("Ixvilix.Construction.Tests")]
[assembly: AssemblyDescription("Tests")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Ixvilix")]
[assembly: AssemblyProduct("Ixvilix.Construction.Tests")]
[assembly: AssemblyCopyright("Copyright © Ixvilix")]
[assembly: AssemblyTrademark("")]
[assembly: ComVisible(false)]
[assembly: Guid("6b0c2f7e-3f1a-4c55-9a51-2d7f2b6f0c11")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
