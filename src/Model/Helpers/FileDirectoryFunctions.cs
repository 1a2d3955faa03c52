/*
 * Wraps file and directory operations, mostly through the Delimon long-path API, behind guards
 * that turn blank or missing paths into empty, zero or null results instead of exceptions.
 * FileExists and DirectoryExists gate most other methods, and many methods are string extensions
 * so calls can chain on a path. Hash methods return hex digests, or an empty string when the file
 * is absent. When deleting an existing target fails during delete, copy or move, the file is
 * renamed to a random .deleted name beside it and passed to DB.Temp_Delete.
 */
using EvmeRa;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace SyriZa.Model.Helpers
{
	static class FileDirectoryFunctions
	{
		#region Get_HashSum
		/// <summary>
		/// Returns an empty string for a missing file. Paths longer than 255 characters are read
		/// whole into memory through ReadAllBytes; shorter ones are streamed through FileStream
		/// with a 64 KB buffer and read-sharing.
		/// </summary>
		public static string Get_SHA256(string path)
		{
			string sha256 = string.Empty;
			if (FileExists(path))
			{
				if (path.Length > 255)
				{
					var buffer = ReadAllBytes(path);
					using (HashAlgorithm alg = new SHA256Cng())
						sha256 = BitConverter.ToString(alg.ComputeHash(buffer)).Replace("-", string.Empty);
				}
				else
				{
					using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, bufferSize: 65536))
						using (HashAlgorithm alg = new SHA256Cng())
							sha256 = BitConverter.ToString(alg.ComputeHash(stream)).Replace("-", string.Empty).ToLower();
				}
			}
			return sha256;
		}

		/// <summary>
		/// Hashes an in-memory buffer; BitConverter's dashes are stripped, so "AB-CD" becomes
		/// "ABCD".
		/// </summary>
		public static string Get_SHA256(byte[] data)
		{
			string sha256 = string.Empty;
			using (HashAlgorithm alg = new SHA256Cng()) sha256 = BitConverter.ToString(alg.ComputeHash(data)).Replace("-", string.Empty);
			return sha256;
		}

		/// <summary>
		/// Same branching as the SHA-256 path overload: long paths are read whole, short ones are
		/// streamed.
		/// </summary>
		public static string Get_SHA1(string path)
		{
			string sha1 = string.Empty;
			if (FileExists(path))
			{
				if (path.Length > 255)
				{
					var buffer = ReadAllBytes(path);
					using (HashAlgorithm alg = new SHA1Cng())
						sha1 = BitConverter.ToString(alg.ComputeHash(buffer)).Replace("-", string.Empty);
				}
				else
				{
					using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, bufferSize: 65536))
						using (HashAlgorithm alg = new SHA1Cng())
							sha1 = BitConverter.ToString(alg.ComputeHash(stream)).Replace("-", string.Empty).ToLower();
				}
			}
			return sha1;
		}

		public static string Get_SHA1(byte[] data)
		{
			string sha1 = string.Empty;
			using (HashAlgorithm alg = new SHA1Cng()) sha1 = BitConverter.ToString(alg.ComputeHash(data)).Replace("-", string.Empty);
			return sha1;
		}

		/// <summary>
		/// CRC-32C through the Force.Crc32 algorithm; the 4-byte hash becomes 8 hex characters, or
		/// an empty string for a missing file.
		/// </summary>
		public static string Get_CRC(string path)
		{
			string crc = string.Empty;
			if (FileExists(path))
			{
				if (path.Length > 255)
				{
					var buffer = ReadAllBytes(path);
					using (HashAlgorithm alg = new Force.Crc32.Crc32CAlgorithm())
						crc = BitConverter.ToString(alg.ComputeHash(buffer)).Replace("-", string.Empty);
				}
				else
				{
					using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, bufferSize: 65536))
						using (HashAlgorithm alg = new Force.Crc32.Crc32CAlgorithm())
							crc = BitConverter.ToString(alg.ComputeHash(stream)).Replace("-", string.Empty).ToLower();
				}
			}
			return crc;
		}

		#endregion

		#region Get_File
		public static string GetFileName(this string path)
		{
			if (!string.IsNullOrWhiteSpace(path)) return Delimon.Win32.IO.Path.GetFileName(path);
			return string.Empty;
		}

		/// <summary>
		/// Does nothing for a missing file. If the delete throws, the error is logged and
		/// MoveToDelete renames the file aside; an exception from that rename is not caught here.
		/// </summary>
		public static void FileDelete(this string path)
		{
			if (FileExists(path)) try
				{
					Delimon.Win32.IO.File.Delete(path);
				}
				catch (Exception ex)
				{
					ExceptionFunctions.Catch(ex, nameof(FileDelete));
					MoveToDelete(path);
				}
		}

		/// <summary>
		/// Deletes the directory together with all its contents; does nothing when it does not
		/// exist.
		/// </summary>
		public static void DirectoryDelete(string path)
		{
			if (DirectoryExists(path)) Delimon.Win32.IO.Directory.Delete(path, true);
		}

		/// <summary>
		/// An existing target is deleted first, or renamed aside if deleting fails, before the copy
		/// overwrites that name.
		/// </summary>
		public static void FileCopy(this string from, string to)
		{
			if (FileExists(from))
			{
				if (FileExists(to)) try
					{
						Delimon.Win32.IO.File.Delete(to);
					}
					catch (Exception ex)
					{
						ExceptionFunctions.Catch(ex, nameof(FileCopy));
						MoveToDelete(to);
					}

				Delimon.Win32.IO.File.Copy(from, to, true);
			}
		}

		/// <summary>
		/// Move is called with no overwrite option, so an existing target is removed or renamed
		/// aside first.
		/// </summary>
		public static void FileMove(string from, string to)
		{
			if (FileExists(from))
			{
				if (FileExists(to)) try
					{
						Delimon.Win32.IO.File.Delete(to);
					}
					catch (Exception ex)
					{
						ExceptionFunctions.Catch(ex, nameof(FileMove));
						MoveToDelete(to);
					}

				Delimon.Win32.IO.File.Move(from, to);
			}
		}

		/// <summary>
		/// Renames the file to a GUID-named .deleted file in the same folder, which frees the
		/// original name at once, then registers the new path with DB.Temp_Delete.
		/// </summary>
		private static void MoveToDelete(string path)
		{
			var deleted = PathCombine(GetDirectoryName(path), $"{GetGuid()}.deleted");
			Logging.Write(Logging.LogType.Trace, "MoveToDelete starts");
			Delimon.Win32.IO.File.Move(path, deleted);
			Logging.Write(Logging.LogType.Trace, "MoveToDelete success");
			DB.Temp_Delete.Instance.DeleteFile(deleted);
		}

		/// <summary>
		/// 32 hex digits with the dashes removed, used for unique temporary names.
		/// </summary>
		public static string GetGuid()
		{
			return Guid.NewGuid().ToString().Replace("-", string.Empty);
		}

		/// <summary>
		/// Copies every top-level file, overwriting existing ones, and recurses into subfolders
		/// only when copySubDirs is true; a missing source does nothing.
		/// </summary>
		public static void DirectoryCopy(string from, string to, bool copySubDirs)
		{
			if (!DirectoryExists(from)) return;

			if (!DirectoryExists(to)) CreateDirectory(to);

			string[] subdirs = GetDirectories(from);
			string[] files = GetFiles(from);
			if (files != null) foreach (string file in files) FileCopy(file, PathCombine(to, GetFileName(file)));

			if (copySubDirs) foreach (var subdir in subdirs) DirectoryCopy(subdir, PathCombine(to, GetFileName(subdir)), copySubDirs);
		}

		public static bool IsPathRooted(this string path)
		{
			return Path.IsPathRooted(path);
		}
		#endregion

		#region Checks
		/// <summary>
		/// Null, empty or whitespace paths count as missing without touching the file system.
		/// </summary>
		public static bool FileExists(this string path)
		{
			return !string.IsNullOrWhiteSpace(path) && Delimon.Win32.IO.File.Exists(path);
		}

		public static bool DirectoryExists(this string path)
		{
			return !string.IsNullOrWhiteSpace(path) && Delimon.Win32.IO.Directory.Exists(path);
		}

		/// <summary>
		/// True if either a file or a directory exists at the path.
		/// </summary>
		public static bool DirectoryOrFileExists(string path)
		{
			return !string.IsNullOrWhiteSpace(path) && (Delimon.Win32.IO.File.Exists(path) || Delimon.Win32.IO.Directory.Exists(path));
		}
		#endregion

		#region Basic
		/// <summary>
		/// Skips blank segments, so "C:\a", "", "b" gives C:\a\b; a blank root yields an empty
		/// string whatever segments follow.
		/// </summary>
		public static string PathCombine(this string root, params string[] path)
		{
			if (!string.IsNullOrWhiteSpace(root))
			{
				var return_path = root;
				foreach (var p in path) if (!string.IsNullOrWhiteSpace(p)) return_path = Delimon.Win32.IO.Path.Combine(return_path, p);
				return return_path;
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns an empty array rather than throwing when the directory is missing.
		/// </summary>
		public static string[] GetDirectories(string path, Delimon.Win32.IO.SearchOption option = Delimon.Win32.IO.SearchOption.TopDirectoryOnly)
		{
			if (DirectoryExists(path)) return Delimon.Win32.IO.Directory.GetDirectories(path, "*", option);
			return new string[0];
		}

		/// <summary>
		/// Lists files matching any name; an empty array when the directory is missing.
		/// </summary>
		public static string[] GetFiles(string path, Delimon.Win32.IO.SearchOption option = Delimon.Win32.IO.SearchOption.TopDirectoryOnly)
		{
			if (DirectoryExists(path)) return Delimon.Win32.IO.Directory.GetFiles(path, "*", option);
			return new string[0];
		}

		public static string[] GetFiles(string path, string filter, Delimon.Win32.IO.SearchOption option = Delimon.Win32.IO.SearchOption.TopDirectoryOnly)
		{
			if (DirectoryExists(path)) return Delimon.Win32.IO.Directory.GetFiles(path, filter, option);
			return new string[0];
		}

		/// <summary>
		/// Uses System.IO, which creates any missing parent folders and does nothing if the folder
		/// already exists.
		/// </summary>
		public static void CreateDirectory(this string path)
		{
			if (!string.IsNullOrWhiteSpace(path))
				System.IO.Directory.CreateDirectory(path);
		}

		/// <summary>
		/// Creates an empty file only when none exists, disposing the handle at once.
		/// </summary>
		public static void CreateFile(string path)
		{
			if (!FileExists(path)) using (Delimon.Win32.IO.File.Create(path)) { }
		}

		/// <summary>
		/// A path with no slash or backslash, such as "a.txt", yields an empty string instead of a
		/// directory.
		/// </summary>
		public static string GetDirectoryName(this string path)
		{
			if (!string.IsNullOrWhiteSpace(path))
			{
				if (path.Contains("\\") || path.Contains("/")) return Delimon.Win32.IO.Path.GetDirectoryName(path);
			}
			return string.Empty;
		}

		public static string GetExtension(string path)
		{
			if (!string.IsNullOrWhiteSpace(path)) return Delimon.Win32.IO.Path.GetExtension(path);
			return string.Empty;
		}

		public static string GetFileNameWithoutExtension(string path)
		{
			if (!string.IsNullOrWhiteSpace(path)) return Delimon.Win32.IO.Path.GetFileNameWithoutExtension(path);
			return string.Empty;
		}

		/// <summary>
		/// If the Delimon write throws, falls back to FileStream with UTF-8 without a byte order
		/// mark; only this fallback trims the text.
		/// </summary>
		public static void WriteAllText(string file, string text)
		{
			if (!string.IsNullOrWhiteSpace(file))
				try
				{
					Delimon.Win32.IO.File.WriteAllText(file, text);
				}
				catch (Exception)
				{
					using (var fs = new FileStream(file, FileMode.Create))
						using (var w = new StreamWriter(fs, new UTF8Encoding(false))) w.Write(text?.Trim());
				}
		}

		public static void WriteAllBytes(string file, byte[] data)
		{
			if (!string.IsNullOrWhiteSpace(file))
				Delimon.Win32.IO.File.WriteAllBytes(file, data);
		}

		public static string ReadAllText(string file)
		{
			if (FileExists(file)) return Delimon.Win32.IO.File.ReadAllText(file);
			return string.Empty;
		}

		/// <summary>
		/// Returns null, not an empty array, for a missing file; the long-path hash branches pass
		/// this result to ComputeHash.
		/// </summary>
		public static byte[] ReadAllBytes(string file)
		{
			if (FileExists(file)) return Delimon.Win32.IO.File.ReadAllBytes(file);
			return null;
		}

		/// <summary>
		/// Returns null, not an empty array, for a missing file.
		/// </summary>
		public static string[] ReadAllLines(string file)
		{
			if (FileExists(file)) return Delimon.Win32.IO.File.ReadAllLines(file);
			return null;
		}

		public static Delimon.Win32.IO.FileAttributes GetAttributes(string file)
		{
			if (DirectoryOrFileExists(file)) return Delimon.Win32.IO.File.GetAttributes(file);
			return Delimon.Win32.IO.FileAttributes.Offline;
		}

		/// <summary>
		/// Null when the file is missing.
		/// </summary>
		public static DateTime? GetCreationTimeUtc(string file)
		{
			if (FileExists(file)) return Delimon.Win32.IO.File.GetCreationTimeUtc(file);
			return null;
		}

		public static DateTime? GetLastWriteTimeUtc(string file)
		{
			if (FileExists(file)) return Delimon.Win32.IO.File.GetLastWriteTimeUtc(file);
			return null;
		}
		#endregion

		#region Other
		/// <summary>
		/// Character class of every invalid file-name and path character, escaped for use in a
		/// regex.
		/// </summary>
		private static readonly Regex r = new Regex($"[{Regex.Escape(new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars()))}]");
		/// <summary>
		/// Removes those characters, so "a:b?.txt" becomes "ab.txt"; blank input is returned
		/// unchanged.
		/// </summary>
		public static string FixPathSymbols(string path)
		{
			if (string.IsNullOrWhiteSpace(path)) return path;
			return r.Replace(path, string.Empty);
		}

		/// <summary>
		/// Returns 0 for a missing file, so a missing file and an empty file give the same result.
		/// </summary>
		public static long FileSize(this string path)
		{
			if (!FileExists(path)) return 0;
			return new Delimon.Win32.IO.FileInfo(path).Length;
		}
		#endregion
	}
}
