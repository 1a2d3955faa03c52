/*
 * Builds a display summary of a parsed replay: the constructor copies header and general info into
 * formatted strings and lengths, and looks up matching game versions in global settings. The
 * per-timeline action history is built separately by LoadTimingData, so actionHistory stays null
 * until that call. FindMaps looks for the map using the stored checksum and hash. The static
 * Convert writes a converted copy of a replay file to disk and renames any file it would
 * overwrite.
 */
using System.Collections.Generic;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabStatistic;
using SyriZa.Model.Helpers;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using EvmeRa.Actions;
using EvmeRa.Model.Data;
using System;
using EvmeRa.ReplayDatas;
using System.Linq;
using EvmeRa.Data.Model;
using System.Windows;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs
{
    public class Replay
    {
        public string GameVersion { get; private set; }
        public string ReplayVersion { get; private set; }

        public string GameName { get; private set; }
        /// <summary>
        /// The longer of the header length and the last timeslot's timeline, in milliseconds;
        /// GameLength below uses the header value alone.
        /// </summary>
        public Int32 GameLengthMS { get; private set; }

        /// <summary>
        /// The absolute gap between the header length and the last timeline, e.g. 600000 ms against
        /// 590000 ms gives 10 seconds.
        /// </summary>
        public TimeSpan SummPauseLength { get; private set; }
        public TimeSpan GameLength { get; private set; }

        public string MapName { get; private set; }
        public string Creator { get; private set; }
        public string GameType { get; private set; }
        public string PublicGame { get; private set; }
        public string PlayerCount { get; private set; }
        public string FileSize { get; private set; }

        public List<MapItem> maps { get; private set; }
        public List<ReplayVersion> versions { get; private set; }


        /// <summary>
        /// The map checksum and SHA from the general info, kept for the remote map lookup in
        /// _mapSearchRemote.
        /// </summary>
        private UInt32 checksum;
        private string alter_checksum;

        public Replay(EvmeRa.Model.Data.Replay replay)
        {
            maps = new List<MapItem>();
            setVars(replay);

        }

        public void LoadTimingData(EvmeRa.Model.Data.Replay replay)
        {
            SetActionHistory(replay, false);
        }

        /// <summary>
        /// Keyed by timeline; each entry holds one user per non-PC player and is filled from
        /// timeslots and RD_0x17 records.
        /// </summary>
        public Dictionary<int, ActionsHistory> actionHistory { get; private set; }
        /// <summary>
        /// Builds a fresh dictionary on every call. An entry is created the first time a timeline
        /// appears. Actions are added only for player IDs present in that entry, so actions by
        /// players filtered out here are dropped.
        /// </summary>
        private void SetActionHistory(EvmeRa.Model.Data.Replay replay, bool IsDebug)
        {
            actionHistory = new Dictionary<int, ActionsHistory>();
            // Players flagged IsPC are excluded; ToDictionary below throws if two remaining
            // players share an ID.
            var playersNoObs = replay.GetPlayers(true).Where(w => !w.IsPC).ToList();
            
            foreach (var item in replay.timeslots)
            {
                if (!actionHistory.ContainsKey(item.timeline))
                {
                    actionHistory.Add(item.timeline, new ActionsHistory(item.timeline, playersNoObs.ToDictionary(k => k.ID, k => new ActionsHistory.User(k.ID, k.slotNumber, k.Name))));
                }
                if (actionHistory[item.timeline].users.ContainsKey(item.playerId))
                {
                    actionHistory[item.timeline].users[item.playerId].actions.AddRange(item.actions
                            .Select(s =>
                            {
                                // Each action renders its own view from the player list and replay
                                // objects; actions that yield no view become null and are removed
                                // by the Where below.
                                var text = s.GenerateActionView(new ActionBlockParams()
                                {
                                    players = playersNoObs.Select(ss => new EvmeRa.Actions.player(ss.ID, ss.slotNumber, ss.Name, ss.gameResult)).ToList(),
                                    objects = replay.replayObjects,
                                    IsDebug = IsDebug,
                                });
                                if(text != null)
                                {
                                    // An action is marked when replay objects exist and their
                                    // redCircles contain this action ID; without replay objects it
                                    // is false.
                                    return new ActionsHistory.Action(text.actionKind, text, replay.replayObjects != null ? replay.replayObjects.redCircles.Contains(s.actionID) : false);
                                }

                                return null;
                            })
                            .Where(w => w != null));
                }
            }

            //получаем закомментированные в событиях действия
            foreach (var item in replay.l_ReplayData)
            {
                // RD_0x17 records carry their own global_time and playerID, so they go into the
                // same timeline buckets, and a bucket is created if no timeslot used that time.
                if (item is RD_0x17)
                {
                    if (!actionHistory.ContainsKey(item.global_time))
                    {
                        actionHistory.Add(item.global_time, new ActionsHistory(item.global_time, playersNoObs.ToDictionary(k => k.ID, k => new ActionsHistory.User(k.ID, k.slotNumber, k.Name))));
                    }
                    RD_0x17 cast = (RD_0x17)item;
                    var chat_action = item.GenerateActionView(new ActionBlockParams()
                    {
                        players = playersNoObs.Select(ss => new EvmeRa.Actions.player(ss.ID, ss.slotNumber, ss.Name, ss.gameResult)).ToList(),
                        objects = replay.replayObjects,
                        IsDebug = IsDebug,
                    });
                    if (actionHistory.ContainsKey(item.global_time))
                    {
                        if (actionHistory[item.global_time].users.ContainsKey(cast.playerID))
                        {
                            // Actions added here are never marked with a red circle.
                            actionHistory[item.global_time].users[cast.playerID].actions.Add(new ActionsHistory.Action(chat_action.actionKind, chat_action, false));
                        }
                    }

                }
            }

        }

        private void setVars(EvmeRa.Model.Data.Replay replay)
        {
            var mapName = FileDirectoryFunctions.GetFileNameWithoutExtension(replay.filePath);

            // Keeps only non-test versions that match the header's version and build numbers.
            versions = GlobalSettings.Instance.FindVersions(replay.header.verNumber, replay.header.buildNum)
                .Where(f => f.test == false).ToList();



            // Example: a header with IsTFT, verNumber 10 and buildNum 1234 yields the TFT variant
            // with v.1.10 build 1234.
            ReplayVersion = string.Format("WarCraft III {0}: v.1.{1} build {2}", replay.header.IsTFT ? "TFT" : "RoC", replay.header.verNumber, replay.header.buildNum);
            //gameVersion
            if (versions != null)
            {
                GameVersion = FormGameVersion(replay.header.IsTFT, versions);
            }

            GameName = replay.generalInfo.gameName;
            // The timeline of the last timeslot, or 0 when timeslots is null or empty.
            int timeline = replay.timeslots?.Count > 0 ? (int)replay.timeslots?.Last()?.timeline : 0;
            int calcGameLength = Math.Max((int)replay.header.gameLength, timeline);
            GameLength = TimeSpan.FromMilliseconds((int)replay.header.gameLength);
            GameLengthMS = calcGameLength;

            checksum = replay.generalInfo.gameSettings.mapChecksum;
            alter_checksum = replay.generalInfo.mapSHA;
            // The checksum appears in brackets after the map name.
            MapName = string.Format("{0} [{1}]", replay.generalInfo.Map, checksum);
            Creator = replay.generalInfo.CreatorName;

            GameType = replay.gameType.ToString();
            SummPauseLength = TimeSpan.FromMilliseconds(Math.Abs(((int)replay.header.gameLength) - timeline));
            // A type that starts with v gets its second character prefixed, so a value v3 becomes
            // 3v3.
            if (GameType.StartsWith("v")) GameType = GameType[1].ToString() + GameType;

            // Yes when the second byte of the general info game type is zero, otherwise No.
            PublicGame = replay.generalInfo.gameType[1] == 0 ? Resources.Yes : Resources.No;
            PlayerCount = replay.generalInfo.playerCount.ToString();

            FileSize = replay.filesize.ToString() + " Bytes";
        }

        /// <summary>
        /// Returns the TFT or RoC title line followed by one line per version. With no versions,
        /// the second line is the localized disabled-feature message. A beta version gets " Beta"
        /// appended, e.g. display 1.2 becomes 1.2 Beta.
        /// </summary>
        public static string FormGameVersion(bool isTFT, List<ReplayVersion> versions)
        {
            if(versions == null || versions.Count() == 0) //если нет версий, ибо кончились
            {
                return "WarCraft III " + (isTFT ? "TFT" : "RoC") + ":" + Environment.NewLine + Resources.Loading_Error_Disabled_Feature;
            }
            return "WarCraft III " + (isTFT ? "TFT" : "RoC") + ":" + Environment.NewLine +
                    string.Join(Environment.NewLine, versions.Select(s => s.version_display + (s.beta ? " Beta" : "")));
        }

        

        /// <summary>
        /// Shows a message and writes nothing if the source is missing. Errors from the conversion
        /// call itself propagate without logging, while errors during writing are logged and
        /// rethrown.
        /// </summary>
        public static void Convert(string srcFilePath, string dstFilePath, string mapPath)
        {
            if (!FileDirectoryFunctions.FileExists(srcFilePath))
            {
                MessageBox.Show("You should download file " + srcFilePath + " first");
                return;
            }
            byte[] convertedBytes = EvmeRa.Model.Data.Replay.Convert(srcFilePath, mapPath);
            try
            {
                string dirName = FileDirectoryFunctions.GetDirectoryName(dstFilePath);
                if (!FileDirectoryFunctions.DirectoryExists(dirName))
                    FileDirectoryFunctions.CreateDirectory(dirName);
                // An existing destination is renamed with _OLD_ and a time-of-day stamp down to
                // ten-thousandths of a second, so the previous file is kept.
                if (FileDirectoryFunctions.FileExists(dstFilePath))
                    FileDirectoryFunctions.FileMove( dstFilePath, FileDirectoryFunctions.PathCombine(dirName, FileDirectoryFunctions.GetFileNameWithoutExtension(dstFilePath) + "_OLD_" + DateTime.Now.ToString("HHmmssffff") + ".w3g"));
                FileDirectoryFunctions.WriteAllBytes(dstFilePath, convertedBytes);

            }
            catch (Exception ex)
            {
                ExceptionFunctions.Catch(ex, "Replay.Convert");
                throw;
            }
        }

        /// <summary>
        /// The remote lookup runs only when the local search returns nothing; a null from either
        /// source counts as an empty list.
        /// </summary>
        public List<MapItem> FindMaps()
        {
            //Map
            var searchMap = new List<MapItem>();

            searchMap.AddRange(_mapSearchLocal() ?? new List<MapItem>());
            if (searchMap == null || searchMap.Count == 0)
                searchMap.AddRange(_mapSearchRemote() ?? new List<MapItem>());

            return searchMap;
        }

        private List<MapItem> _mapSearchLocal()
        {
            return new List<MapItem>();
        }

        /// <summary>
        /// Returns an empty list when no remote storage is configured. When the local map database
        /// exists, each found map gets its local paths filled in by hash. The result is null if the
        /// remote FindMaps returns null.
        /// </summary>
        private List<MapItem> _mapSearchRemote()
        {
            if (GlobalSettings.Instance.db_Remote_MapStorage == null) return new List<MapItem>();

            var temp = GlobalSettings.Instance.db_Remote_MapStorage.FindMaps(checksum, alter_checksum);
            if (GlobalSettings.Instance.db_local_maps != null)
            {
                //пытаемся найти пути на карту локально
                temp?.ForEach(f => f.paths = GlobalSettings.Instance.db_local_maps.FindMaps(f.hash));
            }

            return temp;
        }
    }
}
