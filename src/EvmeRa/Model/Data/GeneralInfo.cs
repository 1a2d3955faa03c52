/*
 * Parses the decompressed data that comes before the action records. This data holds a host player
 * record, the game name, and an encoded block with the game settings, map path, creator and map
 * hash. After that come counts, further player records, sub-records and the game start record.
 * Serialize writes the same fields back in that order and re-encodes the inner block, so read
 * values round-trip unless UpdateMapData changed them. UpdateMapData has to run before Serialize
 * for its changes to be written: it rewrites the map path and, in beta mode, the stored hash and
 * the sub-record list.
 */
using EvmeRa.Functions;
using EvmeRa.Helper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvmeRa.Data;
using System.Security.Cryptography;

namespace EvmeRa.Model.Data
{
    public class GeneralInfo
    {
        public string gameName
        {
            get
            {
                return sd_gameName?.text;
            }
        }

        public GameSettings gameSettings { get; private set; }

        public string Map
        {
            get
            {
                return sd_Map?.text;
            }
        }

        public string CreatorName
        {
            get
            {
                return sd_CreatorName?.text;
            }
        }

        public uint playerCount { get; private set; }

        public byte[] gameType { get; private set; }

        internal List<PlayerRecord> players { get; private set; }

        internal List<PlayerRecordSub> playersSub { get; private set; }
        public GameStartRecord gameStartRecord { get; private set; }


        /// <summary>
        /// Upper-case hex of the 20 hash bytes with the separators removed, set only in the
        /// constructor.
        /// </summary>
        public string mapSHA { get; private set; }
        private uint t1;
        private PlayerRecord playerData;
        private StringData sd_gameName;
        private StringData sd_reforged_text;

        private byte t2;
        
        private StringData sd_settings_map_creator;
        private uint languageID;
        private byte t3;
        private byte[] bmapSHA;

        private StringData sd_Map;

        private StringData sd_CreatorName;

        private string reforged_text
        {
            get
            {
                return sd_reforged_text?.text;
            }
        }

        internal GeneralInfo(BinaryReader reader, uint ver)
        {
            t1 = reader.ReadUInt32();
          
            // The host record is read without the four trailing bytes that the later player
            // records carry.
            playerData = new PlayerRecord(reader, false);
            sd_gameName = ByteFunctions.GetString(reader);
            
            // A non-zero next character means an extra string follows the game name. Otherwise a
            // single byte takes that place, and Serialize writes back whichever of the two was
            // read.
            if (reader.PeekChar() != 0)
            {
                sd_reforged_text = ByteFunctions.GetString(reader);
            }
            else
            {
                t2 = reader.ReadByte();
            }

            sd_settings_map_creator = ByteFunctions.GetString(reader);
            // The settings string is decoded into its own buffer and parsed with a second reader,
            // while the outer reader goes on after the encoded string.
            using (MemoryStream m = new MemoryStream(ByteFunctions.GetDecodedString(sd_settings_map_creator.content)))
            {
                using (BinaryReader reader1 = new BinaryReader(m))
                {
                    gameSettings = new GameSettings(reader1);
                    sd_Map = ByteFunctions.GetString(reader1);
                    sd_CreatorName = ByteFunctions.GetString(reader1);

                    t3 = reader1.ReadByte();

                    bmapSHA = reader1.ReadBytes(20);
                    mapSHA = BitConverter.ToString(bmapSHA).Replace("-", string.Empty);
                }
            }

            playerCount = reader.ReadUInt32();

            gameType = reader.ReadBytes(4);

            languageID = reader.ReadUInt32();

            // The host record is the first element, so players[0] is the same object as
            // playerData.
            players = new List<PlayerRecord>() { playerData };
            // Further player records follow as long as each one starts with 0x16, and they are
            // read with their four trailing bytes.
            while (reader.PeekChar() == 0x16)
            {
                players.Add(new PlayerRecord(reader, true));
            }
            
            playersSub = new List<PlayerRecordSub>();

            // Sub-records are read the same way while the next marker is 0x39, and the replay
            // version is passed to each one.
            while (reader.PeekChar() == 0x39)
            {
                playersSub.Add(new PlayerRecordSub(reader, ver));
            }
            gameStartRecord = new GameStartRecord(reader);
        }

        internal byte[] Serialize()
        {
            using (MemoryStream m = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(m))
                {
                    writer.Write(t1);
                    writer.Write(playerData.Serialize());
                    writer.Write(sd_gameName?.content);
                    if (sd_reforged_text == null)
                    {
                        writer.Write(t2);
                    }
                    else
                    {
                        writer.Write(sd_reforged_text?.content);
                    }

                    // The inner block is built in a separate stream and encoded as a whole,
                    // mirroring the decoding step in the constructor.
                    using (MemoryStream m2 = new MemoryStream())
                    {
                        using (BinaryWriter writer2 = new BinaryWriter(m2))
                        {
                            writer2.Write(gameSettings.Serialize());
                            writer2.Write(sd_Map?.content);
                            writer2.Write(sd_CreatorName?.content);
                            writer2.Write(t3);
                            writer2.Write(bmapSHA);
                        }

                        byte[] bytes = m2.ToArray();
                        writer.Write(ByteFunctions.GetEncodedString(bytes));
                    }
                    writer.Write(playerCount);
                    writer.Write(gameType);
                    writer.Write(languageID);
                    if (players != null)
                    {
                        // Index 0 is the host record, which was already written above, so only the
                        // later records are written here.
                        for (int i = 1; i < players.Count; i++)
                        {
                            writer.Write(players[i].Serialize());
                        }
                        
                    }

                    if (playersSub != null)
                    {
                        for (int i = 0; i < playersSub.Count; i++)
                        {
                            writer.Write(playersSub[i].Serialize());
                        }
                    }
                    writer.Write(gameStartRecord.Serialize());
                    return m.ToArray();
                }
            }
        }

        internal void UpdateMapData(string mapPath, bool isBeta, uint ver)
        {
            if(string.IsNullOrWhiteSpace(mapPath))
            {
                return;
            }
            
            // A path with no extension is taken as a directory, and the current map's file name is
            // combined with it. Any other path is used as the full new map path.
            bool isMapPathIsDir = string.IsNullOrWhiteSpace(FileDirectoryFunctions.GetExtension(mapPath));
            string mapName = FileDirectoryFunctions.GetFileName(this.Map);

            
            sd_Map?.UpdateText(isMapPathIsDir ? FileDirectoryFunctions.PathCombine(mapPath, mapName) : mapPath);
            if (isBeta)
            {
                // The hash is recomputed only when the updated map path points to an existing
                // file. Otherwise the hash read from the replay is kept.
                if (FileDirectoryFunctions.FileExists(this.Map))
                {
                    using (var fs = new FileStream(this.Map, FileMode.Open, FileAccess.Read,
                            FileShare.Read, 1024 * 64))
                    {
                        using (var sha1 = SHA1.Create())
                            bmapSHA = sha1.ComputeHash(fs);
                    }
                }
                // Sub-records are created only when the replay had none. Two are built: one from
                // 0x4, and one from 0x3 that lists the id and name of each player not named
                // "Blizzard".
                if((playersSub?.Count ?? 0) == 0)
                {
                    playersSub = new List<PlayerRecordSub>();

                    playersSub.Add(new PlayerRecordSub(0x4));
                    PlayerRecordSub sub = new PlayerRecordSub(0x3);
                    foreach (PlayerRecord player in players.Where(w => w.playerName != "Blizzard"))
                    {
                        sub.playersSubData.Add(new PlayerRecordSubData(player.playerID, player.playerName, ver));
                    }
                    playersSub.Add(sub);
                }
            }
        }
    }
}
