using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Ixvilix.Construction.Systems.Utility
{
	public class SelriniaAssemblyInfo
	{
		private SelriniaAssemblyInfo(Assembly assembly)
		{
			AssemblyName = assembly.GetName().Name;
            Title = ((AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute)))?.Title;
            Description = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute)))?.Description;
            Configuration = ((AssemblyConfigurationAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyConfigurationAttribute)))?.Configuration;
            CompanyName = ((AssemblyCompanyAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute)))?.Company;
            ProductName = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute)))?.Product;
            Copyright = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute)))?.Copyright;
            Trademark = ((AssemblyTrademarkAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTrademarkAttribute)))?.Trademark;
			ComVisible = ((ComVisibleAttribute)Attribute.GetCustomAttribute(assembly, typeof(ComVisibleAttribute)))?.Value ?? true;
			Guid = ((GuidAttribute)Attribute.GetCustomAttribute(assembly, typeof(GuidAttribute)))?.Value;
			AssemblyVersion = assembly.GetName().Version;
			FileVersion = new Version(((AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyFileVersionAttribute)))?.Version ?? AssemblyVersion.ToString());
			Location = assembly.Location;
			FileName = Path.GetFileName(assembly.Location);
			FolderPath = Path.GetDirectoryName(assembly.Location);
		}
		public string AssemblyName { get; private set; }
		public string Title { get; private set; }
		public string Description { get; private set; }
		public string Configuration { get; private set; }
		public string CompanyName { get; private set; }
		public string ProductName { get; private set; }
		public string Copyright { get; private set; }
		public string Trademark { get; private set; }
		public bool ComVisible { get; private set; }
		public string Guid { get; private set; }
		public Version AssemblyVersion { get; private set; }
		public Version FileVersion { get; private set; }
		public string Location { get; private set; }
		public string FileName { get; private set; }
		public string FolderPath { get; private set; }

		public static SelriniaAssemblyInfo EntryAssembly
		{
			get { return new SelriniaAssemblyInfo(Assembly.GetEntryAssembly()); }
		}
		public static SelriniaAssemblyInfo ExecutingAssembly
		{
			get { return new SelriniaAssemblyInfo(Assembly.GetCallingAssembly()); }
		}
	}
}
