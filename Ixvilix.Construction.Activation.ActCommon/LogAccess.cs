/*
 * Maps one row of the dbo.LogAccess SQL Server table onto a LINQ to SQL entity. The row holds
 * access-log data: product key, package names, activation and update dates, contact details,
 * version strings and hardware identifiers. Each public property is bound by its ColumnAttribute
 * to a private backing field named in Storage. The runtime moves column data through those fields,
 * while callers go through the properties. Every setter compares the incoming value with the
 * stored one. Only when they differ does it raise PropertyChanging, store the value, then raise
 * PropertyChanged with the property name, so a tracking DataContext always hears of an edit before
 * it lands.
 */
using System;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;
namespace Ixvilix.Construction.Activation.ActCommon
{
#region "使用者接收到的實體"
	/// <summary>
	/// Binds the class to dbo.LogAccess. None of the ColumnAttributes below sets Name, so each
	/// column name is taken from its property name, and renaming a property changes the column it
	/// maps to.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.LogAccess")]
    public class LogAccess: INotifyPropertyChanging, INotifyPropertyChanged
	{
        /// <summary>
        /// Key storage; holds Guid.Empty in a fresh instance until the insert read-back described
        /// on LogID fills it.
        /// </summary>
        private System.Guid _LogID;

        /// <summary>
        /// Nullable, so a NULL in the Int column loads as null rather than as zero, and a new
        /// instance starts as null.
        /// </summary>
        private System.Nullable<int> _LogType;

        /// <summary>
        /// AccessDate and AccessTime are both full DateTime columns; nothing in this class strips
        /// the time part from one or the date part from the other.
        /// </summary>
        private System.Nullable<System.DateTime> _AccessDate;

        private System.Nullable<System.DateTime> _AccessTime;

        /// <summary>
        /// String fields default to null; null and the empty string are different values both here
        /// and in the database column.
        /// </summary>
        private string _ProductKeyCode;

        private string _PackageName;

        private string _PackageAsmName;

        /// <summary>
        /// Stored as a nullable Int; this class gives no meaning to particular numbers, it only
        /// keeps and compares them.
        /// </summary>
        private System.Nullable<int> _ExistsKey;

        private System.Nullable<int> _ResponseActivate;

        private string _ErrorCode;

        private string _ErrorString;

        /// <summary>
        /// Nullable Int like the others; a caller that treats it as a flag must handle null as a
        /// third state.
        /// </summary>
        private System.Nullable<int> _IsAccept;

        private string _TargetSystemName;

        /// <summary>
        /// Nothing in this class fills CreateDate; it stays null unless a caller or a database load
        /// sets it.
        /// </summary>
        private System.Nullable<System.DateTime> _CreateDate;

        private System.Nullable<int> _UpdateInterval;

        private System.Nullable<int> _AcceptStartupCount;
        
        private System.Nullable<System.DateTime> _StartupDate;
        
        /// <summary>
        /// Like every DateTime field here, a value outside the SQL Server DateTime range (years
        /// 1753 to 9999) cannot be written, so leaving DateTime.MinValue in it makes the submit
        /// fail.
        /// </summary>
        private System.Nullable<System.DateTime> _ExpiredDate;
        
        private System.Nullable<System.DateTime> _UpdateDate;

        private System.Nullable<System.DateTime> _UpdateTime;

        private System.Nullable<System.DateTime> _UpdateDateAdmin;

        /// <summary>
        /// ActivateAcceptStartDate and ActivateAcceptEndDate are stored independently; no code here
        /// checks that the start is not after the end.
        /// </summary>
        private System.Nullable<System.DateTime> _ActivateAcceptStartDate;

        private System.Nullable<System.DateTime> _ActivateAcceptEndDate;

        private System.Nullable<System.DateTime> _ActivationDate;

        private System.Nullable<System.DateTime> _ActivationTime;

        private string _SoftwareInfomation;

        /// <summary>
        /// Nullable Int; this class does not enforce uniqueness or any range on it.
        /// </summary>
        private System.Nullable<int> _LicenseNo;

        private string _CreateUser;

        private string _LastUpdateUser;

        private string _CampanyName;

        private string _PlantName;

        private string _Person;

        private string _Tel;

        private string _Mail;

        private string _Address;

        /// <summary>
        /// The User-prefixed contact fields are a separate set from CampanyName through Address;
        /// writing one set never copies into the other.
        /// </summary>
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

        /// <summary>
        /// Kept as whatever text the caller supplies; this class computes no hash and checks no
        /// format.
        /// </summary>
        private string _HardwareHash;

        private string _BaseBoardManufacturer;

        private string _BaseBoardProduct;

        private string _BaseBoardSerialNumber;

        private string _ComputerManufacturer;

        private string _ComputerModel;

        /// <summary>
        /// The three ExtendColumnInt and three ExtendColumnString fields behave exactly like the
        /// other nullable fields; this class attaches no meaning to them.
        /// </summary>
        private System.Nullable<int> _ExtendColumnInt01;

        private System.Nullable<int> _ExtendColumnInt02;

        private System.Nullable<int> _ExtendColumnInt03;

        private string _ExtendColumnString01;

        private string _ExtendColumnString02;

        private string _ExtendColumnString03;

        #region

        /// <summary>
        /// LINQ to SQL materializes rows through a parameterless constructor, then writes each
        /// Storage field directly. Because of that, loading a row raises none of the setter
        /// notifications.
        /// </summary>
        public LogAccess()
        {
            
        }

        /// <summary>
        /// The key is database generated, so the value a caller assigns before insert is not sent.
        /// AutoSync.OnInsert makes the runtime read the stored Guid back into _LogID after the
        /// insert completes.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogID", AutoSync=AutoSync.OnInsert, DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true, IsDbGenerated=true)]
        public System.Guid LogID
        {
            get
            {
                // Reads return the field directly and raise nothing; only writes notify.
                return this._LogID;
            }
            set
            {
                // Guid equality compares the full value, so assigning an identical Guid leaves the
                // entity unchanged and raises no event.
                if ((this._LogID != value))
                {
                    // Must come before the assignment, because a tracker snapshots the original
                    // state on this event. Raising it after the write would record the new value
                    // as the original, and the update could be lost.
                    this.SendPropertyChanging();
                    this._LogID = value;
                    // The name passed must match the property name exactly, since PropertyChanged
                    // listeners match on this string.
                    this.SendPropertyChanged("LogID");
                }
            }
        }

		/// <summary>
		/// Int column with no NOT NULL, matching the nullable property type; null is written as SQL
		/// NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LogType", DbType="Int")]
        public System.Nullable<int> LogType
        {
            get
            {
                return this._LogType;
            }
            set
            {
                // Lifted comparison on int?: null to 5 counts as a change, null to null does not,
                // and 3 to 3 does not, so only the first case raises events.
                if ((this._LogType != value))
                {
                    this.SendPropertyChanging();
                    this._LogType = value;
                    this.SendPropertyChanged("LogType");
                }
            }
        }

        /// <summary>
        /// DateTime column; the comparison below uses full DateTime equality, so values differing
        /// only by milliseconds count as a change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccessDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> AccessDate
        {
            get
            {
                return this._AccessDate;
            }
            set
            {
                if ((this._AccessDate != value))
                {
                    this.SendPropertyChanging();
                    this._AccessDate = value;
                    this.SendPropertyChanged("AccessDate");
                }
            }
        }

        /// <summary>
        /// Same mapping as AccessDate; the two are compared and stored separately.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AccessTime", DbType="DateTime")]
        public System.Nullable<System.DateTime> AccessTime
        {
            get
            {
                return this._AccessTime;
            }
            set
            {
                if ((this._AccessTime != value))
                {
                    this.SendPropertyChanging();
                    this._AccessTime = value;
                    this.SendPropertyChanged("AccessTime");
                }
            }
        }

        /// <summary>
        /// NVarChar(MAX) sets no length limit on the column, so this class does no truncation or
        /// length check.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductKeyCode", DbType="NVarChar(MAX)")]
        public string ProductKeyCode
        {
            get
            {
                return this._ProductKeyCode;
            }
            set
            {
                // String inequality here is ordinal and case-sensitive: changing "abc" to "ABC"
                // raises events, and so does changing null to "".
                if ((this._ProductKeyCode != value))
                {
                    this.SendPropertyChanging();
                    this._ProductKeyCode = value;
                    this.SendPropertyChanged("ProductKeyCode");
                }
            }
        }

        /// <summary>
        /// Same pattern as ProductKeyCode; null and empty stay distinct when written.
        /// </summary>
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

        /// <summary>
        /// Plain text column; nothing here validates or resolves the assembly name it may hold.
        /// </summary>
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

        /// <summary>
        /// Nullable Int mapping; no default is applied, so it stays null until set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExistsKey", DbType="Int")]
        public System.Nullable<int> ExistsKey
        {
            get
            {
                return this._ExistsKey;
            }
            set
            {
                // Setting the same value twice raises events only the first time, because the
                // second write finds the field already equal.
                if ((this._ExistsKey != value))
                {
                    this.SendPropertyChanging();
                    this._ExistsKey = value;
                    this.SendPropertyChanged("ExistsKey");
                }
            }
        }

        /// <summary>
        /// Stored as given; this class does not relate it to IsAccept or ErrorCode.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResponseActivate", DbType="Int")]
        public System.Nullable<int> ResponseActivate
        {
            get
            {
                return this._ResponseActivate;
            }
            set
            {
                if ((this._ResponseActivate != value))
                {
                    this.SendPropertyChanging();
                    this._ResponseActivate = value;
                    this.SendPropertyChanged("ResponseActivate");
                }
            }
        }

        /// <summary>
        /// ErrorCode is text, not a number, so codes compare as strings: "01" and "1" are different
        /// values.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ErrorCode", DbType="NVarChar(MAX)")]
        public string ErrorCode
        {
            get
            {
                return this._ErrorCode;
            }
            set
            {
                if ((this._ErrorCode != value))
                {
                    this.SendPropertyChanging();
                    this._ErrorCode = value;
                    this.SendPropertyChanged("ErrorCode");
                }
            }
        }

        /// <summary>
        /// Unbounded text column; any length the caller provides is kept as is.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ErrorString", DbType="NVarChar(MAX)")]
        public string ErrorString
        {
            get
            {
                return this._ErrorString;
            }
            set
            {
                if ((this._ErrorString != value))
                {
                    this.SendPropertyChanging();
                    this._ErrorString = value;
                    this.SendPropertyChanged("ErrorString");
                }
            }
        }


        /// <summary>
        /// Nullable Int; null, zero and other values are each distinct states as far as change
        /// detection goes.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IsAccept", DbType="Int")]
        public System.Nullable<int> IsAccept
        {
            get
            {
                return this._IsAccept;
            }
            set
            {
                if ((this._IsAccept != value))
                {
                    this.SendPropertyChanging();
                    this._IsAccept = value;
                    this.SendPropertyChanged("IsAccept");
                }
            }
        }

        /// <summary>
        /// Free text; no lookup or check against any system list happens here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TargetSystemName", DbType="NVarChar(MAX)")]
        public string TargetSystemName
        {
            get
            {
                return this._TargetSystemName;
            }
            set
            {
                if ((this._TargetSystemName != value))
                {
                    this.SendPropertyChanging();
                    this._TargetSystemName = value;
                    this.SendPropertyChanged("TargetSystemName");
                }
            }
        }

        /// <summary>
        /// Not set automatically on insert by anything in this class.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> CreateDate
        {
            get
            {
                return this._CreateDate;
            }
            set
            {
                // Comparing a null CreateDate with any real date counts as a change, so the first
                // assignment always notifies.
                if ((this._CreateDate != value))
                {
                    this.SendPropertyChanging();
                    this._CreateDate = value;
                    this.SendPropertyChanged("CreateDate");
                }
            }
        }

        /// <summary>
        /// Stored as an int with no unit attached in this class; callers decide how to read it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateInterval", DbType="Int")]
        public System.Nullable<int> UpdateInterval
        {
            get
            {
                return this._UpdateInterval;
            }
            set
            {
                if ((this._UpdateInterval != value))
                {
                    this.SendPropertyChanging();
                    this._UpdateInterval = value;
                    this.SendPropertyChanged("UpdateInterval");
                }
            }
        }

        /// <summary>
        /// Nullable Int; nothing here increments it, so counting is up to callers.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AcceptStartupCount", DbType="Int")]
        public System.Nullable<int> AcceptStartupCount
        {
            get
            {
                return this._AcceptStartupCount;
            }
            set
            {
                if ((this._AcceptStartupCount != value))
                {
                    this.SendPropertyChanging();
                    this._AcceptStartupCount = value;
                    this.SendPropertyChanged("AcceptStartupCount");
                }
            }
        }

        /// <summary>
        /// DateTime column, independent of CreateDate and ActivationDate.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_StartupDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> StartupDate
        {
            get
            {
                return this._StartupDate;
            }
            set
            {
                if ((this._StartupDate != value))
                {
                    this.SendPropertyChanging();
                    this._StartupDate = value;
                    this.SendPropertyChanged("StartupDate");
                }
            }
        }

        /// <summary>
        /// Stored only; no code in this class compares it with the current time.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExpiredDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> ExpiredDate
        {
            get
            {
                return this._ExpiredDate;
            }
            set
            {
                if ((this._ExpiredDate != value))
                {
                    this.SendPropertyChanging();
                    this._ExpiredDate = value;
                    this.SendPropertyChanged("ExpiredDate");
                }
            }
        }

        /// <summary>
        /// UpdateDate and UpdateTime are both full DateTime values held separately.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> UpdateDate
        {
            get
            {
                return this._UpdateDate;
            }
            set
            {
                if ((this._UpdateDate != value))
                {
                    this.SendPropertyChanging();
                    this._UpdateDate = value;
                    this.SendPropertyChanged("UpdateDate");
                }
            }
        }

        /// <summary>
        /// Same rules as UpdateDate: nullable, and a write only when the value actually differs.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateTime", DbType="DateTime")]
        public System.Nullable<System.DateTime> UpdateTime
        {
            get
            {
                return this._UpdateTime;
            }
            set
            {
                if ((this._UpdateTime != value))
                {
                    this.SendPropertyChanging();
                    this._UpdateTime = value;
                    this.SendPropertyChanged("UpdateTime");
                }
            }
        }

        /// <summary>
        /// A separate column from UpdateDate; changing one does not touch the other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UpdateDateAdmin", DbType="DateTime")]
        public System.Nullable<System.DateTime> UpdateDateAdmin
        {
            get
            {
                return this._UpdateDateAdmin;
            }
            set
            {
                if ((this._UpdateDateAdmin != value))
                {
                    this.SendPropertyChanging();
                    this._UpdateDateAdmin = value;
                    this.SendPropertyChanged("UpdateDateAdmin");
                }
            }
        }

        /// <summary>
        /// Must fall inside the SQL Server DateTime range to be saved, like every date here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivateAcceptStartDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> ActivateAcceptStartDate
        {
            get
            {
                return this._ActivateAcceptStartDate;
            }
            set
            {
                if ((this._ActivateAcceptStartDate != value))
                {
                    this.SendPropertyChanging();
                    this._ActivateAcceptStartDate = value;
                    this.SendPropertyChanged("ActivateAcceptStartDate");
                }
            }
        }

        /// <summary>
        /// Written independently of ActivateAcceptStartDate; no ordering is enforced.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivateAcceptEndDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> ActivateAcceptEndDate
        {
            get
            {
                return this._ActivateAcceptEndDate;
            }
            set
            {
                if ((this._ActivateAcceptEndDate != value))
                {
                    this.SendPropertyChanging();
                    this._ActivateAcceptEndDate = value;
                    this.SendPropertyChanged("ActivateAcceptEndDate");
                }
            }
        }

        /// <summary>
        /// Nullable DateTime; an unactivated row would simply leave it null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivationDate", DbType="DateTime")]
        public System.Nullable<System.DateTime> ActivationDate
        {
            get
            {
                return this._ActivationDate;
            }
            set
            {
                if ((this._ActivationDate != value))
                {
                    this.SendPropertyChanging();
                    this._ActivationDate = value;
                    this.SendPropertyChanged("ActivationDate");
                }
            }
        }

        /// <summary>
        /// A full DateTime column paired by name with ActivationDate but stored separately.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivationTime", DbType="DateTime")]
        public System.Nullable<System.DateTime> ActivationTime
        {
            get
            {
                return this._ActivationTime;
            }
            set
            {
                if ((this._ActivationTime != value))
                {
                    this.SendPropertyChanging();
                    this._ActivationTime = value;
                    this.SendPropertyChanged("ActivationTime");
                }
            }
        }

        /// <summary>
        /// Unbounded text column mapped through the field spelled _SoftwareInfomation; the Storage
        /// string must match that field name exactly or mapping fails.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SoftwareInfomation", DbType="NVarChar(MAX)")]
        public string SoftwareInfomation
        {
            get
            {
                return this._SoftwareInfomation;
            }
            set
            {
                if ((this._SoftwareInfomation != value))
                {
                    this.SendPropertyChanging();
                    this._SoftwareInfomation = value;
                    this.SendPropertyChanged("SoftwareInfomation");
                }
            }
        }

        /// <summary>
        /// Nullable Int; equal numbers do not raise notifications.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LicenseNo", DbType="Int")]
        public System.Nullable<int> LicenseNo
        {
            get
            {
                return this._LicenseNo;
            }
            set
            {
                if ((this._LicenseNo != value))
                {
                    this.SendPropertyChanging();
                    this._LicenseNo = value;
                    this.SendPropertyChanged("LicenseNo");
                }
            }
        }

		/// <summary>
		/// The ColumnAttribute Storage names and the field names must stay in step; renaming a
		/// field without updating Storage breaks row loading.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreateUser", DbType="NVarChar(MAX)")]
        public string CreateUser
        {
            get
            {
                return this._CreateUser;
            }
            set
            {
                if ((this._CreateUser != value))
                {
                    this.SendPropertyChanging();
                    this._CreateUser = value;
                    this.SendPropertyChanged("CreateUser");
                }
            }
        }

        /// <summary>
        /// Text only; this class does not stamp it on update.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastUpdateUser", DbType="NVarChar(MAX)")]
        public string LastUpdateUser
        {
            get
            {
                return this._LastUpdateUser;
            }
            set
            {
                if ((this._LastUpdateUser != value))
                {
                    this.SendPropertyChanging();
                    this._LastUpdateUser = value;
                    this.SendPropertyChanged("LastUpdateUser");
                }
            }
        }

        /// <summary>
        /// The column name comes from the property name CampanyName as spelled, so correcting the
        /// spelling here would point the mapping at a different column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CampanyName", DbType="NVarChar(MAX)")]
        public string CampanyName
        {
            get
            {
                return this._CampanyName;
            }
            set
            {
                if ((this._CampanyName != value))
                {
                    this.SendPropertyChanging();
                    this._CampanyName = value;
                    this.SendPropertyChanged("CampanyName");
                }
            }
        }

        /// <summary>
        /// Plain text column, unbounded.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PlantName", DbType="NVarChar(MAX)")]
        public string PlantName
        {
            get
            {
                return this._PlantName;
            }
            set
            {
                if ((this._PlantName != value))
                {
                    this.SendPropertyChanging();
                    this._PlantName = value;
                    this.SendPropertyChanged("PlantName");
                }
            }
        }

        /// <summary>
        /// Stored exactly as given, including surrounding whitespace, since no trimming happens
        /// here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Person", DbType="NVarChar(MAX)")]
        public string Person
        {
            get
            {
                return this._Person;
            }
            set
            {
                if ((this._Person != value))
                {
                    this.SendPropertyChanging();
                    this._Person = value;
                    this.SendPropertyChanged("Person");
                }
            }
        }

        /// <summary>
        /// Kept as text, so formatting characters are preserved and no number check is done.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Tel", DbType="NVarChar(MAX)")]
        public string Tel
        {
            get
            {
                return this._Tel;
            }
            set
            {
                if ((this._Tel != value))
                {
                    this.SendPropertyChanging();
                    this._Tel = value;
                    this.SendPropertyChanged("Tel");
                }
            }
        }

        /// <summary>
        /// No format check on the value; any string, null or empty is accepted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mail", DbType="NVarChar(MAX)")]
        public string Mail
        {
            get
            {
                return this._Mail;
            }
            set
            {
                if ((this._Mail != value))
                {
                    this.SendPropertyChanging();
                    this._Mail = value;
                    this.SendPropertyChanged("Mail");
                }
            }
        }

        /// <summary>
        /// Unbounded text; multi-line values are stored unchanged.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address", DbType="NVarChar(MAX)")]
        public string Address
        {
            get
            {
                return this._Address;
            }
            set
            {
                if ((this._Address != value))
                {
                    this.SendPropertyChanging();
                    this._Address = value;
                    this.SendPropertyChanged("Address");
                }
            }
        }

        /// <summary>
        /// Same spelling rule as CampanyName applies to this column name.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserCampanyName", DbType="NVarChar(MAX)")]
        public string UserCampanyName
        {
            get
            {
                return this._UserCampanyName;
            }
            set
            {
                if ((this._UserCampanyName != value))
                {
                    this.SendPropertyChanging();
                    this._UserCampanyName = value;
                    this.SendPropertyChanged("UserCampanyName");
                }
            }
        }

        /// <summary>
        /// Independent of PlantName; both may hold different values.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserPlantName", DbType="NVarChar(MAX)")]
        public string UserPlantName
        {
            get
            {
                return this._UserPlantName;
            }
            set
            {
                if ((this._UserPlantName != value))
                {
                    this.SendPropertyChanging();
                    this._UserPlantName = value;
                    this.SendPropertyChanged("UserPlantName");
                }
            }
        }

        /// <summary>
        /// Separate from Person; a write here raises notifications only for UserPerson.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserPerson", DbType="NVarChar(MAX)")]
        public string UserPerson
        {
            get
            {
                return this._UserPerson;
            }
            set
            {
                if ((this._UserPerson != value))
                {
                    this.SendPropertyChanging();
                    this._UserPerson = value;
                    this.SendPropertyChanged("UserPerson");
                }
            }
        }

        /// <summary>
        /// Text column like Tel, with no validation.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserTel", DbType="NVarChar(MAX)")]
        public string UserTel
        {
            get
            {
                return this._UserTel;
            }
            set
            {
                if ((this._UserTel != value))
                {
                    this.SendPropertyChanging();
                    this._UserTel = value;
                    this.SendPropertyChanged("UserTel");
                }
            }
        }

        /// <summary>
        /// Same rules as Mail, stored in its own column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserMail", DbType="NVarChar(MAX)")]
        public string UserMail
        {
            get
            {
                return this._UserMail;
            }
            set
            {
                if ((this._UserMail != value))
                {
                    this.SendPropertyChanging();
                    this._UserMail = value;
                    this.SendPropertyChanged("UserMail");
                }
            }
        }

        /// <summary>
        /// Stored unchanged, separate from Address.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserAddress", DbType="NVarChar(MAX)")]
        public string UserAddress
        {
            get
            {
                return this._UserAddress;
            }
            set
            {
                if ((this._UserAddress != value))
                {
                    this.SendPropertyChanging();
                    this._UserAddress = value;
                    this.SendPropertyChanged("UserAddress");
                }
            }
        }
        
        /// <summary>
        /// Free text; the property name Comment becomes the column name.
        /// </summary>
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

        /// <summary>
        /// Version strings compare as text, so "1.10" and "1.1" count as different values.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SystemVersion", DbType="NVarChar(MAX)")]
        public string SystemVersion
        {
            get
            {
                return this._SystemVersion;
            }
            set
            {
                if ((this._SystemVersion != value))
                {
                    this.SendPropertyChanging();
                    this._SystemVersion = value;
                    this.SendPropertyChanged("SystemVersion");
                }
            }
        }

        /// <summary>
        /// Kept as given; nothing here parses or orders versions.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DBVersion", DbType="NVarChar(MAX)")]
        public string DBVersion
        {
            get
            {
                return this._DBVersion;
            }
            set
            {
                if ((this._DBVersion != value))
                {
                    this.SendPropertyChanging();
                    this._DBVersion = value;
                    this.SendPropertyChanged("DBVersion");
                }
            }
        }

        /// <summary>
        /// Text column; equality is exact string equality.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AppClientVersion", DbType="NVarChar(MAX)")]
        public string AppClientVersion
        {
            get
            {
                return this._AppClientVersion;
            }
            set
            {
                if ((this._AppClientVersion != value))
                {
                    this.SendPropertyChanging();
                    this._AppClientVersion = value;
                    this.SendPropertyChanged("AppClientVersion");
                }
            }
        }

        /// <summary>
        /// Stored as supplied text with no length limit, since the column is NVarChar(MAX).
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HardwareHash", DbType="NVarChar(MAX)")]
        public string HardwareHash
        {
            get
            {
                return this._HardwareHash;
            }
            set
            {
                if ((this._HardwareHash != value))
                {
                    this.SendPropertyChanging();
                    this._HardwareHash = value;
                    this.SendPropertyChanged("HardwareHash");
                }
            }
        }

        /// <summary>
        /// One of several hardware text fields, each stored and compared independently.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseBoardManufacturer", DbType="NVarChar(MAX)")]
        public string BaseBoardManufacturer
        {
            get
            {
                return this._BaseBoardManufacturer;
            }
            set
            {
                if ((this._BaseBoardManufacturer != value))
                {
                    this.SendPropertyChanging();
                    this._BaseBoardManufacturer = value;
                    this.SendPropertyChanged("BaseBoardManufacturer");
                }
            }
        }

        /// <summary>
        /// Plain text with no normalization, so case differences count as changes.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseBoardProduct", DbType="NVarChar(MAX)")]
        public string BaseBoardProduct
        {
            get
            {
                return this._BaseBoardProduct;
            }
            set
            {
                if ((this._BaseBoardProduct != value))
                {
                    this.SendPropertyChanging();
                    this._BaseBoardProduct = value;
                    this.SendPropertyChanged("BaseBoardProduct");
                }
            }
        }

        /// <summary>
        /// Kept exactly as given, including any padding the caller leaves in.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BaseBoardSerialNumber", DbType="NVarChar(MAX)")]
        public string BaseBoardSerialNumber
        {
            get
            {
                return this._BaseBoardSerialNumber;
            }
            set
            {
                if ((this._BaseBoardSerialNumber != value))
                {
                    this.SendPropertyChanging();
                    this._BaseBoardSerialNumber = value;
                    this.SendPropertyChanged("BaseBoardSerialNumber");
                }
            }
        }

        /// <summary>
        /// Text column, with no lookup against known manufacturers.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComputerManufacturer", DbType="NVarChar(MAX)")]
        public string ComputerManufacturer
        {
            get
            {
                return this._ComputerManufacturer;
            }
            set
            {
                if ((this._ComputerManufacturer != value))
                {
                    this.SendPropertyChanging();
                    this._ComputerManufacturer = value;
                    this.SendPropertyChanged("ComputerManufacturer");
                }
            }
        }

        /// <summary>
        /// Stored as given; null and empty stay distinct.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ComputerModel", DbType="NVarChar(MAX)")]
        public string ComputerModel
        {
            get
            {
                return this._ComputerModel;
            }
            set
            {
                if ((this._ComputerModel != value))
                {
                    this.SendPropertyChanging();
                    this._ComputerModel = value;
                    this.SendPropertyChanged("ComputerModel");
                }
            }
        }

        /// <summary>
        /// Nullable Int mapping with the same change rule as every other int? property.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendColumnInt01", DbType="Int")]
        public System.Nullable<int> ExtendColumnInt01
        {
            get
            {
                return this._ExtendColumnInt01;
            }
            set
            {
                if ((this._ExtendColumnInt01 != value))
                {
                    this.SendPropertyChanging();
                    this._ExtendColumnInt01 = value;
                    this.SendPropertyChanged("ExtendColumnInt01");
                }
            }
        }

        /// <summary>
        /// Behaves like ExtendColumnInt01 but maps to its own column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendColumnInt02", DbType="Int")]
        public System.Nullable<int> ExtendColumnInt02
        {
            get
            {
                return this._ExtendColumnInt02;
            }
            set
            {
                if ((this._ExtendColumnInt02 != value))
                {
                    this.SendPropertyChanging();
                    this._ExtendColumnInt02 = value;
                    this.SendPropertyChanged("ExtendColumnInt02");
                }
            }
        }

        /// <summary>
        /// Last of the three spare Int columns; null by default.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendColumnInt03", DbType="Int")]
        public System.Nullable<int> ExtendColumnInt03
        {
            get
            {
                return this._ExtendColumnInt03;
            }
            set
            {
                if ((this._ExtendColumnInt03 != value))
                {
                    this.SendPropertyChanging();
                    this._ExtendColumnInt03 = value;
                    this.SendPropertyChanged("ExtendColumnInt03");
                }
            }
        }

        /// <summary>
        /// NVarChar(MAX) column; ordinal string comparison decides whether a write notifies.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendColumnString01", DbType="NVarChar(MAX)")]
        public string ExtendColumnString01
        {
            get
            {
                return this._ExtendColumnString01;
            }
            set
            {
                if ((this._ExtendColumnString01 != value))
                {
                    this.SendPropertyChanging();
                    this._ExtendColumnString01 = value;
                    this.SendPropertyChanged("ExtendColumnString01");
                }
            }
        }

        /// <summary>
        /// Same mapping pattern as ExtendColumnString01.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendColumnString02", DbType="NVarChar(MAX)")]
        public string ExtendColumnString02
        {
            get
            {
                return this._ExtendColumnString02;
            }
            set
            {
                if ((this._ExtendColumnString02 != value))
                {
                    this.SendPropertyChanging();
                    this._ExtendColumnString02 = value;
                    this.SendPropertyChanged("ExtendColumnString02");
                }
            }
        }

        /// <summary>
        /// Final mapped property; it follows the same changing, store, changed sequence as all the
        /// others.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtendColumnString03", DbType="NVarChar(MAX)")]
        public string ExtendColumnString03
        {
            get
            {
                return this._ExtendColumnString03;
            }
            set
            {
                if ((this._ExtendColumnString03 != value))
                {
                    this.SendPropertyChanging();
                    this._ExtendColumnString03 = value;
                    this.SendPropertyChanged("ExtendColumnString03");
                }
            }
        }

        #endregion

        /// <summary>
        /// Raised before a field is overwritten; LINQ to SQL change tracking relies on this to keep
        /// originals.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        
        /// <summary>
        /// Raised after the field holds its new value, carrying the property name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// Virtual so a subclass can add behavior, but an override that skips raising the event
        /// would hide edits from the tracker.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // With no subscribers the event is null, so the null check lets a detached instance be
            // edited without error.
            if ((this.PropertyChanging != null))
            {
                // Passes the shared static args with an empty property name, so handlers of this
                // event cannot tell which property is changing.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Called only after the backing field is updated, so handlers reading the property see the
        /// new value.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // Allocates a fresh argument object per call because each one carries a different
                // property name.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        /// <summary>
        /// Shared by all instances, and safe to share because it carries only an empty name that
        /// never changes. Static field initializers run before first use of the class, so it is
        /// ready before any setter calls SendPropertyChanging.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
	#endregion
}
