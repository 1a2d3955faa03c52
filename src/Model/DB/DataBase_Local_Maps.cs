/*
 * Keeps a local SQLite catalogue of map files in MapsStorage and of preview images keyed by hash
 * in MapPreview. CheckDB_Proceed creates both tables when they are missing. Each map item is
 * stored whole as JSON in the data column. Path, folder, statuses, size and hash are copied into
 * their own columns so they can be filtered, sorted, counted and updated in SQL. On read, the
 * status columns override the values inside the JSON. Every public method logs exceptions through
 * ExceptionFunctions.Catch and returns an empty list, null or nothing instead of throwing.
 */
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;
using SyriZa.Modules.Module_Provider.Providers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Linq;

namespace SyriZa.Model.DB
{
    class DataBase_Local_Maps : DataBaseLite
    {
        /// <summary>
        /// Passes no progress reporter to the base class.
        /// </summary>
        public DataBase_Local_Maps() : base(null)
        { 
        }
        protected override string dbName
        {
            get
            {
                return "ZalvaZo_M.dat";
            }
        }
        /// <summary>
        /// Each creator checks for its table first, so repeated calls leave existing data alone.
        /// </summary>
        protected override void CheckDB_Proceed(SetReportProgress report)
        {
            Create_LocalMapsStorage();            
            Create_Preview();
        }
        void Create_LocalMapsStorage()
        {
            // The table is created only if it is missing. The indexes cover the columns the
            // methods below filter or group on.
            if (!TableExists("MapsStorage"))
            {
                CreateTable(new List<string>()
                {
                    @"CREATE TABLE ""MapsStorage"" (
                        ""id""    INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT UNIQUE,
                        ""hash""  TEXT NOT NULL,
                        ""dtmod""  INTEGER NOT NULL,
                        ""path""  TEXT NOT NULL,
                        ""name""  TEXT NOT NULL,
                        ""folder""  TEXT NOT NULL,
                        ""stat_file""  TEXT NOT NULL,
                        ""stat_server""  TEXT NOT NULL,
                        ""sizeMB""  REAL NOT NULL,
                        ""data""  TEXT NOT NULL
                    );",
                    "CREATE INDEX \"hash_ind\" ON \"MapsStorage\" (\"hash\");",
                    "CREATE INDEX \"path_ind\" ON \"MapsStorage\" (\"path\");",
                    "CREATE INDEX \"folder_ind\" ON \"MapsStorage\" (\"folder\");",
                    "CREATE INDEX \"stat_server_ind\" ON \"MapsStorage\" (\"stat_server\");"
                });
            }
        }
        /// <summary>
        /// Rows are found by hash only. crc is stored and written, but no lookup filters on it.
        /// </summary>
        void Create_Preview()
        {
            if (!TableExists("MapPreview"))
            {
                CreateTable(new List<string>()
                {
                    @"CREATE TABLE ""MapPreview"" (
                        ""id""    INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT UNIQUE,
                        ""hash""  TEXT NOT NULL,
                        ""crc""  NUMBER NOT NULL,                       
                        ""map""  BLOB NOT NULL,                       
                        ""data""  TEXT NULL
                    );"
                });
            }
        }
        /// <summary>
        /// An upsert keyed by path without regard to case. If a row exists with the same hash,
        /// nothing is written, so unchanged files are skipped. Otherwise the row is updated by id,
        /// or a new row is inserted. If several rows share the path, the id of the last one read is
        /// used.
        /// </summary>
        public void MapFileData_Insert(Item_File_Map item)
        {
            try
            {
                if (item != null)
                {
                    string hash = string.Empty;
                    int id = 0;
                    using (SQLiteCommand comm = new SQLiteCommand("select id,hash from MapsStorage where lower(path)=lower(@path)", conn))
                    {
                        comm.Parameters.Add(new SQLiteParameter("@path", item.filePath));
                        using (SQLiteDataReader rdr = comm.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                id = Convert.ToInt32(rdr["id"]);
                                hash = Convert.ToString(rdr["hash"]);
                            }
                        }
                    }
                    // When no row matched, hash stays empty. An item whose hash is also empty is
                    // therefore not inserted.
                    if (hash != item.hash)
                    {
                        using (SQLiteCommand comm = new SQLiteCommand(id > 0 ? "update MapsStorage set hash=@hash,dtmod=@dtmod,path=@path,data=@data,folder=@folder,stat_file=@stat_file,stat_server=@stat_server,sizeMB=@sizeMB,name=@name where id=@id"
                            : "insert into MapsStorage(hash,dtmod,path,data,folder,stat_file,stat_server,sizeMB,name) values(@hash,@dtmod,@path,@data,@folder,@stat_file,@stat_server,@sizeMB,@name)", conn))
                        {
                            comm.Parameters.Clear();
                            comm.Parameters.Add(new SQLiteParameter("@id", id));
                            comm.Parameters.Add(new SQLiteParameter("@hash", item.hash));
                            // The modification time is stored as DateTime ticks, or 0 when it is
                            // unknown.
                            comm.Parameters.Add(new SQLiteParameter("@dtmod", item.fileModDate?.Ticks ?? 0));
                            comm.Parameters.Add(new SQLiteParameter("@path", item.filePath));
                            comm.Parameters.Add(new SQLiteParameter("@name", item.fileName));
                            // Lowercased so that FolderCondition, whose parameters are also
                            // lowercased, can match it.
                            comm.Parameters.Add(new SQLiteParameter("@folder", FileDirectoryFunctions.GetDirectoryName(item.filePath).ToLower()));
                            comm.Parameters.Add(new SQLiteParameter("@stat_file", item.fileStatus.ToString()));
                            comm.Parameters.Add(new SQLiteParameter("@stat_server", item.serverStatus.ToString()));
                            comm.Parameters.Add(new SQLiteParameter("@sizeMB", item.sizeMB));
                            // The whole item is serialized. The stat columns also hold both
                            // statuses so they can be changed without rewriting this JSON.
                            comm.Parameters.Add(new SQLiteParameter("@data", JsonConvert.SerializeObject(item)));
                            comm.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex) { ExceptionFunctions.Catch(ex, "MapFileData_Insert"); }
        }
        /// <summary>
        /// Returns the items stored under the given folders or their subfolders. A null or empty
        /// folder list returns an empty list without a query. A failed query also returns an empty
        /// list, and a row that fails to parse is logged and skipped.
        /// </summary>
        public List<Item_File_Map> MapFileData_Select_FileItems(List<string> folders, string dg_colName = null, ListSortDirection dg_sortdirection = ListSortDirection.Ascending)
        {
            List<Item_File_Map> items = new List<Item_File_Map>();

            if (folders?.Count > 0)
            {
                try
                {
                    string orderBy = string.Empty;
                    if (!string.IsNullOrWhiteSpace(dg_colName))
                    {
                        // Only these data-grid column names become an ORDER BY clause, so caller
                        // text never reaches the SQL.
                        switch (dg_colName)
                        {
                            case "path": orderBy = "order by path"; break;
                            case "name": orderBy = "order by name"; break;
                            case "serverStatusValue": orderBy = "order by stat_server"; break;
                            case "fileStatusValue": orderBy = "order by stat_file"; break;
                            case "sizeMB": orderBy = "order by sizeMB"; break;
                            case "hash": orderBy = "order by hash"; break;
                        }
                        if (dg_sortdirection == ListSortDirection.Descending)
                            orderBy += " desc";
                    }
                    using (SQLiteCommand comm = new SQLiteCommand("select data,stat_file,stat_server,name from MapsStorage where " + FolderCondition(folders) + " " + orderBy, conn))
                    {
                        AddFolderParameters(comm, folders);

                        using (SQLiteDataReader rdr = comm.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                // Each row has its own try, so one unreadable row doesn't stop the
                                // rest from loading.
                                try
                                {
                                    string name = Convert.ToString(rdr["name"]);
                                    string data = Convert.ToString(rdr["data"]);
                                    if (!string.IsNullOrWhiteSpace(data))
                                    {
                                        Item_File_Map item = null;
                                        // The file extension picks the concrete type: "Map.W3M"
                                        // lowercases to ".w3m" and gives Item_File_W3M. Any other
                                        // extension gives Item_File_W3X.
                                        if (FileDirectoryFunctions.GetExtension(name).ToLower() == ".w3m")
                                        {
                                            item = JsonConvert.DeserializeObject<Item_File_W3M>(data);
                                        }
                                        else
                                        {
                                            item = JsonConvert.DeserializeObject<Item_File_W3X>(data);
                                        }
                                        // Enum.Parse here ignores case. Unknown status text
                                        // throws, and the catch below skips that row.
                                        item.fileStatus = (Item_File_Local.FileStatus)Enum.Parse(typeof(Item_File_Local.FileStatus), Convert.ToString(rdr["stat_file"]), true);
                                        item.serverStatus = (Item_File_Local.ServerExchangeStatus)Enum.Parse(typeof(Item_File_Local.ServerExchangeStatus), Convert.ToString(rdr["stat_server"]), true);
                                        items.Add(item);
                                    }
                                }
                                catch (Exception ex) { ExceptionFunctions.Catch(ex, "MapFileData_Select_FileItems"); }
                            }
                        }
                    }
                }
                catch (Exception ex) { ExceptionFunctions.Catch(ex, "MapFileData_Select_FileItems"); }
            }

            return items;
        }
        /// <summary>
        /// Three steps that must run in this order. First, every row whose path occurs more than
        /// once (ignoring case) is deleted, all copies included. Next, old duplicate flags are
        /// cleared to None. Last, every row whose hash is shared is flagged again. Example: rows A
        /// (hash "x"), B (hash "X") and C (hash "y") leave A and B marked Dublicate and C
        /// unchanged.
        /// </summary>
        public void MapFileData_UpdateStats_Dublicate()
        {
            try
            {
                using (SQLiteCommand comm = new SQLiteCommand("delete from MapsStorage where lower(path) in (select lower(path) from MapsStorage group by lower(path) having count(1)>1)", conn))
                {
                    comm.ExecuteNonQuery();
                }
                using (SQLiteCommand comm = new SQLiteCommand("update MapsStorage set stat_file='None' where stat_file='Dublicate'", conn))
                {
                    comm.ExecuteNonQuery();
                }
                using (SQLiteCommand comm = new SQLiteCommand("update MapsStorage set stat_file='Dublicate' where lower(hash) in (select lower(hash) from MapsStorage group by lower(hash) having count(1)>1)", conn))
                {
                    comm.ExecuteNonQuery();
                }
            }catch(Exception ex) { ExceptionFunctions.Catch(ex, "MapFileData_UpdateStats_Dublicate"); }
        }
        public void MapFileData_UpdateServerStats(List<string> hashes, Item_File_Local.ServerExchangeStatus stat)
        {
            try
            {
                List<string> validHashes = hashes.Where(w => !string.IsNullOrWhiteSpace(w)).ToList();
                using (SQLiteCommand comm = new SQLiteCommand("update MapsStorage set stat_server=@stat where hash in (" + string.Join(",", validHashes.Select((s, i) => "@hash" + i)) + ")", conn))
                {
                    comm.Parameters.Add(new SQLiteParameter("@stat", stat.ToString()));
                    for (int i = 0; i < validHashes.Count; i++)
                        comm.Parameters.Add(new SQLiteParameter("@hash" + i, validHashes[i]));
                    comm.ExecuteNonQuery();
                }   
            }
            catch (Exception ex) { ExceptionFunctions.Catch(ex, "MapFileData_UpdateServerStats"); }
        }
        /// <summary>
        /// Counts the rows under the given folders, once grouped by file status and once grouped by
        /// server status. Returns null for a null or empty folder list or on a failed query.
        /// </summary>
        public CountStatData MapFileData_Select_Stats(List<string> folders)
        {
            if (folders?.Count > 0)
            {
                try
                {
                    CountStatData stat = new CountStatData();
                    using (SQLiteCommand comm = new SQLiteCommand("select stat_file, count(1) cnt from MapsStorage where " + FolderCondition(folders) + " group by stat_file", conn))
                    {
                        // Each command has its own parameter collection, so the folder parameters
                        // are added again for each query.
                        AddFolderParameters(comm, folders);

                        using (SQLiteDataReader rdr = comm.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                try
                                {
                                    var val = Item_File_Local.FileStatus.None;
                                    // This TryParse overload is case-sensitive, unlike the select
                                    // above. On failure it sets val to the enum's zero value,
                                    // replacing the None assigned above.
                                    Enum.TryParse<Item_File_Local.FileStatus>(Convert.ToString(rdr["stat_file"]), out val);
                                    stat.stat_file.Add(val, Convert.ToInt32(rdr["cnt"]));
                                }
                                catch (Exception ex) { ExceptionFunctions.Catch(ex, "MapFileData_Select_Stats"); }
                            }
                        }
                    }
                    using (SQLiteCommand comm = new SQLiteCommand("select stat_server, count(1) cnt from MapsStorage where " + FolderCondition(folders) + " group by stat_server", conn))
                    {
                        AddFolderParameters(comm, folders);

                        using (SQLiteDataReader rdr = comm.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                try
                                {
                                    var val = Item_File_Local.ServerExchangeStatus.None;
                                    Enum.TryParse<Item_File_Local.ServerExchangeStatus>(Convert.ToString(rdr["stat_server"]), out val);
                                    stat.stat_server.Add(val, Convert.ToInt32(rdr["cnt"]));
                                }
                                catch (Exception ex) { ExceptionFunctions.Catch(ex, "MapFileData_Select_Stats"); }
                            }
                        }
                    }
                    return stat;
                }
                catch (Exception ex) { ExceptionFunctions.Catch(ex, "MapFileData_Select_Stats"); }
            }
            return null;
        }
        /// <summary>
        /// Picks at most 10 rows still waiting for server exchange. Sorting the status text
        /// descending puts "None" first, then "Error", then "BigSize". The stored item JSON is read
        /// into ServerDataFileCheck, and its stat is taken from the column.
        /// </summary>
        public List<ServerDataFileCheck> MapFileData_Select_ToServer()
        {
            List<ServerDataFileCheck> items = new List<ServerDataFileCheck>();
            try
            {
                using (SQLiteCommand comm = new SQLiteCommand("select data,stat_server from MapsStorage where stat_server in ('None','Error','BigSize') order by stat_server desc limit 10", conn))
                {
                    using (SQLiteDataReader rdr = comm.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            try
                            {
                                var item = JsonConvert.DeserializeObject<ServerDataFileCheck>(Convert.ToString(rdr["data"]));
                                item.stat = Convert.ToString(rdr["stat_server"]);

                                items.Add(item);
                            }
                            catch (Exception ex) { ExceptionFunctions.Catch(ex, "MapFileData_Select_ToServer"); }
                        }
                    }
                }
            }
            catch (Exception ex) { ExceptionFunctions.Catch(ex, "MapFileData_Select_ToServer"); }

            return items;
        }
        /// <summary>
        /// Removes rows whose path and hash both match, ignoring case. All files go through one
        /// transaction and one reused command.
        /// </summary>
        public void DeleteMaps(List<Item_File_Map> files)
        {
            try
            {
                if (files?.Count > 0)
                {
                    using (var trans = conn.BeginTransaction())
                    {
                        try
                        {
                            using (SQLiteCommand comm = new SQLiteCommand("delete from MapsStorage where lower(path)=lower(@path) and lower(hash)=lower(@hash)", conn, trans))
                            {
                                foreach (var f in files)
                                {
                                    // A failure on one file is logged and skipped, so the others
                                    // are still committed. Errors outside this loop roll back the
                                    // whole batch.
                                    try
                                    {
                                        comm.Parameters.Clear();
                                        comm.Parameters.Add(new SQLiteParameter("@path", f.filePath));
                                        comm.Parameters.Add(new SQLiteParameter("@hash", f.hash));
                                        comm.ExecuteNonQuery();
                                    }
                                    catch (Exception ex) { ExceptionFunctions.Catch(ex, "DeleteMaps"); }
                                }
                            }

                            trans.Commit();
                        }
                        catch (Exception ex) { ExceptionFunctions.Catch(ex, "DeleteMaps"); trans.Rollback(); }
                    }
                }
            }
            catch (SQLiteException ex) { ExceptionFunctions.Catch(ex, "DeleteMaps"); }
            catch (Exception ex) { ExceptionFunctions.Catch(ex, "DeleteMaps"); }
        }
        /// <summary>
        /// Returns only the stored paths for this hash whose files still exist on disk. Rows for
        /// missing files are ignored but not removed.
        /// </summary>
        public List<string> FindMaps(string hash)
        {
            List<string> files = new List<string>();
            try
            {
                using (SQLiteCommand comm = new SQLiteCommand("SELECT path FROM MapsStorage where lower(hash)=lower(@hash)", conn))
                {
                    comm.Parameters.Add(new SQLiteParameter("@hash", hash));

                    using (SQLiteDataReader rdr = comm.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            string path = Convert.ToString(rdr["path"]);
                            if (FileDirectoryFunctions.FileExists(path))
                            {
                                files.Add(path);
                            }
                        }

                    }
                }
            }
            catch (SQLiteException ex) { ExceptionFunctions.Catch(ex, "FindMaps"); }
            catch (Exception ex) { ExceptionFunctions.Catch(ex, "FindMaps"); }

            return files;
        }
        /// <summary>
        /// Holds one MapPreview row. GetPreview fills only map and data.
        /// </summary>
        public class DBImagePreview
        {
            public int id;
            public string hash;
            public uint crc;
            public byte[] map;
            public string data;
        }
        /// <summary>
        /// Looks up by hash without regard to case. If several rows match, the last one read wins,
        /// and null is returned when none match. A NULL data column comes back as an empty string
        /// through Convert.ToString.
        /// </summary>
        public DBImagePreview GetPreview(string hash, uint crc)
        {
            DBImagePreview image = null;
            try
            {
                using (SQLiteCommand comm = new SQLiteCommand("SELECT map,data FROM MapPreview where lower(hash)=lower(@hash)", conn))
                {
                    comm.Parameters.Add(new SQLiteParameter("@hash", hash));
                    comm.Parameters.Add(new SQLiteParameter("@crc", crc));

                    using(SQLiteDataReader rdr = comm.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            image = new DBImagePreview();
                            image.map = (byte[])rdr["map"];
                            image.data = Convert.ToString(rdr["data"]);
                        }
                    }
                }
            }
            catch (SQLiteException ex) { ExceptionFunctions.Catch(ex, "GetPreview"); }
            catch (Exception ex) { ExceptionFunctions.Catch(ex, "GetPreview"); }

            return image;
        }
        /// <summary>
        /// An upsert by hash, ignoring case. An existing row has only map and data replaced and
        /// keeps its stored hash and crc. Otherwise a new row is inserted with all four values.
        /// </summary>
        public void SetPreview(DBImagePreview map)
        {
            try
            {
                int id = 0;
                using (SQLiteCommand comm = new SQLiteCommand("SELECT id FROM MapPreview where lower(hash)=lower(@hash)", conn))
                {
                    comm.Parameters.Add(new SQLiteParameter("@hash", map.hash));
                    comm.Parameters.Add(new SQLiteParameter("@crc", map.crc));

                    using (SQLiteDataReader rdr = comm.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            id = Convert.ToInt32(rdr["id"]);
                        }
                    }
                }

                {
                    string update = "insert into MapPreview(hash,crc,map,data) values(@hash,@crc,@map,@data)";
                    if (id > 0)
                        update = "update MapPreview set map=@map,data=@data where id=@id";

                    using (SQLiteCommand comm = new SQLiteCommand(update, conn))
                    {
                        if (id > 0)
                            comm.Parameters.Add(new SQLiteParameter("@id", id));
                        comm.Parameters.Add(new SQLiteParameter("@hash", map.hash));
                        comm.Parameters.Add(new SQLiteParameter("@crc", map.crc));
                        comm.Parameters.Add(new SQLiteParameter("@map", map.map));
                        comm.Parameters.Add(new SQLiteParameter("@data", map.data));
                        comm.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex) { ExceptionFunctions.Catch(ex, "MapFileData_Insert"); }
        }
    }
}
