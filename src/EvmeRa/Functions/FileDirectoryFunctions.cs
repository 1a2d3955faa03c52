/*
 * Wraps path and file calls so that a null, empty or whitespace path gives an empty string, false
 * or null, and never reaches the underlying Path or File call.
 */
using Delimon.Win32.IO;

namespace EvmeRa.Functions;

internal static class FileDirectoryFunctions
{
	public static string GetFileName(string path)
	{
		if (!string.IsNullOrWhiteSpace(path))
		{
			return Path.GetFileName(path);
		}
		return string.Empty;
	}

	public static bool FileExists(string path)
	{
		if (!string.IsNullOrWhiteSpace(path))
		{
			return File.Exists(path);
		}
		return false;
	}

	public static string PathCombine(string root, params string[] path)
	{
		// A blank root gives an empty string whatever segments follow.
		if (!string.IsNullOrWhiteSpace(root))
		{
			string text = root;
			string[] array = path;
			foreach (string text2 in array)
			{
				// Blank segments are skipped, so root "a" with ("b", " ", "c") gives the same
				// result as combining "a", "b" and "c".
				if (!string.IsNullOrWhiteSpace(text2))
				{
					text = Path.Combine(text, text2);
				}
			}
			return text;
		}
		return string.Empty;
	}

	public static string GetExtension(string path)
	{
		if (!string.IsNullOrWhiteSpace(path))
		{
			return Path.GetExtension(path);
		}
		return string.Empty;
	}

	public static string GetFileNameWithoutExtension(string path)
	{
		if (!string.IsNullOrWhiteSpace(path))
		{
			return Path.GetFileNameWithoutExtension(path);
		}
		return string.Empty;
	}

	public static byte[] ReadAllBytes(string file)
	{
		// Returns null rather than throwing when the file is absent, so callers must check for
		// null.
		if (FileExists(file))
		{
			return File.ReadAllBytes(file);
		}
		return null;
	}
}
