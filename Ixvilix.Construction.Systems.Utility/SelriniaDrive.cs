/*
 * Reports facts about the drive under a path: its type, its free space, whether it is ready, and
 * whether a file can be created there. Each method turns an empty path into the current directory
 * and reduces the full path to its root. A root that starts with two backslashes is a network
 * share and is handled without DriveInfo. IsWriteReady first calls GetDriveType to choose the
 * probe folder, then creates and deletes a file there.
 */
namespace Ixvilix.Construction.Systems.Utility {
	using System;
	using System.IO;

	/// <summary>
	/// 『ドライブ』ユーティリティクラス
	/// </summary>
	/// <remarks>
	/// ドライブを操作するメソッドを格納したクラスです。
	/// </remarks>
	public class SelriniaDrive {

		#region "[サーバサイド]"
		#region "[参照メソッド]"
		/// <summary>
		/// 指定したパスの <see cref="System.IO.DriveType" /> 型を返します。
		/// </summary>
		/// <param name="drivePath">ドライブパス。</param>
		/// <returns>指定したドライブパスのタイプ <see cref="System.IO.DriveType" /> 型。</returns>
		public static DriveType GetDriveType(string drivePath) {
			DriveType result = DriveType.Unknown;
			if (drivePath == "") {
				drivePath = Directory.GetCurrentDirectory();
			}
			string driveName = Path.GetPathRoot(Path.GetFullPath(drivePath));
			// A share root such as \\server\share is reported as Network directly instead of being
			// given to DriveInfo.
			if (driveName.StartsWith(@"\\")) {
				result = DriveType.Network;
			} else {
				DriveInfo DriveInformation = new DriveInfo(driveName);
				result = DriveInformation.DriveType;
			}
			return result;
		}
		/// <summary>
		/// 指定したパスで、使用可能な空き領域のサイズ (バイト単位) を取得します。
		/// </summary>
		/// <param name="drivePath">ドライブパス。</param>
		/// <returns>指定したドライブパスで、使用可能な空き領域のサイズ (バイト単位)。</returns>
		public static long GetFreeSpace(string drivePath) {
			long result = 0;
			if (drivePath == "") {
				drivePath = Directory.GetCurrentDirectory();
			}
			string driveName = Path.GetPathRoot(Path.GetFullPath(drivePath));
			if (driveName.StartsWith(@"\\")) {
				// -1 means free space is not measured for a share root, so callers must tell it
				// apart from a real 0.
				result = -1;
			} else {
				DriveInfo DriveInformation = new DriveInfo(driveName);
				result = DriveInformation.AvailableFreeSpace;
			}
			return result;
		}
		/// <summary>
		/// 指定したパスが存在するかどうかを示す値を返します。
		/// </summary>
		/// <param name="drivePath">ドライブパス。</param>
		/// <returns>指定したパスにドライブが存在する場合は true、それ以外は false</returns>
		public static bool IsReadReady(string drivePath) {
			bool result = false;
			if (drivePath == "") {
				drivePath = Directory.GetCurrentDirectory();
			}
			string driveName = Path.GetPathRoot(Path.GetFullPath(drivePath));
			if (driveName.StartsWith(@"\\")) {
				// For a share, ready means the root folder can be found.
				result = Directory.Exists(driveName);
			} else {
				DriveInfo DriveInformation = new DriveInfo(driveName);
				result = DriveInformation.IsReady;
			}
			return result;
		}
		/// <summary>
		/// 指定したパスに書き込みできるかどうかを示す値を返します。
		/// </summary>
		/// <param name="drivePath">ドライブパス。</param>
		/// <returns>指定したパスに書き込みができる場合は true、それ以外は false</returns>
		public static bool IsWriteReady(string drivePath) {
			bool result = false;
			if (drivePath == "") {
				drivePath = Directory.GetCurrentDirectory();
			}
			string driveName = Path.GetPathRoot(Path.GetFullPath(drivePath));
			string writingDirectory;
			System.IO.DriveType driveTypes = SelriniaDrive.GetDriveType(drivePath);
			// Removable and CD drives are probed at the drive root, and all other types in the
			// given path itself; for example "E:\data" on a removable drive is probed at "E:\".
			switch (driveTypes) {
				case System.IO.DriveType.Removable:
				case System.IO.DriveType.CDRom:
					writingDirectory = driveName;
					break;
				default:
					writingDirectory = drivePath;
					break;
			}
			// GetTempFileName creates an empty file only to obtain a unique name; that file is
			// removed at once and only its name is reused in the target folder.
			string writingFile = System.IO.Path.GetTempFileName();
			System.IO.File.Delete(writingFile);
			writingFile = System.IO.Path.Combine(writingDirectory, System.IO.Path.GetFileName(writingFile));
			// Any exception from creating or deleting the file gives false, so a missing folder,
			// read-only media and denied access all read as not writable.
			try {
				System.IO.FileStream createFileStream = System.IO.File.Create(writingFile);
				createFileStream.Close();
				System.IO.File.Delete(writingFile);
				result = true;
			} catch {
				result = false;
			}
			return result;
		}
		#endregion
		#endregion
	}
}
