// Stand-in for Delimon.Win32.IO (a long-path file API for .NET Framework, not served by any registry).
// Only the members the project calls; each hands on to System.IO.
using System;
using SysIO = System.IO;

namespace Delimon.Win32.IO
{
    public enum SearchOption { TopDirectoryOnly = SysIO.SearchOption.TopDirectoryOnly, AllDirectories = SysIO.SearchOption.AllDirectories }

    [Flags]
    public enum FileAttributes { Directory = SysIO.FileAttributes.Directory, Offline = SysIO.FileAttributes.Offline }

    public static class Path
    {
        public static string GetFileName(string path) => SysIO.Path.GetFileName(path);
        public static string GetFileNameWithoutExtension(string path) => SysIO.Path.GetFileNameWithoutExtension(path);
        public static string GetExtension(string path) => SysIO.Path.GetExtension(path);
        public static string GetDirectoryName(string path) => SysIO.Path.GetDirectoryName(path);
        public static string Combine(string path1, string path2) => SysIO.Path.Combine(path1, path2);
    }

    public static class File
    {
        public static bool Exists(string path) => SysIO.File.Exists(path);
        public static void Delete(string path) => SysIO.File.Delete(path);
        public static void Copy(string from, string to, bool overwrite) => SysIO.File.Copy(from, to, overwrite);
        public static void Move(string from, string to) => SysIO.File.Move(from, to);
        public static SysIO.FileStream Create(string path) => SysIO.File.Create(path);
        public static byte[] ReadAllBytes(string path) => SysIO.File.ReadAllBytes(path);
        public static string ReadAllText(string path) => SysIO.File.ReadAllText(path);
        public static string[] ReadAllLines(string path) => SysIO.File.ReadAllLines(path);
        public static void WriteAllBytes(string path, byte[] data) => SysIO.File.WriteAllBytes(path, data);
        public static void WriteAllText(string path, string text) => SysIO.File.WriteAllText(path, text);
        public static FileAttributes GetAttributes(string path) => (FileAttributes)SysIO.File.GetAttributes(path);
        public static DateTime GetCreationTimeUtc(string path) => SysIO.File.GetCreationTimeUtc(path);
        public static DateTime GetLastWriteTimeUtc(string path) => SysIO.File.GetLastWriteTimeUtc(path);
    }

    public static class Directory
    {
        public static bool Exists(string path) => SysIO.Directory.Exists(path);
        public static void Delete(string path, bool recursive) => SysIO.Directory.Delete(path, recursive);
        public static string[] GetDirectories(string path, string pattern, SearchOption option) => SysIO.Directory.GetDirectories(path, pattern, (SysIO.SearchOption)option);
        public static string[] GetFiles(string path, string pattern, SearchOption option) => SysIO.Directory.GetFiles(path, pattern, (SysIO.SearchOption)option);
    }

    public class FileInfo
    {
        private readonly SysIO.FileInfo info;
        public FileInfo(string path) { info = new SysIO.FileInfo(path); }
        public long Length => info.Length;
    }
}
