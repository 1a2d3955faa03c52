using SyriZa.Model.FileOrFolder;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Helpers
{
	/// <summary>Lists a folder's subfolders and the program's files (each checked by its header when it is created), and moves them.</summary>
	public static class FolderFileFunctions
	{
		static readonly List<string> replayFormats = new List<string> { ".w3g", ".nwg" };
		static readonly List<string> allFormats = new List<string> { ".w3g", ".nwg", ".w3x", ".w3m" };

		/// <summary>
		/// Subfolders are listed only when not recursing. A recursive listing returns the files of
		/// every subfolder instead, so there are no folders to browse into.
		/// </summary>
		public static List<Item_Base> FolderExplorer(string folder, bool includeSubfolders)
		{
			var items = new List<Item_Base>();
			if (!FileDirectoryFunctions.DirectoryExists(folder)) return items;
			if (!includeSubfolders)
				items.AddRange(FileDirectoryFunctions.GetDirectories(folder).Select(d => new Item_Folder(FileDirectoryFunctions.GetFileName(d), d, string.Empty)));
			items.AddRange(GetFiles(folder, includeSubfolders, allFormats));
			return items;
		}

		public static List<Item_File_Local> GetReplaysFromFolder(string folder, bool includeSubfolders)
		{
			if (!FileDirectoryFunctions.DirectoryExists(folder)) return new List<Item_File_Local>();
			return GetFiles(folder, includeSubfolders, replayFormats);
		}

		static List<Item_File_Local> GetFiles(string folder, bool includeSubfolders, List<string> formats)
		{
			// The second argument is the file's folder relative to the root. For root "C:\R\" and
			// file "C:\R\a\b\x.w3g" it is "a\b"; for a file directly in the root it is empty.
			// Files that Create rejects come back null and are dropped.
			return Helper.GetFiles(folder, includeSubfolders, formats).SelectMany(s => s)
				.Select(f => Item_File_Local.Create(f, FileDirectoryFunctions.GetDirectoryName(f).Substring(folder.TrimEnd('\\', '/').Length).TrimStart('\\', '/')))
				.Where(w => w != null).ToList();
		}

		public static void MoveFile(string src, string dst)
		{
			Delimon.Win32.IO.File.Move(src, dst);
		}

		public static void MoveDirectory(string src, string dst)
		{
			System.IO.Directory.Move(src, dst);
		}
	}
}
