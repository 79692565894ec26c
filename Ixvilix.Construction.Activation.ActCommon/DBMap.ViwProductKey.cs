/*
 * Maps each row of the database view dbo.ViwProductKey to one plain object for LINQ to SQL
 * queries. The Table attribute names the view, and each ColumnAttribute ties a public property to
 * a private backing field through its Storage string. When LINQ to SQL materializes rows it writes
 * those fields directly, so the property setters run only when other code assigns the properties.
 * The type has no change notification, no associations and no member marked as primary key. Its
 * int, int?, DateTime? and string members mirror the view's Int, DateTime and NVarChar(MAX)
 * columns.
 */
using System;
using System.Data.Linq.Mapping;

namespace Ixvilix.Construction.Activation.ActCommon
{
    /// <summary>
    /// The Name here is the object the generated SELECT reads from. Because no column in this
    /// mapping sets IsPrimaryKey, LINQ to SQL lets this type be queried but refuses inserts,
    /// updates and deletes submitted through a Table of it.
    /// </summary>
    [Table(Name = "dbo.ViwProductKey")]
    public class ViwProductKey
	{
		/// <summary>
		/// LINQ to SQL needs a public parameterless constructor to create each instance before it
		/// fills the fields. The body is empty, so every nullable member starts as null and
		/// ProductKeyID starts as 0 until a row or a caller sets them.
		/// </summary>
		public ViwProductKey()
		{
		}
		
		/// <summary>
		/// This is the only column declared NOT NULL and the only non-nullable property. No Name is
		/// given, so the column name comes from the property name, and renaming the property
		/// changes which column is read. Renaming _ProductKeyID also means editing the Storage
		/// string, which must name an existing member of this class.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProductKeyID", DbType="Int NOT NULL")]
		public int ProductKeyID
		{
			get
			{
				return this._ProductKeyID;
			}
			// Assigning a value equal to the current one skips the store. Every setter in this
			// class follows this shape and raises no event, so other code sees a new value only by
			// reading the property again.
			set
			{
				if ((this._ProductKeyID != value))
				{
					this._ProductKeyID = value;
				}
			}
		}
		
		/// <summary>
		/// Int columns that allow NULL map to int?, so a NULL cell materializes as null. Mapping
		/// such a column to plain int would make reading a row with NULL in it fail.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PackageID", DbType="Int")]
		public System.Nullable<int> PackageID
		{
			get
			{
				return this._PackageID;
			}
			set
			{
				// This != is lifted over Nullable<int>. Null compared with null counts as equal
				// and skips the store; null compared with 5, or 5 compared with 7, counts as
				// different and assigns.
				if ((this._PackageID != value))
				{
					this._PackageID = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) columns map to string and may come back null. No length is declared, so
		/// the mapping itself puts no bound on the text that is read.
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
				// For strings, != compares contents ordinally. Assigning a separate string
				// instance with the same characters, such as a newly built "abc" over a stored
				// "abc", leaves the stored reference unchanged.
				if ((this._ProductKeyCode != value))
				{
					this._ProductKeyCode = value;
				}
			}
		}
		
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
					this._IsAccept = value;
				}
			}
		}
		
		/// <summary>
		/// DateTime columns map to DateTime?. SQL Server datetime keeps about 1/300 second
		/// precision, so a value stored in the database comes back rounded by up to a few
		/// milliseconds, and an equality test against an unrounded in-memory value can fail.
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
				// Lifted equality on DateTime? compares ticks only and ignores Kind. A Utc value
				// and a Local value with equal ticks count as equal, so the store is skipped and
				// the old Kind is kept.
				if ((this._CreateDate != value))
				{
					this._CreateDate = value;
				}
			}
		}
		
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
					this._UpdateInterval = value;
				}
			}
		}
		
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
					this._AcceptStartupCount = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstExpiredDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> FirstExpiredDate
		{
			get
			{
				return this._FirstExpiredDate;
			}
			set
			{
				if ((this._FirstExpiredDate != value))
				{
					this._FirstExpiredDate = value;
				}
			}
		}
		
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
					this._ExpiredDate = value;
				}
			}
		}
		
		/// <summary>
		/// UpdateDate and the following UpdateTime are mapped identically as full DateTime? values.
		/// Nothing in this class limits one to a date part or the other to a time part.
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
					this._UpdateDate = value;
				}
			}
		}
		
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
					this._UpdateTime = value;
				}
			}
		}
		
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
					this._UpdateDateAdmin = value;
				}
			}
		}
		
		/// <summary>
		/// Nothing here relates ActivateAcceptStartDate to ActivateAcceptEndDate. Either may be
		/// null, and an end earlier than the start is stored as given.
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
					this._ActivateAcceptStartDate = value;
				}
			}
		}
		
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
					this._ActivateAcceptEndDate = value;
				}
			}
		}
		
		/// <summary>
		/// ActivationDate and ActivationTime are, like the update pair, two independent full
		/// DateTime? values. Neither setter derives or checks the other.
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
					this._ActivationDate = value;
				}
			}
		}
		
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
					this._ActivationTime = value;
				}
			}
		}
		
		/// <summary>
		/// Column and property share the name SoftwareInfomation exactly, because no Name is given.
		/// A property renamed to any other spelling would look up a different column.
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
					this._SoftwareInfomation = value;
				}
			}
		}
		
		/// <summary>
		/// LicenseNo is an independent int?. Nothing in this class ties it to ProductKeyID or
		/// PackageID.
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
					this._LicenseNo = value;
				}
			}
		}
		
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
					this._CreateUser = value;
				}
			}
		}

        /// <summary>
        /// CreateUser and LastUpdateUser are plain strings. No setter here fills either when
        /// another member changes, so they hold only what the view returns or a caller assigns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LastUpdateUser", DbType = "NVarChar(MAX)")]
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
                    this._LastUpdateUser = value;
                }
            }
        }

        /// <summary>
        /// CampanyName through Address, and UserCampanyName through UserAddress further down, form
        /// two parallel groups of six strings. Each group maps to its own columns, so setting one
        /// group never fills the other.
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
					this._CampanyName = value;
				}
			}
		}
		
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
					this._PlantName = value;
				}
			}
		}
		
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
					this._Person = value;
				}
			}
		}
		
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
					this._Tel = value;
				}
			}
		}
		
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
					this._Mail = value;
				}
			}
		}
		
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
					this._Address = value;
				}
			}
		}
		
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
					this._UserCampanyName = value;
				}
			}
		}
		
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
					this._UserPlantName = value;
				}
			}
		}
		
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
					this._UserPerson = value;
				}
			}
		}
		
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
					this._UserTel = value;
				}
			}
		}
		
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
					this._UserMail = value;
				}
			}
		}
		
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
					this._UserAddress = value;
				}
			}
		}
		
		/// <summary>
		/// Comment is free text with no bound in the mapping. It is null when the view returns
		/// NULL.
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
					this._Comment = value;
				}
			}
		}
		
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
					this._SystemVersion = value;
				}
			}
		}
		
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
					this._DBVersion = value;
				}
			}
		}
		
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
					this._AppClientVersion = value;
				}
			}
		}
		
		/// <summary>
		/// HardwareHash is held as text, like the five BaseBoard and Computer strings after it.
		/// This class computes nothing from any of them; it only carries what the view returns.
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
					this._HardwareHash = value;
				}
			}
		}
		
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
					this._BaseBoardManufacturer = value;
				}
			}
		}
		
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
					this._BaseBoardProduct = value;
				}
			}
		}
		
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
					this._BaseBoardSerialNumber = value;
				}
			}
		}
		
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
					this._ComputerManufacturer = value;
				}
			}
		}
		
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
					this._ComputerModel = value;
				}
			}
		}
		
		/// <summary>
		/// Three int? and three string extension columns follow. This class fixes no meaning for
		/// them and passes through whatever the view holds, NULL included.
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
					this._ExtendColumnInt01 = value;
				}
			}
		}
		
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
					this._ExtendColumnInt02 = value;
				}
			}
		}
		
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
					this._ExtendColumnInt03 = value;
				}
			}
		}
		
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
					this._ExtendColumnString01 = value;
				}
			}
		}
		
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
					this._ExtendColumnString02 = value;
				}
			}
		}
		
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
					this._ExtendColumnString03 = value;
				}
			}
		}
		
		/// <summary>
		/// PackageCode, DefaultUpdateInterval, PackageName, DefaultAcceptStartupCount and
		/// PackageAsmName come back in the same row as PackageID. One query on this view therefore
		/// yields the package values without a second lookup in code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PackageCode", DbType="NVarChar(MAX)")]
		public string PackageCode
		{
			get
			{
				return this._PackageCode;
			}
			set
			{
				if ((this._PackageCode != value))
				{
					this._PackageCode = value;
				}
			}
		}
		
		/// <summary>
		/// DefaultUpdateInterval and UpdateInterval are separate int? columns. Nothing here falls
		/// back from one to the other when either is null, and DefaultAcceptStartupCount and
		/// AcceptStartupCount likewise stay independent.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DefaultUpdateInterval", DbType="Int")]
		public System.Nullable<int> DefaultUpdateInterval
		{
			get
			{
				return this._DefaultUpdateInterval;
			}
			set
			{
				if ((this._DefaultUpdateInterval != value))
				{
					this._DefaultUpdateInterval = value;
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
					this._PackageName = value;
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
					this._DefaultAcceptStartupCount = value;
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
					this._PackageAsmName = value;
				}
			}
		}

        /// <summary>
        /// These are the backing fields named by the Storage strings above. LINQ to SQL assigns
        /// them directly when materializing rows, so each field name must stay in step with its
        /// attribute.
        /// </summary>
        private int _ProductKeyID;

        /// <summary>
        /// Until a row or a setter fills them, these fields keep their defaults: 0 for
        /// _ProductKeyID above and null for every other field.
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

        /// <summary>
        /// _LastUpdateUser is named by the one attribute written with spaces around its equals
        /// signs. The mapping treats it the same as the others.
        /// </summary>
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

        /// <summary>
        /// The extension fields follow the same pattern: three int? fields and then three string
        /// fields.
        /// </summary>
        private System.Nullable<int> _ExtendColumnInt01;

        private System.Nullable<int> _ExtendColumnInt02;

        private System.Nullable<int> _ExtendColumnInt03;

        private string _ExtendColumnString01;

        private string _ExtendColumnString02;

        private string _ExtendColumnString03;

        private string _PackageCode;

        private System.Nullable<int> _DefaultUpdateInterval;

        private string _PackageName;

        private System.Nullable<int> _DefaultAcceptStartupCount;

        /// <summary>
        /// _PackageAsmName is the last mapped field. Adding a column takes a field here, a property
        /// above, and a ColumnAttribute whose Storage names that field and whose DbType matches the
        /// view.
        /// </summary>
        private string _PackageAsmName;
	}
}
