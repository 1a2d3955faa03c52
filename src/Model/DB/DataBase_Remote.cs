/*
 * Keeps a local SQLite database for one data set, named by db_prefix, in step with the update
 * provider and merges its downloaded parts into one file. CheckDB_Proceed lets the provider sync
 * archives in a temp subfolder. It unpacks each archive into a prefix_<crc>.dat part, whose name
 * carries its own CRC. It then merges all parts into dbFolder as prefix_<hash>.dat, where the hash
 * comes from the parts' CRCs, so an unchanged set of parts reuses the file already there. dbName
 * finds that merged file, and CreateEmptyDb adds a prefix_000000.dat placeholder when none exists,
 * which CheckDB_Proceed removes once another database file sits beside it.
 */
using SyriZa.Model.Helpers;
using SyriZa.Settings.Global;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using SearchOption = Delimon.Win32.IO.SearchOption;

namespace SyriZa.Model.DB
{
    /// <summary>
    /// Subclasses supply db_prefix, the update file type and the progress text; the lookup, update
    /// and merge logic is shared here.
    /// </summary>
    abstract class DataBase_Remote : DataBaseLite
    {
        [Serializable]
        public class DBVersion
        {
            public List<string> hashes { get; set; }
        }

        public DataBase_Remote(SetReportProgress report)
            : base(report)
        {

        }

        /// <summary>
        /// Every file of this database is named db_prefix followed by an underscore, both the parts
        /// in the temp folder and the merged file in dbFolder.
        /// </summary>
        protected abstract string db_prefix { get; }

        /// <summary>
        /// Returns only a file name, not a full path: the first prefix_*.dat in dbFolder in listing
        /// order, or null when there is none.
        /// </summary>
        protected override string dbName
        {
            get
            {
                string[] files = FileDirectoryFunctions.GetFiles(dbFolder, "*.dat", SearchOption.TopDirectoryOnly);
                if (files == null)
                    return null;
                // The underscore after the prefix matters: prefix "abc" does not match
                // "abcd_1.dat".
                var query = files.Select(s => FileDirectoryFunctions.GetFileName(s)).Where(w => w.StartsWith(db_prefix + "_"));
                if (query == null)
                    return null;
                return query.FirstOrDefault();
            }
        }

        /// <summary>
        /// Wraps a name in double quotes and doubles any quote inside, e.g. my"tbl becomes
        /// "my""tbl", so table and column names can go into SQL text.
        /// </summary>
        static string QuoteIdentifier(string identifier)
        {
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }

        protected override void CheckDB_Proceed(SetReportProgress report)
        {
            // When any of these holds, nothing is downloaded, merged or cleaned up.
            if (GlobalSettings.Instance.alreadyRun ||
                GlobalSettings.Instance.app_mode == GlobalSettings.Mode.Local ||
                !GlobalSettings.Instance.autoupdate)
                return;

            if (report != null)
            {
                report(0, downloadProcDesc);
            }

            Dictionary<string, string> dbFiles = new Dictionary<string, string>();
            // Archives live in a subfolder named after the prefix, while unpacked parts sit
            // directly in tempDBFolderPath.
            string tempDbFolder = FileDirectoryFunctions.PathCombine(GlobalSettings.tempDBFolderPath, db_prefix);
            if (!FileDirectoryFunctions.DirectoryExists(tempDbFolder))
                FileDirectoryFunctions.CreateDirectory(tempDbFolder);

            string[] files = FileDirectoryFunctions.GetFiles(tempDbFolder, SearchOption.TopDirectoryOnly);
            if (files != null)
            {
                // Keys are paths relative to currFolder with the leading backslash removed, e.g.
                // currFolder + "\tmp\pre\a.zip" gives "tmp\pre\a.zip"; values are SHA-256 hashes
                // of the archives.
                foreach (var f in files)
                    dbFiles.Add(f.Replace(GlobalSettings.currFolder, string.Empty).TrimStart('\\'), FileDirectoryFunctions.Get_SHA256(f));
            }

            // The callback gets a map whose keys are archive paths; it turns each archive into a
            // part and then removes parts that no archive produced.
            GlobalSettings.Instance.modules.provider.update.Update(type, db_prefix, dbFiles, files, tempDbFolder, report, (Dictionary<string, string> sfiles) =>
            {
                List<string> updatedFiles = new List<string>();

                if (sfiles?.Count > 0)
                {
                    foreach (var f in sfiles)
                    {
                        // An archive's name without extension is the expected CRC of its part,
                        // e.g. "...\1a2b3c.zip" maps to tempDBFolderPath\prefix_1a2b3c.dat.
                        string path = FileDirectoryFunctions.PathCombine(GlobalSettings.tempDBFolderPath, db_prefix + "_" + FileDirectoryFunctions.GetFileNameWithoutExtension(f.Key) + ".dat");
                        updatedFiles.Add(path);
                        // A part is rewritten only when it is missing or its CRC, compared
                        // case-insensitively, differs from that name.
                        if (!FileDirectoryFunctions.FileExists(path) ||
                            FileDirectoryFunctions.Get_CRC(path).ToLower() != FileDirectoryFunctions.GetFileNameWithoutExtension(f.Key).ToLower())
                        {
                            // The archive is read fully into memory and only its first entry is
                            // extracted; FileMode.Create truncates the old part, and an archive
                            // with no entries leaves an empty part file.
                            using (MemoryStream ms = new MemoryStream(FileDirectoryFunctions.ReadAllBytes(f.Key)))
                            {
                                using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(ms))
                                {
                                    using (FileStream fs = new FileStream(path, FileMode.Create))
                                    {
                                        Ionic.Zip.ZipEntry entry = zip.Entries?.FirstOrDefault();
                                        if (entry != null)
                                            entry.Extract(fs);
                                    }
                                }
                            }
                        }
                    }
                }

                // Any part not listed in updatedFiles is deleted, so a null or empty map removes
                // all parts of this prefix.
                string[] delFiles = FileDirectoryFunctions.GetFiles(GlobalSettings.tempDBFolderPath, db_prefix + "_*.dat", SearchOption.TopDirectoryOnly);
                if (delFiles.Length > 0)
                {
                    foreach (string f in delFiles)
                    {
                        string ff = updatedFiles.Find(s => s.ToLower() == f.ToLower());
                        if (ff == null)
                        {
                            FileDirectoryFunctions.FileDelete(f);
                        }
                    }
                }

            });

            string[] files2 = FileDirectoryFunctions.GetFiles(GlobalSettings.tempDBFolderPath, db_prefix + "_*.dat", SearchOption.TopDirectoryOnly);

            // The CRCs of the parts are joined with "|" in listing order and hashed, e.g. CRCs
            // "aa" and "bb" hash the string "aa|bb"; a different set or order of parts gives a
            // different final name.
            uint hash = (uint)string.Join("|", (files2?.Select(s => FileDirectoryFunctions.Get_CRC(s)).ToList() ?? new List<string>())).GetHashCode();
            string FINAL_FilePath = FileDirectoryFunctions.PathCombine(dbFolder, string.Format("{0}_{1}.dat", db_prefix, hash));
            // The merge is built under temp_prefix and renamed only at the end, so a failed merge
            // never sits under the final name; a leftover from a failed run is deleted just below.
            string tempCompactPath = FileDirectoryFunctions.PathCombine(dbFolder, "temp_" + db_prefix);

            if (FileDirectoryFunctions.FileExists(tempCompactPath))
                FileDirectoryFunctions.FileDelete(tempCompactPath);
            // Set once the first part is copied, so older merged files are deleted below only when
            // a new merge took place.
            bool test= false;
            if (!FileDirectoryFunctions.FileExists(FINAL_FilePath))
            {
                try
                {
                    if (report != null)
                        report(0, Properties.Resources.loading_createdb);

                    for (int i = 0; i < files2.Length; i++)
                    {
                        // The first part becomes the base and every later part is appended into
                        // it.
                        if (i == 0)
                        {
                            FileDirectoryFunctions.FileCopy(files2[i], tempCompactPath);
                            test = true;
                            continue;
                        }
                        try
                        {
                            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + tempCompactPath + ";"))
                            {
                                conn.Open();
                                using (SQLiteTransaction transaction = conn.BeginTransaction())
                                {
                                    try
                                    {
                                        List<string> tables = new List<string>();
                                        // Table names come from the base copy; sqlite_sequence is
                                        // SQLite's internal autoincrement table and is left out.
                                        using (var cmd = new SQLiteCommand("SELECT name FROM sqlite_master WHERE type='table' and name !='sqlite_sequence'", conn, transaction))
                                        {
                                            using (SQLiteDataReader reader = cmd.ExecuteReader())
                                            {
                                                while (reader.Read())
                                                {
                                                    tables.Add(reader["name"].ToString());
                                                }
                                            }
                                        }

                                        // Each part is attached under its own alias db{i}, with
                                        // its path passed as a parameter.
                                        using (var cmd = new SQLiteCommand(string.Format("ATTACH @file AS db{0}", i), conn, transaction))
                                        {
                                            cmd.Parameters.AddWithValue("@file", files2[i]);
                                            cmd.ExecuteNonQuery();
                                        }

                                        using (var cmd = new SQLiteCommand("", conn, transaction))
                                        {
                                            foreach (string table in tables)
                                            {
                                                List<string> columns = new List<string>();

                                                using (var cmd1 = new SQLiteCommand("PRAGMA table_info(" + QuoteIdentifier(table) + ")", conn, transaction))
                                                {
                                                    using (SQLiteDataReader reader = cmd1.ExecuteReader())
                                                    {
                                                        int nameIndex = reader.GetOrdinal("Name");
                                                        int pkIndex = reader.GetOrdinal("PK");

                                                        while (reader.Read())
                                                        {
                                                            // Primary key columns are left out of the copy, so
                                                            // key values from the part are not inserted and the
                                                            // base table fills them itself.
                                                            if (reader.GetInt32(pkIndex) == 0)
                                                            {
                                                                columns.Add(QuoteIdentifier(reader.GetString(nameIndex)));
                                                            }
                                                        }
                                                    }
                                                }

                                                // A table whose only columns are keys is skipped.
                                                if (columns.Count > 0)
                                                {
                                                    cmd.CommandText = String.Format("INSERT INTO {0} ({1}) SELECT {2} FROM db{3}.{4}", QuoteIdentifier(table), string.Join(",", columns),
                                                                                                                                        string.Join(",", columns), i, QuoteIdentifier(table));
                                                    cmd.ExecuteNonQuery();
                                                }
                                            }
                                        }

                                        // Each part is merged in its own transaction, so a failure
                                        // undoes only that part's inserts before the exception
                                        // goes on to the handlers below.
                                        transaction.Commit();
                                    }
                                    catch (Exception)
                                    {
                                        transaction.Rollback();
                                        throw;
                                    }
                                }
                            }
                        }
                        catch (System.Data.SQLite.SQLiteException sex)
                        {
                            // 11 is SQLite's SQLITE_CORRUPT result code; a corrupt part is deleted
                            // from the temp folder.
                            if (sex.ErrorCode == 11)
                            {
                                try
                                { FileDirectoryFunctions.FileDelete(files2[i]); }
                                catch (Exception ex)
                                { ExceptionFunctions.Catch(ex, "Loading Db"); }
                            }

                            // After any failure the part is skipped, and the final name is
                            // recomputed from the paths of the other parts joined with "|", so the
                            // result does not take the name of the full set.
                            hash = (uint)string.Join("|", files2.Where(w => w != files2[i])).GetHashCode();
                            FINAL_FilePath = FileDirectoryFunctions.PathCombine(dbFolder, string.Format("{0}_{1}.dat", db_prefix, hash));
                        }
                        catch (Exception ex)
                        {
                            ExceptionFunctions.Catch(ex, "Loading Db");

                            hash = (uint)string.Join("|", files2.Where(w => w != files2[i])).GetHashCode();
                            FINAL_FilePath = FileDirectoryFunctions.PathCombine(dbFolder, string.Format("{0}_{1}.dat", db_prefix, hash));
                        }
                    }

                    // The finished merge takes the final name.
                    FileDirectoryFunctions.FileMove(tempCompactPath, FINAL_FilePath);
                }
                catch (Exception)
                {
                    throw;
                }
            }


            {
                // Cleanup of merged files in dbFolder happens whether or not a merge ran.
                files2 = FileDirectoryFunctions.GetFiles(dbFolder, db_prefix + "_*.dat", SearchOption.TopDirectoryOnly);
                if (test)
                {
                    foreach (string f in files2)
                    {
                        // Exact string comparison against the final path: every other prefix_*.dat
                        // goes.
                        if (f != FINAL_FilePath)
                        {
                            FileDirectoryFunctions.FileDelete(f);
                        }
                    }
                    files2 = FileDirectoryFunctions.GetFiles(dbFolder, db_prefix + "_*.dat", SearchOption.TopDirectoryOnly);
                }

                // The placeholder is removed only when another database file of this prefix
                // remains.
                if (files2.Length > 1)
                {
                    string prevDefaultDb = FileDirectoryFunctions.PathCombine(dbFolder, db_prefix + "_000000.dat");
                    if (FileDirectoryFunctions.FileExists(prevDefaultDb))
                        FileDirectoryFunctions.FileDelete(prevDefaultDb);
                }
            }
        }

        /// <summary>
        /// Does nothing when dbName already finds a database; otherwise creates the
        /// prefix_000000.dat placeholder, which matches dbName's pattern, and then calls
        /// CreateTable with the given tables.
        /// </summary>
        protected void CreateEmptyDb(List<string> tables)
        {
            if (dbName != null) return;
            FileDirectoryFunctions.CreateFile(FileDirectoryFunctions.PathCombine(dbFolder, db_prefix + "_000000.dat"));
            CreateTable(tables);
        }

        /// <summary>
        /// Passed to the update provider's Update call.
        /// </summary>
        protected abstract SyriZa.Modules.Module_Provider.Providers.Provider_Update.FileType type { get; }

        /// <summary>
        /// Progress text reported at 0 just before the update starts.
        /// </summary>
        protected abstract string downloadProcDesc { get; }
    }
}
