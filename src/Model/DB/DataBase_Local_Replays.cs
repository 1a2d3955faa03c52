/*
 * Keeps a local SQLite table of replay files, keyed in practice by file path, and answers the
 * queries the replay browser and server exchange need. On every check the old tables are dropped
 * and ReplayStorage is created if it is absent. ReplayStorage_Insert parses a replay into a
 * ReplayItem and stores its preview, search and JSON data, skipping files whose path, hash and
 * parser version are unchanged. Later calls read that JSON back into Item_File_NWG or
 * Item_File_W3G objects, count rows by file and server status, mark repeated hashes, and feed
 * batches of pending rows to the server and record their outcome. Each method logs its exceptions
 * through Catch and returns an empty or null result instead of throwing.
 */
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;
using SyriZa.Model.Helpers.Search;
using SyriZa.Modules.Module_Provider.Providers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SQLite;
using System.Linq;

namespace SyriZa.Model.DB
{
    class DataBase_Local_Replays : DataBaseLite
    {
        public DataBase_Local_Replays() : base(null) { }

        /// <summary>
        /// Name of the database file this class works on; the rest of the connection handling comes
        /// from DataBaseLite.
        /// </summary>
        protected override string dbName { get { return "ZalvaZo_R.dat"; } }

        protected override void CheckDB_Proceed(SetReportProgress report)
        {
            Create_LocalReplayStorage();
        }

        /// <summary>
        /// Runs on each schema check. The drops come before the create block so a table removed
        /// here is rebuilt in the same call, and all existing rows are lost with it.
        /// </summary>
        private void Create_LocalReplayStorage()
        {
            if (TableExists("ReplayStorage_Player"))
            {
                using (SQLiteCommand cmd = new SQLiteCommand("drop TABLE ReplayStorage_Player;", conn))
                { cmd.ExecuteNonQuery(); }
            }

            if (TableExists("ReplayErrorStorage"))
            {
                using (SQLiteCommand cmd = new SQLiteCommand("drop TABLE ReplayErrorStorage;", conn))
                { cmd.ExecuteNonQuery(); }
            }

            // A ReplayStorage that still has an isObs column is dropped here, and the create block
            // below then rebuilds it with the current columns.
            if (TableExists("ReplayStorage") && FieldExists("ReplayStorage", "isObs"))
            {
                using (SQLiteCommand cmd = new SQLiteCommand("drop TABLE ReplayStorage;", conn))
                { cmd.ExecuteNonQuery(); }
            }


            //Create Table & Indexes
            if (!TableExists("ReplayStorage"))
            {
                // Indexes on folder, hash and path back the lookups in Search, Select_FileItems,
                // UpdateServerStats and Insert; preview_data, search_data and data hold JSON text
                // written by ReplayStorage_Insert.
                CreateTable(new List<string>{@"CREATE TABLE ""ReplayStorage"" (
                        ""id""	INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT UNIQUE,
                        ""parser_version""	INTEGER NOT NULL,
                        ""hash""	TEXT NOT NULL,
                        ""path""	TEXT NOT NULL,
                        ""folder""	TEXT NOT NULL,
                        ""name""	TEXT NOT NULL,
                        ""preview_data""	TEXT NOT NULL,
                        ""search_data""	TEXT NOT NULL,

                        ""stat_file""	TEXT NOT NULL,
                        ""stat_server""	TEXT NOT NULL,
                        ""sizeMB""	REAL NOT NULL,
                        ""data""	TEXT NOT NULL
                    );",
                            @"CREATE INDEX ""folder2_ind"" ON ""ReplayStorage"" (""folder"");",
                            @"CREATE INDEX ""hash_ind"" ON ""ReplayStorage"" (""hash"");",
                            @"CREATE INDEX ""path_ind"" ON ""ReplayStorage"" (""path"");"                            
                    });
            }
        }

        /// <summary>
        /// Row snapshot used by ReplayStorage_Insert to decide between skip, insert and update.
        /// </summary>
        private class TempReplayData 
        {
            public string path;
            public string hash;
            public int id;
            public int parser_version;
        }

        /// <summary>
        /// Adds or refreshes one replay row; a null file is ignored.
        /// </summary>
        public void ReplayStorage_Insert(Item_File_Replay file)
        {
            if (file == null) return;

            // Stored with each row; a stored row whose parser_version differs from this value is
            // reparsed and updated instead of skipped.
            int parser_version = 1;

            try
            {
                TempReplayData info = null;
                // Path match ignores case on both sides, so "C:\R\a.w3g" and "c:\r\A.W3G" find the
                // same row; if several rows match, the loop keeps the last one read.
                using (SQLiteCommand cmd = new SQLiteCommand("select id,hash,path,parser_version from ReplayStorage where lower(path)=lower(@path)", conn))
                {
                    cmd.Parameters.Add(new SQLiteParameter("@path", file.filePath));

                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            info = new TempReplayData
                            {
                                id = Convert.ToInt32(r["id"]),
                                hash = r["hash"].ToString(),
                                path = r["path"].ToString(),
                                parser_version = Convert.ToInt32(r["parser_version"]),
                            };
                        }
                    }
                }

                // Skips all work only when path, hash and parser version all match, e.g. same path
                // and hash but stored version 0 against 1 falls through to a reparse and update.
                if (info != null && info.path.ToLower() == file.filePath.ToLower() && info.hash == file.hash && info.parser_version == parser_version)
                    return;

                // A path with no file on disk is neither inserted nor updated, and any existing
                // row is left as it was.
                if (FileDirectoryFunctions.FileExists(file.filePath))
                {
                    ReplayItem item = null;

                    // A parse failure still yields a row: the ReplayItem built with the error
                    // message is stored, and its error makes stat_file NotReplayFile.
                    try
                    {
                        item = new ReplayItem(file);
                    }
                    catch (Exception ex)
                    {
                        item = new ReplayItem(file, ex.Message);
                        ex.Catch("ReplayStorage_Insert");
                    }

                    if (item != null)
                    {
                        if (info == null)
                        {
                            // stat_server is written as the literal 'None', which is one of the
                            // states Select_ToServer picks up for sending.
                            using (SQLiteCommand cmd = new SQLiteCommand(@"insert into ReplayStorage(parser_version,hash,path,folder,name,preview_data,search_data,stat_file,stat_server,sizeMB,data) 
values(@parser_version,@hash,@path,@folder,@name,@preview_data,@search_data,@stat_file,'None',@sizeMB,@data)", conn))
                            {
                                cmd.Parameters.Add(new SQLiteParameter("@parser_version", parser_version));
                                cmd.Parameters.Add(new SQLiteParameter("@hash", item.hash));
                                cmd.Parameters.Add(new SQLiteParameter("@path", item.path));
                                cmd.Parameters.Add(new SQLiteParameter("@folder", item.folder));
                                cmd.Parameters.Add(new SQLiteParameter("@name", item.name));

                                cmd.Parameters.Add(new SQLiteParameter("@preview_data", JsonConvert.SerializeObject(item.preview_data)));
                                cmd.Parameters.Add(new SQLiteParameter("@search_data", JsonConvert.SerializeObject(item.search_data)));
                                cmd.Parameters.Add(new SQLiteParameter("@sizeMB", item.sizeMB));
                                // data holds the whole Item_File_Replay as JSON, which
                                // Select_FileItems deserializes back into a file object.
                                cmd.Parameters.Add(new SQLiteParameter("@data", JsonConvert.SerializeObject(file)));

                                // Any non-blank item.error marks the row NotReplayFile; otherwise
                                // it is None until UpdateStats_Dublicate may mark it Dublicate.
                                cmd.Parameters.Add(new SQLiteParameter("@stat_file", string.IsNullOrWhiteSpace(item.error) ? Item_File_Local.FileStatus.None.ToString() : Item_File_Local.FileStatus.NotReplayFile.ToString()));

                                cmd.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            // Update keeps the row's id, path and folder, and resets stat_server
                            // to 'None' so the changed file is offered to the server again.
                            using (SQLiteCommand cmd = new SQLiteCommand(@"update ReplayStorage set 
parser_version=@parser_version, 
hash=@hash, 
name=@name, 
preview_data=@preview_data, 
search_data=@search_data, 
stat_file=@stat_file, 
stat_server='None', 
sizeMB=@sizeMB, 
data=@data
where id=@id", conn))
                            {
                                cmd.Parameters.Add(new SQLiteParameter("@parser_version", parser_version));
                                cmd.Parameters.Add(new SQLiteParameter("@hash", item.hash));
                                // On update the name comes from the file path, while an insert
                                // takes item.name.
                                cmd.Parameters.Add(new SQLiteParameter("@name", FileDirectoryFunctions.GetFileName(file.filePath)));
                                cmd.Parameters.Add(new SQLiteParameter("@preview_data", JsonConvert.SerializeObject(item.preview_data)));
                                cmd.Parameters.Add(new SQLiteParameter("@search_data", JsonConvert.SerializeObject(item.search_data)));
                                cmd.Parameters.Add(new SQLiteParameter("@sizeMB", item.sizeMB));
                                cmd.Parameters.Add(new SQLiteParameter("@data", JsonConvert.SerializeObject(file)));
                                cmd.Parameters.Add(new SQLiteParameter("@id", info.id));
                                
                                cmd.Parameters.Add(new SQLiteParameter("@stat_file", string.IsNullOrWhiteSpace(item.error) ? Item_File_Local.FileStatus.None.ToString() : Item_File_Local.FileStatus.NotReplayFile.ToString()));

                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Catch("ReplayStorage_Insert");
            }
        }

        /// <summary>
        /// Removes rows for the given files in one transaction. The list is copied before the try,
        /// so a null items throws ArgumentNullException to the caller rather than being logged.
        /// </summary>
        public void ReplayStorage_Delete(List<Item_File_Replay> items)
        {
            var tempItems = new List<Item_File_Replay>(items);

            try
            {
                if (tempItems?.Count > 0)
                {
                    using (SQLiteTransaction tran = conn.BeginTransaction())
                    {
                        try
                        {
                            // Matches path exactly, with case, unlike the case-insensitive lookup
                            // in ReplayStorage_Insert.
                            using (SQLiteCommand cmd = new SQLiteCommand(@"delete from ReplayStorage where path=@path", conn, tran))
                            {
                                foreach (var rep in tempItems)
                                {
                                    // A failure on one file is logged and the loop goes on, so the
                                    // other deletes still commit.
                                    try
                                    {
                                        cmd.Parameters.Clear();
                                        cmd.Parameters.Add(new SQLiteParameter("@hash", rep.hash));
                                        cmd.Parameters.Add(new SQLiteParameter("@path", rep.filePath));

                                        cmd.ExecuteNonQuery();
                                    }
                                    catch (Exception ex)
                                    {
                                        ex.Catch("ReplayStorage_Delete");
                                    }
                                }
                            }

                            tran.Commit();
                        }
                        catch (Exception ex)
                        {
                            ex.Catch("ReplayStorage_Delete");
                            // Reached only if creating the command or committing fails; then none
                            // of the deletes are kept.
                            tran.Rollback();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Catch("ReplayStorage_Delete");
            }
        }

        /// <summary>
        /// Recomputes the Dublicate file status across the whole table in three ordered steps.
        /// </summary>
        public void UpdateStats_Dublicate()
        {
            try
            {
                // Removes every row of a path that occurs more than once, all copies included, so
                // each remaining path is unique before hashes are compared.
                using (SQLiteCommand cmd = new SQLiteCommand(@"delete from ReplayStorage where path in (select path from ReplayStorage group by path having count(1)>1)", conn))
                {
                    cmd.ExecuteNonQuery();
                }

                // Clears earlier marks first, so a file whose twin has since gone loses its
                // Dublicate status.
                using (SQLiteCommand cmd = new SQLiteCommand(@"update ReplayStorage set stat_file='None' where stat_file='Dublicate'", conn))
                {
                    cmd.ExecuteNonQuery();
                }

                // Hash compare ignores case: rows with hashes "AB", "ab" and "cd" give two
                // Dublicate rows and one left at its status.
                using (SQLiteCommand cmd = new SQLiteCommand(@"update ReplayStorage set stat_file='Dublicate' where lower(hash) in (select lower(hash) from ReplayStorage group by lower(hash) having count(1)>1)", conn))
                {
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ex.Catch("UpdateStats_Dublicate");
            }
        }

        /// <summary>
        /// Returns the stored Search_Data of one folder, or of the folder and everything under it
        /// when like is true; a blank folder returns an empty list.
        /// </summary>
        public List<Search_Data> ReplayStorage_Search(string folder, bool like)
        {
            var dataArr = new List<Search_Data>();
            if (!string.IsNullOrWhiteSpace(folder))
            {
                try
                {
                    using (SQLiteCommand cmd = new SQLiteCommand($"select search_data from ReplayStorage where lower(folder) {(like ? "like @folder" : "=@folder")}", conn))
                    {
                        // In like mode "C:\Replays" becomes the pattern "c:\replays%", a prefix
                        // match that also takes subfolders such as "c:\replays\old".
                        cmd.Parameters.Add(new SQLiteParameter("@folder", like ? folder.ToLower() + "%" : folder.ToLower()));

                        using (var r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                // A row whose JSON fails to parse throws to the outer catch, so
                                // the rows read so far are returned and the rest are dropped.
                                dataArr.Add(JsonConvert.DeserializeObject<Search_Data>(Convert.ToString(r["search_data"])));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ex.Catch("ReplayStorage_Search");
                }
            }
            return dataArr;
        }

        /// <summary>
        /// Loads the file objects for the given folders, optionally sorted by a grid column name;
        /// an empty or null folder list returns an empty list.
        /// </summary>
        public List<Item_File_Replay> Select_FileItems(List<string> folders, string dg_colName = null, ListSortDirection dg_sortdirection = ListSortDirection.Ascending)
        {
            var items = new List<Item_File_Replay>();
            if (folders?.Count > 0)
            {
                try
                {
                    string sort = string.Empty;
                    if (!string.IsNullOrWhiteSpace(dg_colName))
                    {
                        // Only these grid column names map to SQL sort columns; filterSource sorts
                        // by the raw preview JSON text.
                        switch (dg_colName)
                        {
                            case "hash":
                                sort = "order by hash";
                                break;
                            case "name":
                                sort = "order by name";
                                break;
                            case "size":
                                sort = "order by sizeMB";
                                break;
                            case "path":
                                sort = "order by path";
                                break;
                            case "fileStatusValue":
                                sort = "order by stat_file";
                                break;
                            case "serverStatusValue":
                                sort = "order by stat_server";
                                break;
                            case "filterSource":
                                sort = "order by preview_data";
                                break;
                        }

                        if (dg_sortdirection == ListSortDirection.Descending)
                            sort = sort + " desc";
                    }

                    // The folder filter text comes from FolderCondition, and AddFolderParameters
                    // is then called on the same folders list for this command.
                    using (SQLiteCommand cmd = new SQLiteCommand($"select data,stat_file,stat_server,name,preview_data from ReplayStorage where {FolderCondition(folders)} {sort}", conn))
                    {
                        AddFolderParameters(cmd, folders);

                        using (var r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                try
                                {
                                    string name = Convert.ToString(r["name"]);
                                    string data = Convert.ToString(r["data"]);
                                    string previewData = Convert.ToString(r["preview_data"]);

                                    if (!string.IsNullOrWhiteSpace(data))
                                    {
                                        Item_File_Replay file = null;
                                        // The concrete type is chosen by the stored name's
                                        // extension: ".nwg" gives Item_File_NWG, every other
                                        // extension Item_File_W3G.
                                        if (FileDirectoryFunctions.GetExtension(name).ToLower() == ".nwg")
                                            file = JsonConvert.DeserializeObject<Item_File_NWG>(data);
                                        else
                                            file = JsonConvert.DeserializeObject<Item_File_W3G>(data);

                                        if (!string.IsNullOrWhiteSpace(previewData))
                                            file.extendedInfo = JsonConvert.DeserializeObject<ReplayItem.Preview_Data>(previewData);

                                        // Status text is parsed ignoring case; text that names no
                                        // enum value throws, and that row is logged and skipped
                                        // while the others are still returned.
                                        file.fileStatus = (Item_File_Local.FileStatus)Enum.Parse(typeof(Item_File_Local.FileStatus), Convert.ToString(r["stat_file"]), true);
                                        file.serverStatus = (Item_File_Local.ServerExchangeStatus)Enum.Parse(typeof(Item_File_Local.ServerExchangeStatus), Convert.ToString(r["stat_server"]), true);
                                        items.Add(file);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    ex.Catch("Select_FileItems");
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ex.Catch("Select_FileItems");
                }
            }
            return items;
        }

        public void UpdateServerStats(List<string> hashes, Item_File_Local.ServerExchangeStatus stat)
        {
            try
            {
                var hashList = hashes.Where(w => !string.IsNullOrWhiteSpace(w)).ToList();

                // The status goes into the SQL as its enum name, and the hash compare is exact,
                // with case, unlike the lower() compare in UpdateStats_Dublicate.
                using (SQLiteCommand cmd = new SQLiteCommand($@"update ReplayStorage set stat_server='{stat.ToString()}' where hash in ({string.Join(",", hashList.Select((s, i) => "@hash" + i))})", conn))
                {
                    for (int i = 0; i < hashList.Count; i++)
                        cmd.Parameters.Add(new SQLiteParameter("@hash" + i, hashList[i]));

                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                ex.Catch("UpdateServerStats");
            }
        }

        /// <summary>
        /// Counts rows per file status and per server status for the given folders; returns null
        /// for an empty folder list or when the outer block fails.
        /// </summary>
        public CountStatData Select_Stats(List<string> folders)
        {
            if (folders?.Count > 0)
            {
                try
                {
                    var statItem = new CountStatData();

                    using (SQLiteCommand cmd = new SQLiteCommand($"select stat_file, count(1) cnt from ReplayStorage where {FolderCondition(folders)} group by stat_file", conn))
                    {
                        AddFolderParameters(cmd, folders);

                        using (var r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                try
                                {
                                    Item_File_Local.FileStatus key = Item_File_Local.FileStatus.None;
                                    // If the text does not parse, TryParse leaves key at the
                                    // enum's default value, so the row is counted under that
                                    // value.
                                    Enum.TryParse<Item_File_Local.FileStatus>(Convert.ToString(r["stat_file"]), out key);
                                    // Each stat_file value comes once from GROUP BY, but if two
                                    // texts parse to the same key, Add throws and that count is
                                    // logged and left out.
                                    statItem.stat_file.Add(key, Convert.ToInt32(r["cnt"]));
                                }
                                catch (Exception ex)
                                {
                                    ex.Catch("Select_Stats");
                                }
                            }
                        }
                    }

                    using (SQLiteCommand cmd = new SQLiteCommand($"select stat_server, count(1) cnt from ReplayStorage where {FolderCondition(folders)} group by stat_server", conn))
                    {
                        AddFolderParameters(cmd, folders);

                        using (var r = cmd.ExecuteReader())
                        {
                            while (r.Read())
                            {
                                try
                                {
                                    Item_File_Local.ServerExchangeStatus key = Item_File_Local.ServerExchangeStatus.None;
                                    Enum.TryParse<Item_File_Local.ServerExchangeStatus>(Convert.ToString(r["stat_server"]), out key);
                                    // Same rule as the file counts above, applied to the server
                                    // status column.
                                    statItem.stat_server.Add(key, Convert.ToInt32(r["cnt"]));
                                }
                                catch (Exception ex)
                                {
                                    ex.Catch("Select_Stats");
                                }
                            }
                        }
                    }

                    return statItem;
                }
                catch (Exception ex)
                {
                    ex.Catch("Select_Stats");
                }
            }
            return null;
        }


        /// <summary>
        /// Gives up to 100 rows still to be exchanged with the server, those whose stat_server is
        /// None, Error or BigSize.
        /// </summary>
        public List<ServerDataFileCheck> Select_ToServer()
        {
            var items = new List<ServerDataFileCheck>();

            try
            {
                // The descending text sort puts "None" before "Error" before "BigSize", since N
                // sorts after E and E after B, so rows never tried come first.
                using (SQLiteCommand cmd = new SQLiteCommand($"select hash,path,sizeMB,stat_server from ReplayStorage where stat_server in ('None','Error','BigSize') order by stat_server desc limit 100", conn))
                {
                    using (var r = cmd.ExecuteReader())
                    {
                        while (r.Read())
                        {
                            try
                            {
                                items.Add(new ServerDataFileCheck
                                {
                                    hash = Convert.ToString(r["hash"]),
                                    path = Convert.ToString(r["path"]),
                                    size = Convert.ToInt32(r["sizeMB"]),
                                    stat = Convert.ToString(r["stat_server"])
                                });
                            }
                            catch (Exception ex)
                            {
                                // A row that fails to convert is logged and left out, and the rest
                                // of the batch is still returned.
                                ex.Catch("Select_ToServer");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Catch("Select_ToServer");
            }

            return items;
        }
    }

    /// <summary>
    /// Result of Select_Stats: the number of rows for each file status and each server status.
    /// </summary>
    public class CountStatData
    {
        /// <summary>
        /// Both dictionaries are created here so Select_Stats can Add to them directly without null
        /// checks.
        /// </summary>
        public CountStatData()
        {
            stat_file = new Dictionary<SyriZa.Model.FileOrFolder.Item_File_Local.FileStatus, int>();
            stat_server = new Dictionary<SyriZa.Model.FileOrFolder.Item_File_Local.ServerExchangeStatus, int>();
        }

        public Dictionary<SyriZa.Model.FileOrFolder.Item_File_Local.FileStatus, int> stat_file;
        public Dictionary<SyriZa.Model.FileOrFolder.Item_File_Local.ServerExchangeStatus, int> stat_server;
    }
}
