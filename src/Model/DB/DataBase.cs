/*
 * Base for the tool's SQLite database files, which live in the documents folder taken from the
 * global settings. The constructor makes that folder when it is missing and calls CreateDbFile
 * only when the name is set and the file does not yet exist. It then always runs CheckDB_Proceed,
 * which each subclass implements.
 */
using SyriZa.Model.Helpers;
using SyriZa.Settings.Global;
using System.Data.SQLite;

namespace SyriZa.Model.DB
{
    /// <summary>A database file of the program in Documents\SyriZa: created when it is missing, then brought up to date.</summary>
    public abstract class DataBase
    {
        protected static string dbFolder => GlobalSettings.documentsFolderPath;
        protected abstract string dbName { get; }
        protected string dbPath => FileDirectoryFunctions.PathCombine(dbFolder, dbName);
        protected SQLiteConnection _conn;

        public DataBase(SetReportProgress report)
        {
            if (!FileDirectoryFunctions.DirectoryExists(dbFolder))
                FileDirectoryFunctions.CreateDirectory(dbFolder);
            if (!string.IsNullOrWhiteSpace(dbName) && !FileDirectoryFunctions.FileExists(dbPath))
                CreateDbFile();
            CheckDB_Proceed(report);
        }

        protected virtual void CreateDbFile() { }
        protected abstract void CheckDB_Proceed(SetReportProgress report);
    }
}
