namespace Ixvilix.Construction.Activation.ActCommon
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;
	using System.ComponentModel;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SysSettings")]
	public partial class SysSettings : INotifyPropertyChanging, INotifyPropertyChanged
	{
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MstPackage")]
	public partial class MstPackage : INotifyPropertyChanging, INotifyPropertyChanged
	{
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MstProductKey")]
	public partial class MstProductKey : INotifyPropertyChanging, INotifyPropertyChanged
	{
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LogAccess")]
	public partial class LogAccess : INotifyPropertyChanging, INotifyPropertyChanged
	{
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ViwProductKey")]
	public partial class ViwProductKey : INotifyPropertyChanging, INotifyPropertyChanged
	{
	}

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="ActivateDB")]
	public partial class ActivationDBDataContext : System.Data.Linq.DataContext
	{
		public System.Data.Linq.Table<Ixvilix.Construction.Activation.ActCommon.SysSettings> SysSettings
		{
			get
			{
				return this.GetTable<Ixvilix.Construction.Activation.ActCommon.SysSettings>();
			}
		}
		
		public System.Data.Linq.Table<Ixvilix.Construction.Activation.ActCommon.MstPackage> MstPackage
		{
			get
			{
				return this.GetTable<Ixvilix.Construction.Activation.ActCommon.MstPackage>();
			}
		}
		
		public System.Data.Linq.Table<Ixvilix.Construction.Activation.ActCommon.MstProductKey> MstProductKey
		{
			get
			{
				return this.GetTable<Ixvilix.Construction.Activation.ActCommon.MstProductKey>();
			}
		}
		
		public System.Data.Linq.Table<Ixvilix.Construction.Activation.ActCommon.LogAccess> LogAccess
		{
			get
			{
				return this.GetTable<Ixvilix.Construction.Activation.ActCommon.LogAccess>();
			}
		}
		
		public System.Data.Linq.Table<Ixvilix.Construction.Activation.ActCommon.ViwProductKey> ViwProductKey
		{
			get
			{
				return this.GetTable<Ixvilix.Construction.Activation.ActCommon.ViwProductKey>();
			}
		}
	}
}
