/*
 * Provides the SQLite plumbing the database classes share: one lazily opened connection to the
 * file at dbPath, file creation, transactional table creation, and checks for tables and columns.
 * Subclasses call TableExists before CreateTable to build their schema. Folder filters come from
 * FolderCondition and AddFolderParameters used on the same list. The helpers that run queries go
 * through conn, so the file must already exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Data.SQLite;
using SyriZa.Model.Helpers;

namespace SyriZa.Model.DB
{
    public abstract class DataBaseLite : DataBase
    {
        public DataBaseLite(SetReportProgress report) : base(report)
        {
            
        }
        /// <summary>
        /// True only when the database file exists, so callers can check before conn throws.
        /// </summary>
        protected bool canConnect
        {
            get
            {
                return FileDirectoryFunctions.FileExists(dbPath);
            }
        }
        /// <summary>
        /// One connection is created on first use and kept; if it is closed, each access reopens
        /// it. A missing file raises FileNotFoundException.
        /// </summary>
        protected SQLiteConnection conn
        {
            get
            {
                if (FileDirectoryFunctions.FileExists(dbPath))
                {
                    if (_conn == null)
                        _conn = new SQLiteConnection("Data Source=" + dbPath + ";");                    

                    if (_conn.State == System.Data.ConnectionState.Closed)
                    {
                        _conn.Open();
                    }
                }
                else
                    throw new FileNotFoundException();

                return _conn;
            }
        }
        protected override void CreateDbFile()
        {           
            // FileMode.Create makes a zero-length file or truncates an existing one. SQLite opens
            // a zero-length file as an empty database.
            using (FileStream fileStream = new System.IO.FileStream(dbPath, System.IO.FileMode.Create))
            {
            } 
        }                
        /// <summary>
        /// All statements run in one transaction, so a table and its indexes appear together. On
        /// failure the error is logged, the transaction rolled back and the exception rethrown.
        /// </summary>
        protected void CreateTable(List<string> queries)
        {
            using (var trans = conn.BeginTransaction())
            {
                try
                {
                    using (SQLiteCommand comm = new SQLiteCommand("", conn, trans))
                    {
                        queries.ForEach(f =>
                        {
                            comm.CommandText = f;
                            comm.ExecuteNonQuery();
                        });
                    }

                    trans.Commit();
                }
                catch (Exception ex)
                {
                    ExceptionFunctions.Catch(ex, "DataBaseLite.CreateTable");
                    trans.Rollback();
                    throw;
                }
            }
        }
        protected bool TableExists(string table)
        {
            // count(1) always returns exactly one row, so the loop returns on its first read.
            using (SQLiteCommand comm = new SQLiteCommand("SELECT count(1) cn FROM sqlite_master WHERE type='table' AND name=@name;", conn))
            {
                comm.Parameters.Add(new SQLiteParameter("@name", table));
                using (SQLiteDataReader rdr = comm.ExecuteReader())
                {
                    while (rdr.Read())
                        return Convert.ToInt32(rdr["cn"]) > 0;
                }
            }
            return false;
        }
        protected bool FieldExists(string table, string field)
        {
            using (SQLiteCommand comm = new SQLiteCommand("PRAGMA table_info(\"" + (table ?? string.Empty).Replace("\"", "\"\"") + "\")", conn))
            {
                using (SQLiteDataReader rdr = comm.ExecuteReader())
                {
                    int name = rdr.GetOrdinal("Name");
                    while (rdr.Read())
                    {
                        if (rdr.GetString(name).Equals(field))
                            return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Each folder adds an exact match or a match on any path beneath it, all joined with OR.
        /// Parameter names come from list positions, so AddFolderParameters must receive the same
        /// list in the same order.
        /// </summary>
        protected static string FolderCondition(List<string> folders)
        {
            return string.Join(" or ", folders.Select((s, i) => "folder = @folder" + i + " or folder like @folderlike" + i + " escape '|'"));
        }
        protected static void AddFolderParameters(SQLiteCommand comm, List<string> folders)
        {
            for (int i = 0; i < folders.Count; i++)
            {
                string folder = folders[i].ToLower().TrimEnd('\\', '/');
                comm.Parameters.Add(new SQLiteParameter("@folder" + i, folder));
                // LIKE wildcards are escaped with '|', and '|' itself is doubled; "\%" is appended
                // to match subfolders. For example "c:\my_maps" becomes "c:\my|_maps\%", which
                // matches "c:\my_maps\new" but not "c:\myxmaps\new".
                comm.Parameters.Add(new SQLiteParameter("@folderlike" + i, folder.Replace("|", "||").Replace("%", "|%").Replace("_", "|_") + "\\%"));
            }
        }
    }

}
