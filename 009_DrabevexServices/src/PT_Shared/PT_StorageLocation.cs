/*
 * Resolves the per-user data folder and its named subfolders, creating them on demand. Every
 * subfolder getter goes through GetGenericPath_WithTrailingSlash, which joins the subfolder name
 * to UserDataFolder and appends a directory separator.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using static PT_Shared.PT_Logger;

namespace PT_Shared
{
	public static class PT_StorageLocation
	{
		/// <summary>
		/// Braced, uppercase GUID text, used as the name of the user data folder.
		/// </summary>
		public static readonly string AssemblyGuidOfDatabaseService = new Guid("3C2CD56B-4E34-4219-B967-773BC956C93C").ToString("B").ToUpper();

		#region Global
		/// <summary>
		/// The folder is checked and created on every read, so it exists even when a subfolder
		/// getter passes createIfNotExists as false.
		/// </summary>
		public static string UserDataFolder
		{
			get
			{
				var result = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AssemblyGuidOfDatabaseService);

				if (!Directory.Exists(result))
				{
					Directory.CreateDirectory(result);
				}

				return result;
			}
		}

		/// <summary>
		/// For Logs this yields the LocalApplicationData path, then the GUID folder, then Logs,
		/// followed by a trailing separator. Creation is skipped when the folder already exists.
		/// </summary>
		private static string GetGenericPath_WithTrailingSlash(string folder, bool createIfNotExists = true)
		{
			var result = Path.Combine(UserDataFolder, folder);

			if (createIfNotExists)
			{
				if (!Directory.Exists(result))
				{
					Directory.CreateDirectory(result);
				}
			}

			return result + Path.DirectorySeparatorChar;
		}

		public static string GetLogPath()
		{
			return GetGenericPath_WithTrailingSlash("Logs");
		}

		public static string GetTempPath()
		{
			return GetGenericPath_WithTrailingSlash("Temp");
		}

		public static string GetBinPath()
		{
			return GetGenericPath_WithTrailingSlash("Bin");
		}

		/// <summary>
		/// The Sync and OfflineFiles getters are the only ones that let callers skip creating the
		/// subfolder.
		/// </summary>
		public static string GetSyncPath(bool createIfNotExists = true)
		{
			return GetGenericPath_WithTrailingSlash("Sync", createIfNotExists);
		}

		public static string GetBckdlgPath()
		{
			return GetGenericPath_WithTrailingSlash("Bckdlg");
		}

		public static string GetRecoveryPath()
		{
			return GetGenericPath_WithTrailingSlash("Recovery");
		}

		public static string GetDataFilePath()
		{
			return GetGenericPath_WithTrailingSlash("DataFile");
		}

		public static string GetOfflineFilesPath(bool createIfNotExists = true)
		{
			return GetGenericPath_WithTrailingSlash("OfflineFiles", createIfNotExists);
		}
		#endregion
	}
}
