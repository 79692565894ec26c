#pragma warning disable 1591

namespace Ixvilix.Construction.Activation.ActCommon {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="ActivationDB")]
	public partial class ActivationDBDataContext : System.Data.Linq.DataContext {
		
		/// <summary>
		/// The first three constructors share this instance, so the attribute-derived model for
		/// this context type is built once and reused instead of being reread for each new context.
		/// The two constructors that take a MappingSource never touch this field, because their
		/// parameter of the same name hides it.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region 拡張ファイル(分割クラス)の定義
    /// <summary>
    /// Every constructor calls this last. If no other part of the partial class implements it, the
    /// language removes those calls entirely, so adding an implementation is the only way to run
    /// setup code on each new context.
    /// </summary>
    partial void OnCreated();
    #endregion
		
		/// <summary>
		/// Reads its connection string from the project settings entry
		/// ActivationDBConnectionString, so the target server and database come from the
		/// application's configuration and not from this code.
		/// </summary>
		public ActivationDBDataContext() : 
				base(global::Ixvilix.Construction.Activation.ActCommon.Properties.Settings.Default.ActivationDBConnectionString, mappingSource) {
			OnCreated();
		}
		/// <summary>
		/// DataContext accepts a file path, a server name or a full connection string here. The
		/// shared attribute mapping still applies.
		/// </summary>
		public ActivationDBDataContext(string connection) : 
				base(connection, mappingSource) {
			OnCreated();
		}
		/// <summary>
		/// Works over a connection the caller already holds, so several contexts, or plain ADO.NET
		/// code, can share one connection. The mapping is still the shared attribute source.
		/// </summary>
		public ActivationDBDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource) {
			OnCreated();
		}
		/// <summary>
		/// Here the parameter named mappingSource hides the static field, so base receives the
		/// caller's mapping. An XmlMappingSource, for example, could map the same classes to
		/// differently named tables, and the attributes on the entities are then not consulted.
		/// </summary>
		public ActivationDBDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource) {
			OnCreated();
		}
		/// <summary>
		/// Combines a caller-held connection with a caller-chosen mapping. As in the constructor
		/// above, the parameter hides the static field.
		/// </summary>
		public ActivationDBDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource) {
			OnCreated();
		}
		/// <summary>
		/// Each call goes through GetTable for SysSettings. A query written against the result is
		/// translated to SQL and sent only when enumerated, and anything queued with InsertOnSubmit
		/// or DeleteOnSubmit waits for SubmitChanges.
		/// </summary>
		public System.Data.Linq.Table<SysSettings> SysSettings {
			get {
				return this.GetTable<SysSettings>();
			}
		}
		
		/// <summary>
		/// Objects read through one context are tracked by primary key. Reading the same
		/// ProductKeyID twice in one context therefore returns the same object, not a fresh copy
		/// holding the current database values.
		/// </summary>
		public System.Data.Linq.Table<MstProductKey> MstProductKey {
			get {
				return this.GetTable<MstProductKey>();
			}
		}
		
		/// <summary>
		/// Like the other table properties, this only forwards to GetTable and adds no filtering,
		/// so any restriction on ViwProductKey rows must be written in the query itself.
		/// </summary>
		public System.Data.Linq.Table<ViwProductKey> ViwProductKey {
			get {
				return this.GetTable<ViwProductKey>();
			}
		}
		
		public System.Data.Linq.Table<MstPackage> MstPackage {
			get {
				return this.GetTable<MstPackage>();
			}
		}
		
		/// <summary>
		/// A context keeps every object it tracks until it is disposed. Inserting many LogAccess
		/// objects through one long-lived context therefore grows its memory with each one.
		/// </summary>
		public System.Data.Linq.Table<LogAccess> LogAccess {
			get {
				return this.GetTable<LogAccess>();
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SysSettings")]
	public partial class SysSettings : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// One instance serves every PropertyChanging notification of every SysSettings object. Its
		/// empty property name tells listeners that something is about to change without saying
		/// what, which is all the change tracker needs before it copies the original values.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// SectionName and KeyName together form the primary key. One section can hold many key
		/// names, and the same key name can recur in different sections, but each pair is unique.
		/// </summary>
		private string _SectionName;
		
		private string _KeyName;
		
		private string _KeyValue;
		
		private string _Comment;
		
    #region 拡張ファイル(分割クラス)の定義
    /// <summary>
    /// Each Changing hook gets the proposed value before it is stored and before PropertyChanging
    /// fires, and each Changed hook runs after the store and after PropertyChanged. A Changing hook
    /// returns nothing and cannot veto, but if it throws, the field and the tracker stay untouched.
    /// </summary>
    partial void OnCreated();
    partial void OnSectionNameChanging(string value);
    partial void OnSectionNameChanged();
    partial void OnKeyNameChanging(string value);
    partial void OnKeyNameChanged();
    partial void OnKeyValueChanging(string value);
    partial void OnKeyValueChanged();
    partial void OnCommentChanging(string value);
    partial void OnCommentChanged();
    #endregion
/// <summary>
/// OnCreated runs for objects built in code and also for rows the context loads. For a loaded row
/// it sees only default field values, because the columns are written after construction.
/// </summary>
public SysSettings() {
			OnCreated();
		}
		
		/// <summary>
		/// NVarChar(50) is not checked on the client. A name longer than 50 characters is rejected
		/// by the server only when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SectionName", DbType="NVarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string SectionName {
			get {
				return this._SectionName;
			}
			set {
				// The string != operator compares content, case-sensitively. Assigning an
				// identical string fires no hook or event, while "Main" to "main", or null to an
				// empty string, counts as a change and is tracked.
				if ((this._SectionName != value)) {
					this.OnSectionNameChanging(value);
					// PropertyChanging must fire while the field still holds the old value. The
					// tracker copies the object's values on the first notification and compares
					// against that copy at SubmitChanges. Raised after the assignment, it would
					// record the new value as the original, and the update could be lost.
					this.SendPropertyChanging();
					this._SectionName = value;
					this.SendPropertyChanged("SectionName");
					this.OnSectionNameChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the second half of the composite key. LINQ to SQL identifies a tracked object by
		/// its key members and refuses a changed key on an object read from the database when
		/// changes are submitted, so a rename needs a delete plus an insert.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KeyName", DbType="NVarChar(50) NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
		public string KeyName {
			get {
				return this._KeyName;
			}
			set {
				if ((this._KeyName != value)) {
					this.OnKeyNameChanging(value);
					this.SendPropertyChanging();
					this._KeyName = value;
					this.SendPropertyChanged("KeyName");
					this.OnKeyNameChanged();
				}
			}
		}
		
		/// <summary>
		/// KeyValue and Comment carry no UpdateCheck setting, so they take the default check, as
		/// every column here does. An UPDATE includes the original values in its WHERE clause, and
		/// if another writer changed any of them first, SubmitChanges raises
		/// ChangeConflictException instead of overwriting.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KeyValue", DbType="NVarChar(MAX)")]
		public string KeyValue {
			get {
				return this._KeyValue;
			}
			set {
				if ((this._KeyValue != value)) {
					this.OnKeyValueChanging(value);
					this.SendPropertyChanging();
					this._KeyValue = value;
					this.SendPropertyChanged("KeyValue");
					this.OnKeyValueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(MAX)")]
		public string Comment {
			get {
				return this._Comment;
			}
			set {
				if ((this._Comment != value)) {
					this.OnCommentChanging(value);
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
					this.OnCommentChanged();
				}
			}
		}
		
		/// <summary>
		/// The context's change tracker subscribes here when it tracks an object. Any other
		/// listener, such as data binding, sees the same notifications.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every setter calls this with the shared empty-named arguments. Because it is virtual, a
		/// subclass can override it, but an override that does not raise the event hides changes
		/// made through the setters from the tracker.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the changing event, this allocates fresh arguments that carry the property name,
		/// so a bound view can refresh just that member. It fires after the field already holds the
		/// new value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MstProductKey")]
	public partial class MstProductKey : INotifyPropertyChanging, INotifyPropertyChanged {
		
		/// <summary>
		/// These are the same shared empty-named arguments as in SysSettings, held in this class's
		/// own static field.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// On a new object this is 0. The server assigns the real key on insert, and the context
		/// copies it back into this field.
		/// </summary>
		private int _ProductKeyID;
		
		/// <summary>
		/// The nullable fields mirror columns declared without NOT NULL, so a missing value reads
		/// as null rather than 0 or DateTime.MinValue. The context writes these fields straight
		/// from each row, bypassing the setters, so no hook or event fires while loading.
		/// </summary>
		private System.Nullable<int> _PackageID;
		
		private string _ProductKeyCode;
		
		private System.Nullable<int> _IsAccept;
		
		private System.Nullable<System.DateTime> _CreateDate;
		
		private System.Nullable<int> _UpdateInterval;
		
		private System.Nullable<int> _AcceptStartupCount;
		
		private System.Nullable<System.DateTime> _FirstExpiredDate;
		
		private System.Nullable<System.DateTime> _ExpiredDate;
		
		private System.Nullable<System.DateTime> _UpdateDate;
		
		private System.Nullable<System.DateTime> _UpdateTime;
		
		private System.Nullable<System.DateTime> _UpdateDateAdmin;
		
		private System.Nullable<System.DateTime> _ActivateAcceptStartDate;
		
		private System.Nullable<System.DateTime> _ActivateAcceptEndDate;
		
		private System.Nullable<System.DateTime> _ActivationDate;
		
		private System.Nullable<System.DateTime> _ActivationTime;
		
		private string _SoftwareInfomation;
		
		private System.Nullable<int> _LicenseNo;
		
		private string _CreateUser;
		
		private string _LastUpdateUser;
		
		private string _CampanyName;
		
		private string _PlantName;
		
		private string _Person;
		
		private string _Tel;
		
		private string _Mail;
		
		private string _Address;
		
		private string _UserCampanyName;
		
		private string _UserPlantName;
		
		private string _UserPerson;
		
		private string _UserTel;
		
		private string _UserMail;
		
		private string _UserAddress;
		
		private string _Comment;
		
		private string _SystemVersion;
		
		private string _DBVersion;
		
		private string _AppClientVersion;
		
		private string _HardwareHash;
		
		private string _BaseBoardManufacturer;
		
		private string _BaseBoardProduct;
		
		private string _BaseBoardSerialNumber;
		
		private string _ComputerManufacturer;
		
		private string _ComputerModel;
		
		private System.Nullable<int> _ExtendColumnInt01;
		
		private System.Nullable<int> _ExtendColumnInt02;
		
		private System.Nullable<int> _ExtendColumnInt03;
		
		private string _ExtendColumnString01;
		
		private string _ExtendColumnString02;
		
		private string _ExtendColumnString03;
		
    #region 拡張ファイル(分割クラス)の定義
    /// <summary>
    /// There is one Changing and Changed pair per mapped column, plus OnCreated. Each Changing
    /// parameter has its property's type, so a hook on a Nullable property has to handle a null
    /// proposal.
    /// </summary>
    partial void OnCreated();
    partial void OnProductKeyIDChanging(int value);
    partial void OnProductKeyIDChanged();
    partial void OnPackageIDChanging(System.Nullable<int> value);
    partial void OnPackageIDChanged();
    partial void OnProductKeyCodeChanging(string value);
    partial void OnProductKeyCodeChanged();
    partial void OnIsAcceptChanging(System.Nullable<int> value);
    partial void OnIsAcceptChanged();
    partial void OnCreateDateChanging(System.Nullable<System.DateTime> value);
    partial void OnCreateDateChanged();
    partial void OnUpdateIntervalChanging(System.Nullable<int> value);
    partial void OnUpdateIntervalChanged();
    partial void OnAcceptStartupCountChanging(System.Nullable<int> value);
    partial void OnAcceptStartupCountChanged();
    partial void OnFirstExpiredDateChanging(System.Nullable<System.DateTime> value);
    partial void OnFirstExpiredDateChanged();
    partial void OnExpiredDateChanging(System.Nullable<System.DateTime> value);
    partial void OnExpiredDateChanged();
    partial void OnUpdateDateChanging(System.Nullable<System.DateTime> value);
    partial void OnUpdateDateChanged();
    partial void OnUpdateTimeChanging(System.Nullable<System.DateTime> value);
    partial void OnUpdateTimeChanged();
    partial void OnUpdateDateAdminChanging(System.Nullable<System.DateTime> value);
    partial void OnUpdateDateAdminChanged();
    partial void OnActivateAcceptStartDateChanging(System.Nullable<System.DateTime> value);
    partial void OnActivateAcceptStartDateChanged();
    partial void OnActivateAcceptEndDateChanging(System.Nullable<System.DateTime> value);
    partial void OnActivateAcceptEndDateChanged();
    partial void OnActivationDateChanging(System.Nullable<System.DateTime> value);
    partial void OnActivationDateChanged();
    partial void OnActivationTimeChanging(System.Nullable<System.DateTime> value);
    partial void OnActivationTimeChanged();
    partial void OnSoftwareInfomationChanging(string value);
    partial void OnSoftwareInfomationChanged();
    partial void OnLicenseNoChanging(System.Nullable<int> value);
    partial void OnLicenseNoChanged();
    partial void OnCreateUserChanging(string value);
    partial void OnCreateUserChanged();
    partial void OnLastUpdateUserChanging(string value);
    partial void OnLastUpdateUserChanged();
    partial void OnCampanyNameChanging(string value);
    partial void OnCampanyNameChanged();
    partial void OnPlantNameChanging(string value);
    partial void OnPlantNameChanged();
    partial void OnPersonChanging(string value);
    partial void OnPersonChanged();
    partial void OnTelChanging(string value);
    partial void OnTelChanged();
    partial void OnMailChanging(string value);
    partial void OnMailChanged();
    partial void OnAddressChanging(string value);
    partial void OnAddressChanged();
    partial void OnUserCampanyNameChanging(string value);
    partial void OnUserCampanyNameChanged();
    partial void OnUserPlantNameChanging(string value);
    partial void OnUserPlantNameChanged();
    partial void OnUserPersonChanging(string value);
    partial void OnUserPersonChanged();
    partial void OnUserTelChanging(string value);
    partial void OnUserTelChanged();
    partial void OnUserMailChanging(string value);
    partial void OnUserMailChanged();
    partial void OnUserAddressChanging(string value);
    partial void OnUserAddressChanged();
    partial void OnCommentChanging(string value);
    partial void OnCommentChanged();
    partial void OnSystemVersionChanging(string value);
    partial void OnSystemVersionChanged();
    partial void OnDBVersionChanging(string value);
    partial void OnDBVersionChanged();
    partial void OnAppClientVersionChanging(string value);
    partial void OnAppClientVersionChanged();
    partial void OnHardwareHashChanging(string value);
    partial void OnHardwareHashChanged();
    partial void OnBaseBoardManufacturerChanging(string value);
    partial void OnBaseBoardManufacturerChanged();
    partial void OnBaseBoardProductChanging(string value);
    partial void OnBaseBoardProductChanged();
    partial void OnBaseBoardSerialNumberChanging(string value);
    partial void OnBaseBoardSerialNumberChanged();
    partial void OnComputerManufacturerChanging(string value);
    partial void OnComputerManufacturerChanged();
    partial void OnComputerModelChanging(string value);
    partial void OnComputerModelChanged();
    partial void OnExtendColumnInt01Changing(System.Nullable<int> value);
    partial void OnExtendColumnInt01Changed();
    partial void OnExtendColumnInt02Changing(System.Nullable<int> value);
    partial void OnExtendColumnInt02Changed();
    partial void OnExtendColumnInt03Changing(System.Nullable<int> value);
    partial void OnExtendColumnInt03Changed();
    partial void OnExtendColumnString01Changing(string value);
    partial void OnExtendColumnString01Changed();
    partial void OnExtendColumnString02Changing(string value);
    partial void OnExtendColumnString02Changed();
    partial void OnExtendColumnString03Changing(string value);
    partial void OnExtendColumnString03Changed();
    #endregion
/// <summary>
/// As in SysSettings, OnCreated runs before the context writes column values into a loaded row, so
/// any default it sets on a loaded object is replaced by the database value.
/// </summary>
public MstProductKey() {
			OnCreated();
		}
		
		/// <summary>
		/// With IsDbGenerated on an IDENTITY column, the INSERT omits this column and the server
		/// picks the value. AutoSync.OnInsert reads it back after the insert, so a new object
		/// holding 0 before SubmitChanges holds its server-assigned key afterwards. A value
		/// assigned here before insert is not sent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductKeyID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ProductKeyID {
			get {
				return this._ProductKeyID;
			}
			set {
				// Assigning the same number raises nothing. On a tracked object, any other value
				// changes the identity member, and the context rejects that when changes are
				// submitted.
				if ((this._ProductKeyID != value)) {
					this.OnProductKeyIDChanging(value);
					this.SendPropertyChanging();
					this._ProductKeyID = value;
					this.SendPropertyChanged("ProductKeyID");
					this.OnProductKeyIDChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable&lt;int&gt; uses lifted comparison: null against null is equal and does nothing,
		/// while null against 0, or 0 against null, counts as a change and is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PackageID", DbType="Int")]
		public System.Nullable<int> PackageID {
			get {
				return this._PackageID;
			}
			set {
				if ((this._PackageID != value)) {
					this.OnPackageIDChanging(value);
					this.SendPropertyChanging();
					this._PackageID = value;
					this.SendPropertyChanged("PackageID");
					this.OnPackageIDChanged();
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) takes strings up to the server's large-value limit, so unlike the
		/// 50-character key columns of SysSettings, length is not a practical concern here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductKeyCode", DbType="NVarChar(MAX)")]
		public string ProductKeyCode {
			get {
				return this._ProductKeyCode;
			}
			set {
				if ((this._ProductKeyCode != value)) {
					this.OnProductKeyCodeChanging(value);
					this.SendPropertyChanging();
					this._ProductKeyCode = value;
					this.SendPropertyChanged("ProductKeyCode");
					this.OnProductKeyCodeChanged();
				}
			}
		}
		
		/// <summary>
		/// A plain nullable integer. Nothing here limits it to particular values, so any int or
		/// null is accepted and written as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAccept", DbType="Int")]
		public System.Nullable<int> IsAccept {
			get {
				return this._IsAccept;
			}
			set {
				if ((this._IsAccept != value)) {
					this.OnIsAcceptChanging(value);
					this.SendPropertyChanging();
					this._IsAccept = value;
					this.SendPropertyChanged("IsAccept");
					this.OnIsAcceptChanged();
				}
			}
		}
		
		/// <summary>
		/// DateTime columns use SQL datetime, which is coarser than .NET DateTime: milliseconds
		/// round to steps of about 3 ms, so a value read back can differ slightly from the one
		/// written. DateTime.MinValue lies below the column's range and fails on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> CreateDate {
			get {
				return this._CreateDate;
			}
			set {
				// DateTime equality compares ticks only. Values with the same ticks but a
				// different Kind count as unchanged, and nothing here converts between local and
				// UTC time.
				if ((this._CreateDate != value)) {
					this.OnCreateDateChanging(value);
					this.SendPropertyChanging();
					this._CreateDate = value;
					this.SendPropertyChanged("CreateDate");
					this.OnCreateDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateInterval", DbType="Int")]
		public System.Nullable<int> UpdateInterval {
			get {
				return this._UpdateInterval;
			}
			set {
				if ((this._UpdateInterval != value)) {
					this.OnUpdateIntervalChanging(value);
					this.SendPropertyChanging();
					this._UpdateInterval = value;
					this.SendPropertyChanged("UpdateInterval");
					this.OnUpdateIntervalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AcceptStartupCount", DbType="Int")]
		public System.Nullable<int> AcceptStartupCount {
			get {
				return this._AcceptStartupCount;
			}
			set {
				if ((this._AcceptStartupCount != value)) {
					this.OnAcceptStartupCountChanging(value);
					this.SendPropertyChanging();
					this._AcceptStartupCount = value;
					this.SendPropertyChanged("AcceptStartupCount");
					this.OnAcceptStartupCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstExpiredDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> FirstExpiredDate {
			get {
				return this._FirstExpiredDate;
			}
			set {
				if ((this._FirstExpiredDate != value)) {
					this.OnFirstExpiredDateChanging(value);
					this.SendPropertyChanging();
					this._FirstExpiredDate = value;
					this.SendPropertyChanged("FirstExpiredDate");
					this.OnFirstExpiredDateChanged();
				}
			}
		}
		
		/// <summary>
		/// ExpiredDate and FirstExpiredDate are independent columns. These setters keep no relation
		/// between them, so any ordering between the two rests with the code that assigns them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExpiredDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ExpiredDate {
			get {
				return this._ExpiredDate;
			}
			set {
				if ((this._ExpiredDate != value)) {
					this.OnExpiredDateChanging(value);
					this.SendPropertyChanging();
					this._ExpiredDate = value;
					this.SendPropertyChanged("ExpiredDate");
					this.OnExpiredDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> UpdateDate {
			get {
				return this._UpdateDate;
			}
			set {
				if ((this._UpdateDate != value)) {
					this.OnUpdateDateChanging(value);
					this.SendPropertyChanging();
					this._UpdateDate = value;
					this.SendPropertyChanged("UpdateDate");
					this.OnUpdateDateChanged();
				}
			}
		}
		
		/// <summary>
		/// UpdateDate and UpdateTime each map to a full datetime column, and no setter strips the
		/// date or the time part, so each holds the complete DateTime the caller assigns.
		/// ActivationDate and ActivationTime below behave the same way.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> UpdateTime {
			get {
				return this._UpdateTime;
			}
			set {
				if ((this._UpdateTime != value)) {
					this.OnUpdateTimeChanging(value);
					this.SendPropertyChanging();
					this._UpdateTime = value;
					this.SendPropertyChanged("UpdateTime");
					this.OnUpdateTimeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateDateAdmin", DbType="DateTime")]
		public System.Nullable<System.DateTime> UpdateDateAdmin {
			get {
				return this._UpdateDateAdmin;
			}
			set {
				if ((this._UpdateDateAdmin != value)) {
					this.OnUpdateDateAdminChanging(value);
					this.SendPropertyChanging();
					this._UpdateDateAdmin = value;
					this.SendPropertyChanged("UpdateDateAdmin");
					this.OnUpdateDateAdminChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivateAcceptStartDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ActivateAcceptStartDate {
			get {
				return this._ActivateAcceptStartDate;
			}
			set {
				if ((this._ActivateAcceptStartDate != value)) {
					this.OnActivateAcceptStartDateChanging(value);
					this.SendPropertyChanging();
					this._ActivateAcceptStartDate = value;
					this.SendPropertyChanged("ActivateAcceptStartDate");
					this.OnActivateAcceptStartDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivateAcceptEndDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ActivateAcceptEndDate {
			get {
				return this._ActivateAcceptEndDate;
			}
			set {
				if ((this._ActivateAcceptEndDate != value)) {
					this.OnActivateAcceptEndDateChanging(value);
					this.SendPropertyChanging();
					this._ActivateAcceptEndDate = value;
					this.SendPropertyChanged("ActivateAcceptEndDate");
					this.OnActivateAcceptEndDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivationDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ActivationDate {
			get {
				return this._ActivationDate;
			}
			set {
				if ((this._ActivationDate != value)) {
					this.OnActivationDateChanging(value);
					this.SendPropertyChanging();
					this._ActivationDate = value;
					this.SendPropertyChanged("ActivationDate");
					this.OnActivationDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivationTime", DbType="DateTime")]
		public System.Nullable<System.DateTime> ActivationTime {
			get {
				return this._ActivationTime;
			}
			set {
				if ((this._ActivationTime != value)) {
					this.OnActivationTimeChanging(value);
					this.SendPropertyChanging();
					this._ActivationTime = value;
					this.SendPropertyChanged("ActivationTime");
					this.OnActivationTimeChanged();
				}
			}
		}
		
		/// <summary>
		/// No Name is given on the attribute, so the column name is the member name as spelled,
		/// SoftwareInfomation. Renaming the property without adding a Name would point the mapping
		/// at a column that does not exist, and the same holds for CampanyName and UserCampanyName.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SoftwareInfomation", DbType="NVarChar(MAX)")]
		public string SoftwareInfomation {
			get {
				return this._SoftwareInfomation;
			}
			set {
				if ((this._SoftwareInfomation != value)) {
					this.OnSoftwareInfomationChanging(value);
					this.SendPropertyChanging();
					this._SoftwareInfomation = value;
					this.SendPropertyChanged("SoftwareInfomation");
					this.OnSoftwareInfomationChanged();
				}
			}
		}
		
		/// <summary>
		/// An ordinary nullable int column, not a key, so this mapping does not prevent the same
		/// number from appearing in several rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicenseNo", DbType="Int")]
		public System.Nullable<int> LicenseNo {
			get {
				return this._LicenseNo;
			}
			set {
				if ((this._LicenseNo != value)) {
					this.OnLicenseNoChanging(value);
					this.SendPropertyChanging();
					this._LicenseNo = value;
					this.SendPropertyChanged("LicenseNo");
					this.OnLicenseNoChanged();
				}
			}
		}
		
		/// <summary>
		/// Nothing here fills CreateUser or LastUpdateUser automatically, so they hold only what
		/// callers assign.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateUser", DbType="NVarChar(MAX)")]
		public string CreateUser {
			get {
				return this._CreateUser;
			}
			set {
				if ((this._CreateUser != value)) {
					this.OnCreateUserChanging(value);
					this.SendPropertyChanging();
					this._CreateUser = value;
					this.SendPropertyChanged("CreateUser");
					this.OnCreateUserChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastUpdateUser", DbType="NVarChar(MAX)")]
		public string LastUpdateUser {
			get {
				return this._LastUpdateUser;
			}
			set {
				if ((this._LastUpdateUser != value)) {
					this.OnLastUpdateUserChanging(value);
					this.SendPropertyChanging();
					this._LastUpdateUser = value;
					this.SendPropertyChanged("LastUpdateUser");
					this.OnLastUpdateUserChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CampanyName", DbType="NVarChar(MAX)")]
		public string CampanyName {
			get {
				return this._CampanyName;
			}
			set {
				if ((this._CampanyName != value)) {
					this.OnCampanyNameChanging(value);
					this.SendPropertyChanging();
					this._CampanyName = value;
					this.SendPropertyChanged("CampanyName");
					this.OnCampanyNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlantName", DbType="NVarChar(MAX)")]
		public string PlantName {
			get {
				return this._PlantName;
			}
			set {
				if ((this._PlantName != value)) {
					this.OnPlantNameChanging(value);
					this.SendPropertyChanging();
					this._PlantName = value;
					this.SendPropertyChanged("PlantName");
					this.OnPlantNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Person", DbType="NVarChar(MAX)")]
		public string Person {
			get {
				return this._Person;
			}
			set {
				if ((this._Person != value)) {
					this.OnPersonChanging(value);
					this.SendPropertyChanging();
					this._Person = value;
					this.SendPropertyChanged("Person");
					this.OnPersonChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tel", DbType="NVarChar(MAX)")]
		public string Tel {
			get {
				return this._Tel;
			}
			set {
				if ((this._Tel != value)) {
					this.OnTelChanging(value);
					this.SendPropertyChanging();
					this._Tel = value;
					this.SendPropertyChanged("Tel");
					this.OnTelChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mail", DbType="NVarChar(MAX)")]
		public string Mail {
			get {
				return this._Mail;
			}
			set {
				if ((this._Mail != value)) {
					this.OnMailChanging(value);
					this.SendPropertyChanging();
					this._Mail = value;
					this.SendPropertyChanged("Mail");
					this.OnMailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="NVarChar(MAX)")]
		public string Address {
			get {
				return this._Address;
			}
			set {
				if ((this._Address != value)) {
					this.OnAddressChanging(value);
					this.SendPropertyChanging();
					this._Address = value;
					this.SendPropertyChanged("Address");
					this.OnAddressChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserCampanyName", DbType="NVarChar(MAX)")]
		public string UserCampanyName {
			get {
				return this._UserCampanyName;
			}
			set {
				if ((this._UserCampanyName != value)) {
					this.OnUserCampanyNameChanging(value);
					this.SendPropertyChanging();
					this._UserCampanyName = value;
					this.SendPropertyChanged("UserCampanyName");
					this.OnUserCampanyNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserPlantName", DbType="NVarChar(MAX)")]
		public string UserPlantName {
			get {
				return this._UserPlantName;
			}
			set {
				if ((this._UserPlantName != value)) {
					this.OnUserPlantNameChanging(value);
					this.SendPropertyChanging();
					this._UserPlantName = value;
					this.SendPropertyChanged("UserPlantName");
					this.OnUserPlantNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserPerson", DbType="NVarChar(MAX)")]
		public string UserPerson {
			get {
				return this._UserPerson;
			}
			set {
				if ((this._UserPerson != value)) {
					this.OnUserPersonChanging(value);
					this.SendPropertyChanging();
					this._UserPerson = value;
					this.SendPropertyChanged("UserPerson");
					this.OnUserPersonChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserTel", DbType="NVarChar(MAX)")]
		public string UserTel {
			get {
				return this._UserTel;
			}
			set {
				if ((this._UserTel != value)) {
					this.OnUserTelChanging(value);
					this.SendPropertyChanging();
					this._UserTel = value;
					this.SendPropertyChanged("UserTel");
					this.OnUserTelChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserMail", DbType="NVarChar(MAX)")]
		public string UserMail {
			get {
				return this._UserMail;
			}
			set {
				if ((this._UserMail != value)) {
					this.OnUserMailChanging(value);
					this.SendPropertyChanging();
					this._UserMail = value;
					this.SendPropertyChanged("UserMail");
					this.OnUserMailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAddress", DbType="NVarChar(MAX)")]
		public string UserAddress {
			get {
				return this._UserAddress;
			}
			set {
				if ((this._UserAddress != value)) {
					this.OnUserAddressChanging(value);
					this.SendPropertyChanging();
					this._UserAddress = value;
					this.SendPropertyChanged("UserAddress");
					this.OnUserAddressChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comment", DbType="NVarChar(MAX)")]
		public string Comment {
			get {
				return this._Comment;
			}
			set {
				if ((this._Comment != value)) {
					this.OnCommentChanging(value);
					this.SendPropertyChanging();
					this._Comment = value;
					this.SendPropertyChanged("Comment");
					this.OnCommentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SystemVersion", DbType="NVarChar(MAX)")]
		public string SystemVersion {
			get {
				return this._SystemVersion;
			}
			set {
				if ((this._SystemVersion != value)) {
					this.OnSystemVersionChanging(value);
					this.SendPropertyChanging();
					this._SystemVersion = value;
					this.SendPropertyChanged("SystemVersion");
					this.OnSystemVersionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBVersion", DbType="NVarChar(MAX)")]
		public string DBVersion {
			get {
				return this._DBVersion;
			}
			set {
				if ((this._DBVersion != value)) {
					this.OnDBVersionChanging(value);
					this.SendPropertyChanging();
					this._DBVersion = value;
					this.SendPropertyChanged("DBVersion");
					this.OnDBVersionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AppClientVersion", DbType="NVarChar(MAX)")]
		public string AppClientVersion {
			get {
				return this._AppClientVersion;
			}
			set {
				if ((this._AppClientVersion != value)) {
					this.OnAppClientVersionChanging(value);
					this.SendPropertyChanging();
					this._AppClientVersion = value;
					this.SendPropertyChanged("AppClientVersion");
					this.OnAppClientVersionChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored exactly as assigned and compared as an ordinary case-sensitive string. The same
		/// text in upper case and in lower case therefore counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareHash", DbType="NVarChar(MAX)")]
		public string HardwareHash {
			get {
				return this._HardwareHash;
			}
			set {
				if ((this._HardwareHash != value)) {
					this.OnHardwareHashChanging(value);
					this.SendPropertyChanging();
					this._HardwareHash = value;
					this.SendPropertyChanged("HardwareHash");
					this.OnHardwareHashChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseBoardManufacturer", DbType="NVarChar(MAX)")]
		public string BaseBoardManufacturer {
			get {
				return this._BaseBoardManufacturer;
			}
			set {
				if ((this._BaseBoardManufacturer != value)) {
					this.OnBaseBoardManufacturerChanging(value);
					this.SendPropertyChanging();
					this._BaseBoardManufacturer = value;
					this.SendPropertyChanged("BaseBoardManufacturer");
					this.OnBaseBoardManufacturerChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseBoardProduct", DbType="NVarChar(MAX)")]
		public string BaseBoardProduct {
			get {
				return this._BaseBoardProduct;
			}
			set {
				if ((this._BaseBoardProduct != value)) {
					this.OnBaseBoardProductChanging(value);
					this.SendPropertyChanging();
					this._BaseBoardProduct = value;
					this.SendPropertyChanged("BaseBoardProduct");
					this.OnBaseBoardProductChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseBoardSerialNumber", DbType="NVarChar(MAX)")]
		public string BaseBoardSerialNumber {
			get {
				return this._BaseBoardSerialNumber;
			}
			set {
				if ((this._BaseBoardSerialNumber != value)) {
					this.OnBaseBoardSerialNumberChanging(value);
					this.SendPropertyChanging();
					this._BaseBoardSerialNumber = value;
					this.SendPropertyChanged("BaseBoardSerialNumber");
					this.OnBaseBoardSerialNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComputerManufacturer", DbType="NVarChar(MAX)")]
		public string ComputerManufacturer {
			get {
				return this._ComputerManufacturer;
			}
			set {
				if ((this._ComputerManufacturer != value)) {
					this.OnComputerManufacturerChanging(value);
					this.SendPropertyChanging();
					this._ComputerManufacturer = value;
					this.SendPropertyChanged("ComputerManufacturer");
					this.OnComputerManufacturerChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComputerModel", DbType="NVarChar(MAX)")]
		public string ComputerModel {
			get {
				return this._ComputerModel;
			}
			set {
				if ((this._ComputerModel != value)) {
					this.OnComputerModelChanging(value);
					this.SendPropertyChanging();
					this._ComputerModel = value;
					this.SendPropertyChanged("ComputerModel");
					this.OnComputerModelChanged();
				}
			}
		}
		
		/// <summary>
		/// The three ExtendColumnInt and three ExtendColumnString properties follow the same
		/// pattern as the others and carry no meaning in this code. What they hold is decided
		/// entirely by their callers.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendColumnInt01", DbType="Int")]
		public System.Nullable<int> ExtendColumnInt01 {
			get {
				return this._ExtendColumnInt01;
			}
			set {
				if ((this._ExtendColumnInt01 != value)) {
					this.OnExtendColumnInt01Changing(value);
					this.SendPropertyChanging();
					this._ExtendColumnInt01 = value;
					this.SendPropertyChanged("ExtendColumnInt01");
					this.OnExtendColumnInt01Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendColumnInt02", DbType="Int")]
		public System.Nullable<int> ExtendColumnInt02 {
			get {
				return this._ExtendColumnInt02;
			}
			set {
				if ((this._ExtendColumnInt02 != value)) {
					this.OnExtendColumnInt02Changing(value);
					this.SendPropertyChanging();
					this._ExtendColumnInt02 = value;
					this.SendPropertyChanged("ExtendColumnInt02");
					this.OnExtendColumnInt02Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendColumnInt03", DbType="Int")]
		public System.Nullable<int> ExtendColumnInt03 {
			get {
				return this._ExtendColumnInt03;
			}
			set {
				if ((this._ExtendColumnInt03 != value)) {
					this.OnExtendColumnInt03Changing(value);
					this.SendPropertyChanging();
					this._ExtendColumnInt03 = value;
					this.SendPropertyChanged("ExtendColumnInt03");
					this.OnExtendColumnInt03Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendColumnString01", DbType="NVarChar(MAX)")]
		public string ExtendColumnString01 {
			get {
				return this._ExtendColumnString01;
			}
			set {
				if ((this._ExtendColumnString01 != value)) {
					this.OnExtendColumnString01Changing(value);
					this.SendPropertyChanging();
					this._ExtendColumnString01 = value;
					this.SendPropertyChanged("ExtendColumnString01");
					this.OnExtendColumnString01Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendColumnString02", DbType="NVarChar(MAX)")]
		public string ExtendColumnString02 {
			get {
				return this._ExtendColumnString02;
			}
			set {
				if ((this._ExtendColumnString02 != value)) {
					this.OnExtendColumnString02Changing(value);
					this.SendPropertyChanging();
					this._ExtendColumnString02 = value;
					this.SendPropertyChanged("ExtendColumnString02");
					this.OnExtendColumnString02Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendColumnString03", DbType="NVarChar(MAX)")]
		public string ExtendColumnString03 {
			get {
				return this._ExtendColumnString03;
			}
			set {
				if ((this._ExtendColumnString03 != value)) {
					this.OnExtendColumnString03Changing(value);
					this.SendPropertyChanging();
					this._ExtendColumnString03 = value;
					this.SendPropertyChanged("ExtendColumnString03");
					this.OnExtendColumnString03Changed();
				}
			}
		}
		
		/// <summary>
		/// The same pair of events as in SysSettings. Every setter in this class routes through
		/// them, so one subscription sees changes to every column.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Every MstProductKey setter calls this before storing, so an override here affects change
		/// tracking for all columns at once.
		/// </summary>
		protected virtual void SendPropertyChanging() {
			if ((this.PropertyChanging != null)) {
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised once per actual change, after OnXChanging and the store but before OnXChanged. A
		/// Changed hook therefore runs after listeners have already been notified.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName) {
			if ((this.PropertyChanged != null)) {
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
