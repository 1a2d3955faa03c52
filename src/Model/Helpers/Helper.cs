/*
 * Path and folder helpers for map and replay files, plus WPF visual-tree searches. Map paths are
 * normalised to single backslashes before their file names are taken. File discovery yields one
 * array per folder and stops descending once GlobalSettings reports the app is closing. Other
 * methods pick a non-clashing file name, list the game's map or replay folders under the user's
 * Documents, and walk the visual tree down or up for an element type.
 */
using SyriZa.Settings.Global;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace SyriZa.Model.Helpers
{
	static class Helper
	{
		public enum BaseFolderType { Maps, Replay }

		public static string parseMapPath(this string original) { return FileDirectoryFunctions.GetFileName(clearMapPath(original)); }

		/// <summary>
		/// Collapses doubled separators and then turns forward slashes into backslashes, so
		/// "a//b\\c" becomes "a\b\c". Null passes through as null.
		/// </summary>
		public static string clearMapPath(this string original)
		{
			if (original == null) return null;
			while (original.Contains(@"\\")) original = original.Replace(@"\\", @"\");
			while (original.Contains(@"//")) original = original.Replace(@"//", @"/");
			return original?.Replace("/", @"\");
		}

		/// <summary>
		/// Deferred iterator. The top folder's matching files are always yielded first, even when
		/// empty; deeper folders are yielded only when non-empty. Formats are compared with
		/// extensions including the leading dot, ignoring case.
		/// </summary>
		public static IEnumerable<string[]> GetFiles(string folder, bool includeSubfolders, List<string> fileFormats = null)
		{
			var files = FileDirectoryFunctions.GetFiles(folder, Delimon.Win32.IO.SearchOption.TopDirectoryOnly).Where(w => fileFormats.Find(f => f.ToLower() == FileDirectoryFunctions.GetExtension(w).ToLower()) != null).ToArray();
			yield return files;

			if (includeSubfolders)
			{
				var subfolders = FileDirectoryFunctions.GetDirectories(folder, Delimon.Win32.IO.SearchOption.TopDirectoryOnly);
				foreach (var subfolder in subfolders) if (!GlobalSettings.Instance.app.closing) foreach (var files2 in GetFiles(subfolder, includeSubfolders, fileFormats)) if (!GlobalSettings.Instance.app.closing) if (files2.Length > 0) yield return files2;
			}
		}

		/// <summary>
		/// Appends " (n)" until the name is free, so an existing "a.w3x" gives "a (1).w3x", then "a
		/// (2).w3x". The loop stops early when the candidate equals oldFilePath ignoring case, so
		/// renaming a file to its own name is kept.
		/// </summary>
		public static string GenerateFileName(string oldFilePath, string newFilePath)
		{
			string directory = FileDirectoryFunctions.GetDirectoryName(newFilePath);
			string filename = FileDirectoryFunctions.GetFileNameWithoutExtension(newFilePath);
			string extenstion = FileDirectoryFunctions.GetExtension(newFilePath);
			int copyCount = 0;
			while (FileDirectoryFunctions.FileExists(newFilePath) && newFilePath.ToLower() != oldFilePath.ToLower())
			{
				copyCount++;
				newFilePath = Delimon.Win32.IO.Path.Combine(directory, $"{filename} ({copyCount}){extenstion}");
			}
			return newFilePath;
		}

		/// <summary>
		/// When old is false, each account folder under BattleNet is checked for both the type name
		/// and the type name with "s" appended, so both Replay and Replays can be listed.
		/// </summary>
		public static List<string> GetBaseGameFolders(BaseFolderType ftype, bool old)
		{
			var list = new List<string>();
			if (old)
			{
				var trueFolder = FileDirectoryFunctions.PathCombine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), $@"Warcraft III\{ftype.ToString()}");
				if (FileDirectoryFunctions.DirectoryExists(trueFolder)) list.Add(trueFolder);
			}
			else
			{
				var baseFolder = FileDirectoryFunctions.PathCombine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Warcraft III\BattleNet");
				if (FileDirectoryFunctions.DirectoryExists(baseFolder))
				{
					var folders = FileDirectoryFunctions.GetDirectories(baseFolder, Delimon.Win32.IO.SearchOption.TopDirectoryOnly);
					if (folders != null)
					{
						foreach (var f in folders)
						{
							var basef = FileDirectoryFunctions.PathCombine(f, ftype.ToString());
							if (FileDirectoryFunctions.DirectoryExists(basef)) list.Add(basef);

							basef += "s";
							if (FileDirectoryFunctions.DirectoryExists(basef)) list.Add(basef);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Depth-first search that tests each child before descending into it, returning the first
		/// match or null.
		/// </summary>
		public static T GetFirstVisualChild<T>(DependencyObject depObj) where T : DependencyObject
		{
			if (depObj != null) for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
				{
					DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
					if (child != null && child is T) return (T)child;

					T childItem = GetFirstVisualChild<T>(child);
					if (childItem != null) return childItem;
				}
			return null;
		}

		/// <summary>
		/// The starting element itself counts as a match before its ancestors are walked.
		/// </summary>
		public static T GetParent<T>(DependencyObject current) where T : DependencyObject
		{
			do
			{
				if (current is T) return (T)current;

				current = VisualTreeHelper.GetParent(current);
			}
			while (current != null);
			return null;
		}
	}
}
