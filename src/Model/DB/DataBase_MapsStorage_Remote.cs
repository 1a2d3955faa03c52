/*
 * Holds the map database downloaded from the server; the maps prefix and the DB_Maps file type
 * tell the base class which one it is. After the base check, it hands the Maps table definition to
 * CreateEmptyDb. FindMaps then looks maps up by a numeric checksum and by an alternative text
 * checksum.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views;
using SyriZa.Modules.Module_Provider.Providers;
using System.Collections.Generic;
using System.Data.SQLite;

namespace SyriZa.Model.DB
{
    /// <summary>The database of known maps downloaded from the server: checksums, hashes, game versions and sizes.</summary>
    class DataBase_MapsStorage_Remote : DataBase_Remote
    {
        public DataBase_MapsStorage_Remote(SetReportProgress report) : base(report) { }

        protected override string db_prefix => "maps";
        protected override Provider_Update.FileType type => Provider_Update.FileType.DB_Maps;
        protected override string downloadProcDesc => Properties.Resources.Loading_proc_remoteMapDB;

        protected override void CheckDB_Proceed(SetReportProgress report)
        {
            base.CheckDB_Proceed(report);
            CreateEmptyDb(new List<string>()
            {
                "CREATE TABLE Maps (id INTEGER PRIMARY KEY AUTOINCREMENT, checksum INTEGER NOT NULL, checksum2 TEXT, checksum3 TEXT, hash TEXT NOT NULL, version TEXT, size INTEGER);"
            });
        }

        public List<MapItem> FindMaps(uint checksum, string alter_checksum)
        {
            var maps = new List<MapItem>();
            // A row matches when its numeric checksum equals the given one or when either text
            // checksum equals the alternative, ignoring case, so one lookup can return several
            // maps.
            using (var cmd = new SQLiteCommand("SELECT checksum, checksum2, checksum3, hash, version, size FROM Maps WHERE checksum = @checksum OR lower(checksum2) = lower(@alter) OR lower(checksum3) = lower(@alter)", conn))
            {
                // The uint goes in as a long so that values above 2147483647 keep their value; a
                // null alternative is replaced by the empty string, so the parameter is never
                // null.
                cmd.Parameters.AddWithValue("@checksum", (long)checksum);
                cmd.Parameters.AddWithValue("@alter", alter_checksum ?? string.Empty);
                // NULL checksum2, checksum3 and version become null, a NULL size becomes 0, and
                // each map starts with an empty path list.
                using (var rdr = cmd.ExecuteReader())
                    while (rdr.Read())
                        maps.Add(new MapItem()
                        {
                            checksum = (uint)rdr.GetInt64(0),
                            checksum2 = rdr.IsDBNull(1) ? null : rdr.GetString(1),
                            checksum3 = rdr.IsDBNull(2) ? null : rdr.GetString(2),
                            hash = rdr.GetString(3),
                            version = rdr.IsDBNull(4) ? null : rdr.GetString(4),
                            size = rdr.IsDBNull(5) ? 0 : rdr.GetInt32(5),
                            paths = new List<string>()
                        });
            }
            return maps;
        }
    }
}
