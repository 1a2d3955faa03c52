using SyriZa.Model.Helpers;
using SyriZa.Settings.Global;

using Microsoft.Win32;

using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;

namespace SyriZa.Model.Switcher {
	/// <summary>
	/// Per-user .w3g/.nwg file associations, plus startup params stored under the application's
	/// Classes key.
	/// </summary>
	static class RegistryOperations {
		//Refreshes the icons
		[DllImport("Shell32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern void SHChangeNotify(uint wEventId, uint uFlags, IntPtr dwItemId1, IntPtr dwItemId2);

		/// <summary>
		/// Delete key
		/// </summary>
		/// <param name="mainKey"></param>
		/// <param name="path"></param>
		private static void DeleteKey(RegistryKey mainKey, string path) {
			//Get Thi key's parent, key's name
			string parent = path.GetDirectoryName();
			string keyName = path.GetFileName();

			// A missing key means nothing happens. Current-user deny rules on UserChoice are
			// stripped first so the tree delete below is not refused.
			using (RegistryKey User = mainKey.OpenSubKey(path, true)) {
				if (User != null) {
					//Check Userchoice
					if (User.GetSubKeyNames().Contains("UserChoice")) {
						// ChangePermissions is requested only so the ACL can be rewritten.
						using (RegistryKey user = User.OpenSubKey("UserChoice", RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.ChangePermissions)) {
							string user_name = WindowsIdentity.GetCurrent().Name;
							var rs = user.GetAccessControl();
							// Get all the rules applicable to the current user
							foreach (RegistryAccessRule rule in rs.GetAccessRules(true, true, typeof(NTAccount))) {
								//Check if deny all
								if (rule.IdentityReference.Value == user_name &&
									rule.AccessControlType == AccessControlType.Deny) {
									//Remove deny all
									rs.RemoveAccessRuleSpecific(rule);
								}
							}
							//Apply access rules 
							user.SetAccessControl(rs);
						}
					}
					mainKey.DeleteSubKeyTree(path);
					User.Flush();
				}
			}
		}
		/// <summary>
		/// Try to create a Userchoice key
		/// </summary>
		internal static void CreateKeyForCheck() {
			// For each extension, an existing UserChoice loses its current-user deny rules; a
			// missing one is created empty. The two blocks differ only in path.
			string keyPath_nwg = @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.nwg\UserChoice";
			string keyPath_w3g = @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.w3g\UserChoice";

			string user = WindowsIdentity.GetCurrent().Name;

			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath_nwg, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.ChangePermissions)) {
				if (key != null) {


					var rs = key.GetAccessControl();
					// Get all the rules applicable to the current user
					foreach (RegistryAccessRule rule in rs.GetAccessRules(true, true, typeof(NTAccount))) {
						//Check if deny all
						if (rule.IdentityReference.Value == user &&
							rule.AccessControlType == AccessControlType.Deny) {
							//Remove deny all
							rs.RemoveAccessRuleSpecific(rule);
						}
					}
					//Apply access rules 
					key.SetAccessControl(rs);
				}
				// Reached only when the open above returned null, meaning the key does not exist.
				if (key == null) {
					using (RegistryKey key2 = Registry.CurrentUser.CreateSubKey(keyPath_nwg, RegistryKeyPermissionCheck.ReadWriteSubTree)) { }
				}
			}
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath_w3g, RegistryKeyPermissionCheck.ReadWriteSubTree, RegistryRights.ChangePermissions)) {
				if (key != null) {


					var rs = key.GetAccessControl();
					// Get all the rules applicable to the current user
					foreach (RegistryAccessRule rule in rs.GetAccessRules(true, true, typeof(NTAccount))) {
						//Check if deny all
						if (rule.IdentityReference.Value == user &&
							rule.AccessControlType == AccessControlType.Deny) {
							//Remove deny all
							rs.RemoveAccessRuleSpecific(rule);
						}
					}
					//Apply access rules 
					key.SetAccessControl(rs);
				}
				if (key == null) {
					using (RegistryKey key2 = Registry.CurrentUser.CreateSubKey(keyPath_w3g, RegistryKeyPermissionCheck.ReadWriteSubTree)) { }
				}
			}
		}

		/// <summary>
		/// Check the association of .w3g files
		/// </summary>
		internal static bool CheckAssocFile_W3G() {
			return CheckAssocFile(".w3g");
		}
		/// <summary>
		/// Check the association of .nwg files
		/// </summary>
		internal static bool CheckAssocFile_NWG() {
			return CheckAssocFile(".nwg");
		}
		/// <summary>
		/// Check the association of files of the given format
		/// </summary>
		private static bool CheckAssocFile(string format) {
			try {
				string cmd_replay = null;
				//Find main app key
				using (RegistryKey Key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\" + format + @"\UserChoice")) {
					if (Key != null) {
						var val = Key.GetValue("Progid")?.ToString();
						if (!string.IsNullOrWhiteSpace(val)) {
							cmd_replay = val;
						}
					}
				}
				if (string.IsNullOrWhiteSpace(cmd_replay)) {
					return false;
				}
				using (RegistryKey Key = Registry.ClassesRoot.OpenSubKey(cmd_replay + @"\shell\open\command")) {
					if (Key != null) {
						var res = Key.GetValue("").ToString();
						Key.Flush();
						// Substring match, so quoting and extra switches around the path do not
						// matter.
						return res?.Contains(GlobalSettings.currAppPath) == true;
					}
				}

			}
			catch (Exception e) {
				ExceptionFunctions.Catch(e);
			}
			return false;
		}

		/// <summary>
		/// UnAssociate .w3g
		/// </summary>
		internal static string UnAssocFile_W3G() {
			return UnAssocFile(".w3g");
		}
		/// <summary>
		/// UnAssociate .nwg
		/// </summary>
		internal static string UnAssocFile_NWG() {
			return UnAssocFile(".nwg");
		}
		/// <summary>
		/// UnAssociate files of the given format
		/// </summary>
		private static string UnAssocFile(string format) {
			try {
				// Both the per-user choice/class keys and the custom ProgID under HKCU and HKCR
				// are removed. The first exception stops the rest and its message is returned;
				// null means success.
				DeleteKey(Registry.CurrentUser, @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\" + format);
				DeleteKey(Registry.CurrentUser, @"Software\Classes\" + format);

				DeleteKey(Registry.CurrentUser, @"SymeRaTool" + format + "File");
				DeleteKey(Registry.ClassesRoot, @"SymeRaTool" + format + "File");
			}
			catch (Exception e) {
				ExceptionFunctions.Catch(e);
				return e.Message;
			}
			// The shell is told to refresh icons only after every delete succeeded.
			SHChangeNotify(134217728, 0, IntPtr.Zero, IntPtr.Zero);
			return null;
		}

		/// <summary>
		/// Associate all w3g
		/// </summary>
		internal static string AssocFile_W3G(bool useProxy) {
			// The icon index selects the icon inside data0.dll: 2 for .w3g, 1 for .nwg.
			return AssocFile(".w3g", 2, useProxy);
		}
		/// <summary>
		/// Associate all nwg
		/// </summary>
		internal static string AssocFile_NWG(bool useProxy) {
			return AssocFile(".nwg", 1, useProxy);
		}
		/// <summary>
		/// Associate all files of the given format
		/// </summary>
		private static string AssocFile(string format, int iconIndex, bool useProxy) {
			try {
				//Disable protected mode for TFT
				using (RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(@"Software\Blizzard Entertainment\Warcraft III", RegistryKeyPermissionCheck.ReadWriteSubTree)) {
					RegKey?.SetValue(@"Allow Local Files", 1);
				}
				//Create appkey one only
				using (RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(appRegKey, RegistryKeyPermissionCheck.ReadWriteSubTree)) {
					var RegKey2 = RegKey.CreateSubKey(@"shell\open\command");
					RegKey2.SetValue("", "\"" + GlobalSettings.currAppPath + "\" " + "\"%1\"");
					RegKey.Flush();
				}
				//Create custom filetype association 
				string comm_prog_key = @"SymeRaTool" + format + "File";
				using (RegistryKey RegKey = Registry.ClassesRoot.CreateSubKey(comm_prog_key, RegistryKeyPermissionCheck.ReadWriteSubTree)) {
					using (RegistryKey RegKey2 = RegKey.CreateSubKey(@"DefaultIcon", RegistryKeyPermissionCheck.ReadWriteSubTree)) {
						// The value looks like "<app dir>\data0.dll",2.
						RegKey2.SetValue("", "\"" + FileDirectoryFunctions.PathCombine(GlobalSettings.currAppPath.GetDirectoryName(), "data0.dll") + "\"," + iconIndex);
						RegKey2.Flush();
					}
					using (RegistryKey RegKey2 = RegKey.CreateSubKey(@"shell\open\command", RegistryKeyPermissionCheck.ReadWriteSubTree)) {
						// %1 is quoted so paths with spaces reach the app as one argument.
						RegKey2.SetValue("", "\"" + GlobalSettings.currAppPath + "\" " + (useProxy ? "-proxy" : "-loadfile") + " \"%1\"");
						RegKey2.Flush();
					}
					RegKey.Flush();
				}
				// The ProgID is created before the extension keys point at it.
				using (RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(@"Software\Classes\" + format, RegistryKeyPermissionCheck.ReadWriteSubTree)) {
					RegKey.SetValue("", comm_prog_key);
					RegKey.Flush();
				}
				// CheckAssocFile reads this Progid, so it must equal comm_prog_key.
				using (RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\" + format + @"\UserChoice", RegistryKeyPermissionCheck.ReadWriteSubTree)) {
					RegKey.SetValue("Progid", comm_prog_key);
					RegKey.Flush();
				}
				// The shell is notified after all writes so icons refresh; null return means
				// success, otherwise the exception message.
				SHChangeNotify(134217728, 0, IntPtr.Zero, IntPtr.Zero);
			}
			catch (Exception e) {
				ExceptionFunctions.Catch(e);
				return e.Message;
			}
			return null;
		}

		/// <summary>
		/// Application registry key
		/// </summary>
		private static string appRegKey = FileDirectoryFunctions.PathCombine(@"Software\Classes\Applications", GlobalSettings.currAppPath.GetFileName());
		/// <summary>
		/// Write param
		/// </summary>
		/// <param name="type"></param>
		/// <param name="value"></param>
		internal static void SetToolStartUpParam(StartUpParamType type, object value) {
			// Creates the key if missing; the value name is the enum name, e.g. "lang".
			using (Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(appRegKey, Microsoft.Win32.RegistryKeyPermissionCheck.ReadWriteSubTree)) {
				RegKey.SetValue(type.ToString(), value);
				RegKey.Flush();
			}
		}
		/// <summary>
		/// A missing key or value returns default_value; otherwise the stored registry type comes
		/// back as is, e.g. an int written earlier is returned as int.
		/// </summary>
		internal static object GetToolStartUpParam(StartUpParamType type, object default_value) {
			using (Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(appRegKey, Microsoft.Win32.RegistryKeyPermissionCheck.ReadSubTree)) {
				if (RegKey == null) {
					return default_value;
				}
				var val = RegKey.GetValue(type.ToString());
				if (val == null) {
					return default_value;
				}
				return val;
			}
		}

		/// <summary>
		/// Startup param types
		/// </summary>
		internal enum StartUpParamType { lang, autoupdate}
	}
}
