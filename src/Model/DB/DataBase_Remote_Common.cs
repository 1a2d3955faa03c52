/*
 * Holds the common database downloaded from the server, with five tables: aliases, versions, a
 * filter JSON text, switcher checksums and profiles. Every query goes through the private Select
 * helper, which runs parameterised SQL on the base class's connection and maps each row with a
 * callback. The public getters turn rows into a lower-case alias dictionary, a version list, a
 * site filter object, switcher checksums for one archive type and a profile guid.
 */
using SyriZa.Model.Helpers;
using SyriZa.Modules.Module_Provider.Providers;
using SyriZa.Settings.Switcher;
using SyriZa.Settings.Tool;
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using Newtonsoft.Json;

namespace SyriZa.Model.DB
{
    /// <summary>The common database downloaded from the server: player aliases, game versions, site filter values, switcher archives, NetEase profiles.</summary>
    class DataBase_Remote_Common : DataBase_Remote
    {
        /// <summary>
        /// The member names are stored as text in the Switcher type column, so renaming a member
        /// changes which rows match.
        /// </summary>
        public enum MPQType { mpq_131, mpq_curr, mpq_ne }

        public DataBase_Remote_Common(SetReportProgress report) : base(report) { }

        protected override string db_prefix => "common";
        protected override Provider_Update.FileType type => Provider_Update.FileType.DB_Common;
        protected override string downloadProcDesc => Properties.Resources.Loading_proc_remote_common;

        protected override void CheckDB_Proceed(SetReportProgress report)
        {
            base.CheckDB_Proceed(report);
            CreateEmptyDb(new List<string>()
            {
                "CREATE TABLE Aka (id INTEGER PRIMARY KEY AUTOINCREMENT, alias TEXT NOT NULL, name TEXT NOT NULL);",
                "CREATE TABLE Versions (id INTEGER PRIMARY KEY AUTOINCREMENT, released INTEGER, version TEXT, verNumber INTEGER, gameBuildNum INTEGER, replayBuildNum INTEGER, patch TEXT, test INTEGER, beta INTEGER);",
                "CREATE TABLE Filter (id INTEGER PRIMARY KEY AUTOINCREMENT, data TEXT NOT NULL);",
                "CREATE TABLE Switcher (id INTEGER PRIMARY KEY AUTOINCREMENT, type TEXT NOT NULL, checksum INTEGER NOT NULL, dt INTEGER);",
                "CREATE TABLE Profiles (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT NOT NULL, guid TEXT NOT NULL);"
            });
        }

        /// <summary>
        /// Rows are read into a list before the reader closes, so callers get all rows at once; an
        /// empty result gives an empty list.
        /// </summary>
        List<T> Select<T>(string sql, Func<SQLiteDataReader, T> row, params SQLiteParameter[] parameters)
        {
            var list = new List<T>();
            using (var cmd = new SQLiteCommand(sql, conn))
            {
                cmd.Parameters.AddRange(parameters);
                using (var rdr = cmd.ExecuteReader())
                    while (rdr.Read()) list.Add(row(rdr));
            }
            return list;
        }

        public Dictionary<string, string> GetAka()
        {
            // Aliases are lower-cased and grouped, so when two rows share an alias in any case,
            // the first one returned wins; for example, rows Foo→A then foo→B give foo→A.
            return Select("SELECT alias, name FROM Aka", r => new KeyValuePair<string, string>(r.GetString(0).ToLower(), r.GetString(1)))
                .GroupBy(g => g.Key).ToDictionary(d => d.Key, d => d.First().Value);
        }

        public List<ReplayVersion> GetVersions()
        {
            // released is stored as a tick count for DateTime and the rows come oldest first; test
            // and beta are true for any non-zero value.
            return Select("SELECT released, version, verNumber, gameBuildNum, replayBuildNum, patch, test, beta FROM Versions ORDER BY released", r => new ReplayVersion()
            {
                released = new DateTime(r.GetInt64(0)),
                version = r.GetString(1),
                verNumber = (uint)r.GetInt64(2),
                gameBuildNum = r.GetInt32(3),
                replayBuildNum = r.GetInt32(4),
                patch = r.IsDBNull(5) ? null : r.GetString(5),
                test = r.GetInt64(6) != 0,
                beta = r.GetInt64(7) != 0
            });
        }

        public SiteFilter GetFilterData()
        {
            // Only the row with the highest id is used; with no rows, the method returns null
            // instead of deserialising.
            string data = Select("SELECT data FROM Filter ORDER BY id DESC LIMIT 1", r => r.GetString(0)).FirstOrDefault();
            return data == null ? null : JsonConvert.DeserializeObject<SiteFilter>(data);
        }

        public List<ToolSettings_Switcher.CheckSumData> GetSwitcherData(MPQType mpqType)
        {
            return Select("SELECT id, checksum, dt FROM Switcher WHERE type = @type ORDER BY id", r => new ToolSettings_Switcher.CheckSumData()
            {
                id = r.GetInt32(0),
                checksum = r.GetInt64(1),
                dt = new DateTime(r.GetInt64(2))
            }, new SQLiteParameter("@type", mpqType.ToString()));
        }

        public string CheckProfile(string player_name)
        {
            // The name comparison ignores case, and with no match FirstOrDefault gives null.
            return Select("SELECT guid FROM Profiles WHERE lower(name) = lower(@name)", r => r.GetString(0), new SQLiteParameter("@name", player_name)).FirstOrDefault();
        }
    }
}
