/*
 * Holds a license record and converts it to and from a text made of two-cell CSV rows, where each
 * row is a bracketed tag followed by its value. The string constructor reads the rows from
 * SelriniaCsv.ToCsvList and stores the second cell in the property named by the tag, converting
 * integers and dates on the way. ToString goes the other way: it builds one tag/value row per
 * property in a fixed order and hands the list to SelriniaCsv.ToCsvString. Unknown tags are
 * skipped, and a tag that appears twice keeps its last value. A missing or empty value reads back
 * as null, or as 0 for IsAccept.
 */
using System;
using System.Collections.Generic;
using Ixvilix.Construction.Systems.IO;
using Ixvilix.Construction.Systems.Utility;

namespace Ixvilix.Construction.Systems.License {
	public class SelriniaLicenseFile {
		public string PackageName { get; set; }
		public string PackageAsmName { get; set; }
		public string ProductKeyCode { get; set; }
		/// <summary>
		/// Holds one of the IsAcceptItem constants. It is not nullable, so a missing or empty value
		/// in the text reads back as 0, which is Reject.
		/// </summary>
		public int IsAccept { get; set; }
		public DateTime? CreateDate { get; set; }
		/// <summary>
		/// Nullable, like the other counts and dates. Null means the value was absent or empty in
		/// the text, and ToString writes it back as an empty cell.
		/// </summary>
		public int? UpdateInterval { get; set; }
		public int? AcceptStartupCount { get; set; }
		public DateTime? ExpiredDate { get; set; }
		public DateTime? UpdateDate { get; set; }
		public DateTime? UpdateTime { get; set; }
		public string SoftwareInfomation { get; set; }
		public string UserCampanyName { get; set; }
		public string UserPlantName { get; set; }
		public string UserPerson { get; set; }
		public string UserTel { get; set; }
		public string UserMail { get; set; }
		public string UserAddress { get; set; }
		public string Comment { get; set; }
		public string SystemVersion { get; set; }
		public string DBVersion { get; set; }
		public string AppClientVersion { get; set; }
		public string HardwareHash { get; set; }
		public string BaseBoardManufacturer { get; set; }
		public string BaseBoardProduct { get; set; }
		public string BaseBoardSerialNumber { get; set; }
		public string ComputerManufacturer { get; set; }
		public string ComputerModel { get; set; }

		/// <summary>
		/// Named values for IsAccept. Because 0 is Reject, any record that never sets IsAccept, or
		/// that parses without the tag, ends up rejected.
		/// </summary>
		public static class IsAcceptItem {
			public const int Reject = 0;
			public const int Accept = 1;
		}

		/// <summary>
		/// Leaves every reference and nullable property null and IsAccept at 0. The caller fills in
		/// the properties before calling ToString.
		/// </summary>
		public SelriniaLicenseFile() {
		}

		/// <summary>
		/// Rows can come in any order, because each row is matched on its own. A property whose tag
		/// never appears keeps its default value.
		/// </summary>
		public SelriniaLicenseFile(string licenseString) {
			var csv = SelriniaCsv.ToCsvList(licenseString);
			foreach(var row in csv) {
				// Tags are compared as exact, case-sensitive strings, brackets included. A row
				// whose first cell matches no case is ignored without an error.
				switch(row[0]) {
					case "[PackageName]":
						// A row holding only the tag, or an empty second cell, gives null. Any
						// cells after the second are ignored. For example, ["[PackageName]"] and
						// ["[PackageName]", "", "x"] both set null, while ["[PackageName]", "A",
						// "B"] sets "A".
						PackageName = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[PackageAsmName]":
						PackageAsmName = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[ProductKeyCode]":
						ProductKeyCode = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[IsAccept]":
						// Falls back to 0 (Reject) rather than null, because IsAccept is a plain
						// int.
						IsAccept = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? 0 : SelriniaConvert.ToInt32(row[1]);
						break;
					case "[CreateDate]":
						// Dates are parsed with SelriniaCultureInfo.Culture, the same culture
						// ToString uses to write them. If either side changes culture, values that
						// were already saved may fail to parse or may be read as a different date.
						CreateDate = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : (DateTime?)SelriniaConvert.ToDateTime(row[1], SelriniaCultureInfo.Culture);
						break;
					case "[UpdateInterval]":
						// No culture is passed here, so this must stay symmetric with the
						// culture-free SelriniaConvert.ToString used for this field in ToString.
						UpdateInterval = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : (int?)SelriniaConvert.ToInt32(row[1]);
						break;
					case "[AcceptStartupCount]":
						// Parsed the same way as UpdateInterval, with no culture, to match the
						// culture-free write in ToString.
						AcceptStartupCount = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : (int?)SelriniaConvert.ToInt32(row[1]);
						break;
					case "[ExpiredDate]":
						// ExpiredDate, UpdateDate and UpdateTime all go through the same
						// culture-bound conversion as CreateDate. Each field therefore has to keep
						// the same culture on both the read side and the write side.
						ExpiredDate = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : (DateTime?)SelriniaConvert.ToDateTime(row[1], SelriniaCultureInfo.Culture);
						break;
					case "[UpdateDate]":
						UpdateDate = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : (DateTime?)SelriniaConvert.ToDateTime(row[1], SelriniaCultureInfo.Culture);
						break;
					case "[UpdateTime]":
						UpdateTime = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : (DateTime?)SelriniaConvert.ToDateTime(row[1], SelriniaCultureInfo.Culture);
						break;
					case "[SoftwareInfomation]":
						SoftwareInfomation = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[UserCampanyName]":
						UserCampanyName = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[UserPlantName]":
						UserPlantName = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[UserPerson]":
						UserPerson = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[UserTel]":
						UserTel = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[UserMail]":
						UserMail = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[UserAddress]":
						UserAddress = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[Comment]":
						Comment = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[SystemVersion]":
						SystemVersion = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					// The cases are listed in a different order from the properties and from the
					// rows ToString writes. Order does not matter here, because each row is looked
					// up by its tag.
					case "[AppClientVersion]":
						AppClientVersion = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[DBVersion]":
						DBVersion = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[HardwareHash]":
						HardwareHash = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[BaseBoardManufacturer]":
						BaseBoardManufacturer = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[BaseBoardProduct]":
						BaseBoardProduct = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[BaseBoardSerialNumber]":
						BaseBoardSerialNumber = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[ComputerManufacturer]":
						ComputerManufacturer = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
					case "[ComputerModel]":
						ComputerModel = (row.Count <= 1 || string.IsNullOrEmpty(row[1])) ? null : row[1];
						break;
				}
			}
		}

		/// <summary>
		/// Writes one row for every property, even when its value is null, so the output always
		/// contains the full set of tags in this order.
		/// </summary>
		public override string ToString() {
			List<List<string>> csv = new List<List<string>>();
			List<string> row;

			row = new List<string>();
			csv.Add(row);
			row.Add("[PackageName]");
			// String properties are added as they are, null included. Whatever ToCsvString writes
			// for null, the constructor turns an empty cell back into null.
			row.Add(PackageName);

			row = new List<string>();
			csv.Add(row);
			row.Add("[PackageAsmName]");
			row.Add(PackageAsmName);

			row = new List<string>();
			csv.Add(row);
			row.Add("[ProductKeyCode]");
			row.Add(ProductKeyCode);

			row = new List<string>();
			csv.Add(row);
			row.Add("[IsAccept]");
			// Uses int.ToString rather than SelriniaConvert.ToString. The value is read back with
			// SelriniaConvert.ToInt32.
			row.Add(IsAccept.ToString());

			row = new List<string>();
			csv.Add(row);
			row.Add("[CreateDate]");
			// A null date becomes an empty cell, which the constructor turns back into null, so
			// HasValue survives a round trip. A set date is formatted with
			// SelriniaCultureInfo.Culture, the same culture the constructor parses with.
			row.Add((!CreateDate.HasValue) ? "" : SelriniaConvert.ToString(CreateDate.Value, SelriniaCultureInfo.Culture));

			row = new List<string>();
			csv.Add(row);
			row.Add("[UpdateInterval]");
			// Formatted without a culture argument, matching the culture-free ToInt32 in the
			// constructor. AcceptStartupCount below follows the same rule.
			row.Add((!UpdateInterval.HasValue) ? "" : SelriniaConvert.ToString(UpdateInterval.Value));

			row = new List<string>();
			csv.Add(row);
			row.Add("[AcceptStartupCount]");
			row.Add((!AcceptStartupCount.HasValue) ? "" : SelriniaConvert.ToString(AcceptStartupCount.Value));

			row = new List<string>();
			csv.Add(row);
			row.Add("[ExpiredDate]");
			// ExpiredDate, UpdateDate and UpdateTime all use the empty-for-null pattern and the
			// shared culture, like CreateDate.
			row.Add((!ExpiredDate.HasValue) ? "" : SelriniaConvert.ToString(ExpiredDate.Value, SelriniaCultureInfo.Culture));

			row = new List<string>();
			csv.Add(row);
			row.Add("[UpdateDate]");
			row.Add((!UpdateDate.HasValue) ? "" : SelriniaConvert.ToString(UpdateDate.Value, SelriniaCultureInfo.Culture));

			row = new List<string>();
			csv.Add(row);
			row.Add("[UpdateTime]");
			row.Add((!UpdateTime.HasValue) ? "" : SelriniaConvert.ToString(UpdateTime.Value, SelriniaCultureInfo.Culture));

			row = new List<string>();
			csv.Add(row);
			row.Add("[SoftwareInfomation]");
			row.Add(SoftwareInfomation);

			row = new List<string>();
			csv.Add(row);
			row.Add("[UserCampanyName]");
			row.Add(UserCampanyName);

			row = new List<string>();
			csv.Add(row);
			row.Add("[UserPlantName]");
			row.Add(UserPlantName);

			row = new List<string>();
			csv.Add(row);
			row.Add("[UserPerson]");
			row.Add(UserPerson);

			row = new List<string>();
			csv.Add(row);
			row.Add("[UserTel]");
			row.Add(UserTel);

			row = new List<string>();
			csv.Add(row);
			row.Add("[UserMail]");
			row.Add(UserMail);

			row = new List<string>();
			csv.Add(row);
			row.Add("[UserAddress]");
			row.Add(UserAddress);

			row = new List<string>();
			csv.Add(row);
			row.Add("[Comment]");
			// Comment and the other free-text fields go into the CSV unchanged. Any quoting or
			// escaping is left entirely to ToCsvString.
			row.Add(Comment);

			row = new List<string>();
			csv.Add(row);
			row.Add("[SystemVersion]");
			row.Add(SystemVersion);

			row = new List<string>();
			csv.Add(row);
			row.Add("[DBVersion]");
			row.Add(DBVersion);

			row = new List<string>();
			csv.Add(row);
			row.Add("[AppClientVersion]");
			row.Add(AppClientVersion);

			row = new List<string>();
			csv.Add(row);
			row.Add("[HardwareHash]");
			// The hardware fields from here down are written in the same order as the
			// constructor's last cases. Their order does not affect reading, only the layout of
			// the text.
			row.Add(HardwareHash);

			row = new List<string>();
			csv.Add(row);
			row.Add("[BaseBoardManufacturer]");
			row.Add(BaseBoardManufacturer);

			row = new List<string>();
			csv.Add(row);
			row.Add("[BaseBoardProduct]");
			row.Add(BaseBoardProduct);

			row = new List<string>();
			csv.Add(row);
			row.Add("[BaseBoardSerialNumber]");
			row.Add(BaseBoardSerialNumber);

			row = new List<string>();
			csv.Add(row);
			row.Add("[ComputerManufacturer]");
			row.Add(ComputerManufacturer);

			row = new List<string>();
			csv.Add(row);
			row.Add("[ComputerModel]");
			row.Add(ComputerModel);

			// A tag added here needs a matching case in the constructor with the same bracketed
			// string. Without one, the value is written but silently dropped when the text is read
			// back.
			return SelriniaCsv.ToCsvString(csv, true);
		}
	}
}
