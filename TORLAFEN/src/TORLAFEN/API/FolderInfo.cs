using System;
using System.IO;

namespace TORLAFEN.API
{
	/// <summary>
	/// Provides information about command center folders.
	/// </summary>
	public class FolderInfo
	{
		private static string _appFolderPart = string.Empty;

		/// <summary>
		/// Gets command center's appData folder.
		/// </summary>
		public static string AppDataFolder
		{
			get { return GetFolderPath(Environment.SpecialFolder.ApplicationData); }
		}

		/// <summary>
		/// Gets command center's appLocalData folder.
		/// </summary>
		public static string AppLocalDataFolder
		{
			get { return GetFolderPath(Environment.SpecialFolder.LocalApplicationData); }
		}

		/// <summary>
		/// Maually specifies application folders location. Please call it before <see cref="Initialize(string,string,string,string,System.Security.SecureString)"/> estabilishing connection.
		/// </summary>
		public static void InitializeProfileFolders(string appTitle, string appType, string companyName)
		{
			// Empty strings also throw ArgumentNullException, not only nulls.
			if (string.IsNullOrEmpty(appTitle) || string.IsNullOrEmpty(appType) || string.IsNullOrEmpty(companyName))
				throw new ArgumentNullException();
			// Produces "C\T\A\" with a trailing separator so that file names can be appended
			// directly.
			_appFolderPart = companyName + '\\' + appTitle + '\\' + appType + '\\';
		}
		
		private static string GetFolderPath(Environment.SpecialFolder specialFolder)
		{
			string path;
			// Until InitializeProfileFolders is called, both properties return the executable's
			// folder and ignore the special folder. The result always ends with a backslash.
			if (string.IsNullOrEmpty(_appFolderPart))
				path = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + '\\';
			else
				path = Environment.GetFolderPath(specialFolder) + @"\" + _appFolderPart;
			return path;
		}
	}
}
