/*
 * Maps rows of the dbo.MstPackage table to objects for LINQ to SQL, with each public property tied
 * to a column through its private storage field. Every setter compares the new value with the
 * stored one and, only when they differ, raises PropertyChanging, writes the field, then raises
 * PropertyChanged with the property name. That order lets a change tracker such as a DataContext
 * see the entity before its value is overwritten.
 */
using System;
using System.Runtime.CompilerServices;

using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
namespace Ixvilix.Construction.Activation.ActCommon
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MstPackage")]
	public class MstPackage : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused by every PropertyChanging
		/// call, so no property is named and no object is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _PackageID;
		
		private string _PackageCode;
		
		private System.Nullable<int> _DefaultUpdateInterval;
		
		private System.Nullable<int> _DefaultAcceptStartupCount;
		
		private string _PackageName;
		
		private string _PackageAsmName;
		
		private string _Comment;

		public MstPackage()
		{
		}

		/// <summary>
		/// The database generates this identity key, and AutoSync.OnInsert copies the generated
		/// value back into the field after an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PackageID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int PackageID
		{
			get
			{
				return this._PackageID;
			}
			set
			{
				// An unchanged value returns early, so assigning the same ID raises neither event.
				if ((this._PackageID != value))
				{
					this.SendPropertyChanging();
					this._PackageID = value;
					this.SendPropertyChanged("PackageID");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PackageCode", DbType="NVarChar(MAX)")]
		public string PackageCode
		{
			get
			{
				return this._PackageCode;
			}
			set
			{
				// String inequality compares contents, so assigning an equal but separate string
				// raises no events, while null and an empty string count as different.
				if ((this._PackageCode != value))
				{
					this.SendPropertyChanging();
					this._PackageCode = value;
					this.SendPropertyChanged("PackageCode");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultUpdateInterval", DbType="Int")]
		public System.Nullable<int> DefaultUpdateInterval
		{
			get
			{
				return this._DefaultUpdateInterval;
			}
			set
			{
				// Lifted nullable comparison treats null and null as equal, but null and 5 as
				// different, so moving from null to 5 raises both events.
				if ((this._DefaultUpdateInterval != value))
				{
					this.SendPropertyChanging();
					this._DefaultUpdateInterval = value;
					this.SendPropertyChanged("DefaultUpdateInterval");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultAcceptStartupCount", DbType="Int")]
		public System.Nullable<int> DefaultAcceptStartupCount
		{
			get
			{
				return this._DefaultAcceptStartupCount;
			}
			set
			{
				if ((this._DefaultAcceptStartupCount != value))
				{
					this.SendPropertyChanging();
					this._DefaultAcceptStartupCount = value;
					this.SendPropertyChanged("DefaultAcceptStartupCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PackageName", DbType="NVarChar(MAX)")]
		public string PackageName
		{
			get
			{
				return this._PackageName;
			}
			set
			{
				if ((this._PackageName != value))
				{
					this.SendPropertyChanging();
					this._PackageName = value;
					this.SendPropertyChanged("PackageName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PackageAsmName", DbType="NVarChar(MAX)")]
		public string PackageAsmName
		{
			get
			{
				return this._PackageAsmName;
			}
			set
			{
				if ((this._PackageAsmName != value))
				{
					this.SendPropertyChanging();
					this._PackageAsmName = value;
					this.SendPropertyChanged("PackageAsmName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(MAX)")]
		public string Comment
		{
			get
			{
				return this._Comment;
			}
			set
			{
				if ((this._Comment != value))
				{
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Called before the field is written, carrying the shared nameless args.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds fresh args carrying the property name on each call, and does nothing when there
		/// are no subscribers.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
