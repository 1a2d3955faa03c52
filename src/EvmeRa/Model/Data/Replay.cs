/*
 * Loads a replay from a file or a byte array and drops any bytes before the recorded-game marker.
 * It then decompresses the data blocks into one buffer and parses the general info and a sequence
 * of replay data records. While parsing it collects chat, time slots and leave events, which
 * UpdateData passes to a result generator to get players, teams and game type. Serialize does the
 * reverse: it writes the general info and stored records, cuts them into 8192-byte compressed
 * blocks with headers, and puts an updated header in front. Convert runs loading, SwitchBeta and
 * Serialize in that order.
 */
using EvmeRa.Data;
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using EvmeRa.PatchVer;

using Header = EvmeRa.PatchVer.Header;
using EvmeRa.Helper;
using EvmeRa.Functions;
using System.Text;
using System.Text.RegularExpressions;
using EvmeRa.ReplayDatas;
using EvmeRa.Data.Model;

namespace EvmeRa.Model.Data
{
    public class Replay
    {
        public string filePath { get; private set; }
        private byte[] file;
        public enum Mode
        {
            None,BaseInfo,
            /// <summary>
            /// Save, WithDescriptions and OnlyFullCheck share the value of None, so they behave
            /// exactly like None. Only BaseInfo skips record parsing and team results.
            /// </summary>
            Save = None, WithDescriptions = None, OnlyFullCheck = None
        }

        public Header header { get; private set; }
        public GeneralInfo generalInfo { get; private set; }

        private List<ChatItem> _chat;

        private List<ChatItem> chat
        {
            get;
            set;
        }

        /// <summary>
        /// The first call copies the parsed chat into a cached list, and later calls return that
        /// same list.
        /// </summary>
        public List<ChatItem> GetChatData()
        {
            if (_chat != null)
            {
                return _chat;
            }
            _chat = new List<ChatItem>(chat);
            return _chat;
        }

        public List<TimeSlot> timeslots { get; private set; }
        
        public ReplayGameType gameType { get; private set; }
        
        public ReplayObjects replayObjects { get; private set; }

        private List<LeaveData> l_LeaveData = new List<LeaveData>();

        public int filesize { get; private set; }

        public Replay(string filePath, Mode mode = Mode.None)
        {
            try
            {
                this.filePath = filePath;
                byte[] file_temp = FileDirectoryFunctions.ReadAllBytes(filePath);
                SetObject(file_temp, mode);
            }
            catch (NotReplayException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new Exception("Replay " + filePath, e);
            }
        }

        public static DateTime? GetCreationDate(string filePath)
        {
            try
            {
                Regex rx = new Regex(@"(\d{4})_(\d{2})_(\d{2})_\d{4}");


                string filename = FileDirectoryFunctions.GetFileNameWithoutExtension(filePath);

                Match match_result = rx.Match(filename);
                // Groups 1 to 3 are year, month and day. Any exception from converting them or
                // from an invalid date is caught, and the method returns null.
                if (match_result.Groups.Count == 4)
                {
                    return new DateTime(System.Convert.ToInt32(match_result.Groups[1].Value), 
                        System.Convert.ToInt32(match_result.Groups[2].Value), System.Convert.ToInt32(match_result.Groups[3].Value));
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        public Replay(byte[] file_temp, Mode mode = Mode.None)
        {
            try
            {
                SetObject(file_temp, mode);
            }
            catch (NotReplayException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new Exception("Replay " , e);
            }
        }

        private void SetObject(byte[] file_temp, Mode mode)
        {
            chat = new List<ChatItem>();
            timeslots = new List<TimeSlot>();

            byte[] warCraft3 = Encoding.UTF8.GetBytes("Warcraft III recorded game");
            int offset = ByteFunctions.IndexOf(file_temp, warCraft3, 0);


            // If any of the first 68 bytes is non-zero, the data has to contain the marker text
            // and everything before it is dropped. If all 68 bytes are zero, the marker is taken
            // to start at byte 8.
            if (file_temp.Take(68).Sum(s => s) > 0)
            {
                if (offset < 0)
                {
                    throw new NotReplayException(filePath);
                }
            }
            else
            {
                offset = 0x8;
            }

            // Data shorter than the offset cannot be cut at that point, so it is rejected.
            if (file_temp.Length < offset)
            {
                throw new NotReplayException(filePath);
            }
            file = new byte[file_temp.Length - offset];
            Array.Copy(file_temp, offset, file, 0, file_temp.Length - offset);
            filesize = file.Length;
            // isNWG is set when more than 10 bytes were dropped before the marker: a marker at
            // offset 12 sets it, one at offset 8 does not.
            isNWG = file_temp?.Length - filesize > 0x0A;

            using (MemoryStream m2 = new MemoryStream(file))
            {
                using (BinaryReader br = new BinaryReader(m2))
                {
                    header = new Header(br);

                    using (MemoryStream m = new MemoryStream())
                    {
                        // A block count of 0 means blocks are read until the stream ends; any
                        // other count reads exactly that many blocks.
                        if (header.blockCount == 0)
                        {
                            int dataH_index = 0;
                            while(br.BaseStream.Position < br.BaseStream.Length)
                            {
                                DataHeader dataHeader = new DataHeader(br);
                                if(dataH_index == 0)
                                {
                                    // The flags of the first block are kept so Serialize can build
                                    // its block headers the same way.
                                    isT2 = dataHeader.isT2;
                                    isUint = dataHeader.isUint;
                                }
                                dataH_index++;
                                byte[] blockData = new byte[dataHeader.decompressedSize];
                                // DecompressData replaces blockData through its out parameter, and
                                // a null result adds nothing to the buffer.
                                Functions.DecompressData(br, (int)dataHeader.compressedSize, out blockData);
                               
                                if (blockData != null)
                                {
                                    m.Write(blockData, 0, blockData.Length);
                                }
                            }
                        }
                        else
                        {
                            for (int i = 0; i < header.blockCount; i++)
                            {
                                DataHeader dataHeader = new DataHeader(br);

                                if (i == 0)
                                {
                                    isT2 = dataHeader.isT2;
                                    isUint = dataHeader.isUint;
                                }
                                byte[] blockData = new byte[dataHeader.decompressedSize];
                                Functions.DecompressData(br, (int)dataHeader.compressedSize, out blockData);
                                if (blockData != null)
                                {
                                    m.Write(blockData, 0, blockData.Length);
                                }
                            }
                        }
                        // The decompressed blocks are joined into one stream and read again from
                        // its start.
                        m.Position = 0;
                        using (BinaryReader br2 = new BinaryReader(m))
                        {
                            generalInfo = new GeneralInfo(br2, header.verNumber);
                            l_ReplayData = new List<ReplayData>();
                            int global_time = 0;
                            int leaveOrder = 0;
                            // In BaseInfo mode only the general info is parsed, and no replay
                            // records are read.
                            if (mode != Mode.BaseInfo)
                            {
                                while (br2.BaseStream.Position < br2.BaseStream.Length)
                                {
                                    try
                                    {
                                        ReplayData rd = ParseReplayData(br2, ref global_time,ref leaveOrder);

                                        if (rd != null)
                                        {
                                            l_ReplayData.Add(rd);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        // The first record that fails to parse ends the loop, and
                                        // the records already read are kept.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            UpdateData(mode);
        }

        private ReplayData ParseReplayData(BinaryReader reader, ref int global_time,ref int leaveOrder)
        {
            // Each record starts with a one-byte id. An unknown id returns null after consuming
            // only that byte, so the caller continues with the next byte.
            byte rdID = reader.ReadByte();
            switch (rdID)
            {
                case 0x17:
                    // leaveOrder counts leave records in the order they are read, starting at 1.
                    // Each one is also stored as LeaveData with the current game time.
                    leaveOrder++;
                    RD_0x17 leave_rd = new RD_0x17(reader, global_time);
                    if(l_LeaveData == null)
                    {
                        l_LeaveData = new List<LeaveData>();
                    }
                    l_LeaveData.Add(new LeaveData(leave_rd.playerID, leaveOrder, leave_rd.unknown, leave_rd.live_reason,leave_rd.result, global_time));
                    return leave_rd;
                case 0x1A:
                case 0x1B:
                case 0x1C:
                     return new RD_0x1ABC(rdID, reader, global_time);
                case 0x1E:
                case 0x1F:
                    RD_0x1EF rdEF = new RD_0x1EF(rdID, reader, global_time);
                    
                    // Game time is advanced before the time slots are read, so each slot receives
                    // the time at the end of its increment.
                    global_time = global_time + rdEF.time_increment;
                    if (rdEF.n > 2)
                    {
                       
                        int currentSize = 0;
                        // Time slots are read until their sizes add up to at least n - 2. For
                        // example, n = 12 expects 10 bytes of slots, such as one slot of 4 bytes
                        // and one of 6.
                        while (currentSize < (rdEF.n - 2))
                        {
                            try
                            {
                                TimeSlot item = new TimeSlot(reader, header.verNumber, rdEF.time_increment, global_time);
                                currentSize += item.size;
                                rdEF.timeSlots.Add(item);
                                timeslots.Add(item);
                            }
                            catch (Exception)
                            {
                                // A failing slot drops the whole record, but slots already added
                                // to timeslots stay in that list.
                                return null;
                            }
                        }
                    }

                    return rdEF;
                case 0x20:
                    ChatItem chatdata = new ChatItem(reader, global_time);
                    ChatItem lastChat = chat?.LastOrDefault();
                    // A message is left out of the chat list when it repeats the previous message
                    // from the same player less than 200 time units later. The record itself is
                    // still returned, so it is written back.
                    if (lastChat == null || lastChat.PlayerID != chatdata.PlayerID || lastChat.message != chatdata.message || Math.Abs(lastChat.time - chatdata.time) >= 200)
                    {
                        chat.Add(chatdata);
                    }
                    return new RD_0x20(chatdata, global_time);
                case 0x22:
                    return new RD_0x22(reader, global_time);
                case 0x23:
                    return new RD_0x23(reader, global_time);
                case 0x2F:
                    return new RD_0x2F(reader, global_time);
                case 0x00:
                    return new RD_0x00(reader, global_time);
                default:
                    return null;
            }

        }


        public bool SwitchBeta()
        {
            // Only version 10032 with a build below 6105 is changed: the map checksum is set to
            // its maximum and the build is raised to 6105. The true result is what Convert passes
            // on as isBeta.
            if (header.verNumber == 10032 && header.buildNum < 6105)
            {
                generalInfo.gameSettings.mapChecksum = uint.MaxValue;
                header.buildNum = 6105;
                return true;

            }
            return false;     
        }

        public byte[] Serialize(string newMapPath = null, bool isBeta = false)
        {
            byte[] datas;
            using (MemoryStream m = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(m))
                {
                    // Map data has to be updated before the general info is serialized, because
                    // that serialization writes the updated path and hash.
                    if (!string.IsNullOrWhiteSpace(newMapPath))
                    {
                        generalInfo.UpdateMapData(newMapPath, isBeta, header.verNumber);
                    }

                    bw.Write(generalInfo.Serialize());

                    if (l_ReplayData != null && l_ReplayData.Count > 0)
                    {
                        for (int i = 0; i < l_ReplayData.Count; i++)
                        {
                            byte[] rawData = l_ReplayData[i].Serialize();
                            if (rawData != null)
                            {
                                // In version 27, a record that serializes to a single zero byte
                                // becomes 0xCD when the next record is also a single zero byte.
                                // The last record is compared with itself, so a final single zero
                                // byte also becomes 0xCD.
                                if (rawData.Length == 1 && rawData[0] == 0 && header.verNumber == 27)
                                {
                                    byte[] rawDataNext = (i + 1 < l_ReplayData.Count ? l_ReplayData[i + 1] : l_ReplayData[i]).Serialize();
                                    if (rawDataNext != null && rawDataNext.Length == 1 && rawDataNext[0] == 0)
                                    {
                                        rawData[0] = 205; //0xCD
                                    }
                                }
                                bw.Write(rawData);
                            }
                            
                        }
                    }
                }
                datas = m.ToArray();
            }
            using (MemoryStream m2 = new MemoryStream())
            {
                long blockCount = 0;
                using (MemoryStream m = new MemoryStream())
                {
                    using (BinaryWriter bw = new BinaryWriter(m))
                    {
                        using (MemoryStream m_data = new MemoryStream(datas))
                        {
                            using (BinaryReader b = new BinaryReader(m_data))
                            {
                                long blockSize = 8192;

                                // The data is cut into 8192-byte blocks, rounding up: 20000 bytes
                                // gives two full blocks plus one partial block, so 3 blocks.
                                blockCount = b.BaseStream.Length / blockSize;
                                if (b.BaseStream.Length % blockSize != 0) blockCount = blockCount + 1;
                                for (int i = 0; i < blockCount; i++)
                                {
                                  byte[] readData = b.ReadBytes((int)blockSize);
                                    // Every block is compressed at full size, with any unused tail
                                    // left as zeros. In the example above, the last block holds
                                    // 3616 data bytes followed by 4576 zeros.
                                    byte[] writeData = new byte[blockSize];
                                    Array.Copy(readData, writeData, readData.Length);
                                    byte[] dataZlib = Functions.CompressData(writeData);

                                    // These bytes are changed in place before the block header is
                                    // built, so the header is made from the changed compressed
                                    // data.
                                    dataZlib[2] = (byte)(dataZlib[2] - 1);

                                    dataZlib[dataZlib.Length - 4] = 0x00;
                                    dataZlib[dataZlib.Length - 3] = 0x00;

                                    dataZlib[dataZlib.Length - 2] = 0xFF;
                                    dataZlib[dataZlib.Length - 1] = 0xFF;

                                  // The isUint and isT2 flags come from the first block read in
                                  // SetObject.
                                  DataHeader dataH = new DataHeader((ushort)dataZlib.Length, (ushort)blockSize, dataZlib, isUint, isT2);

                                    bw.Write(dataH.Serialize());
                                    bw.Write(dataZlib);
                                }


                            }
                        }
                    }



                    using (MemoryStream m3 = new MemoryStream(m.ToArray()))
                    {
                        using (BinaryWriter w = new BinaryWriter(m2))
                        {
                            
                            // The header is serialized once only to measure its length.
                            // UpdateSizes then receives the uncompressed data length, the
                            // compressed blocks plus that header length, and the block count, and
                            // the header is serialized again.
                            byte[] headerByte = header.Serialize();
                            header.UpdateSizes((uint)datas.Length,(uint)(m3.Length + headerByte.Length), (uint)blockCount);
                            w.Write(header.Serialize());

                            w.Write(m.ToArray());
                        }
                    }
                    return m2.ToArray();
                }
              
            }
        }
        
        public List<Team> teams { get; private set; }

        public List<Player> GetPlayers(bool withObs)
        {
            if (withObs)
            {
                return gameResultData.players;
            }
            return gameResultData.players_noObs;
        }

        private void UpdateData(Mode mode)
        {
            gameResultData = new GameResultGenerator(header, generalInfo.players, generalInfo.playersSub,generalInfo.gameStartRecord.slotsRecord, l_LeaveData,timeslots, mode);

            // Players are grouped by team number. Each team takes the observer flag of its first
            // player, and its result is computed only in None mode; in BaseInfo mode it is
            // Unknown.
            teams = gameResultData.players.GroupBy(x => x.team).Select(s =>
            {
                Player p =  s.FirstOrDefault();
                int teamID = p.team;
                
                return new Team(teamID,s.ToList(),p.IsObs, mode == Mode.None ? gameResultData.GetTeamGameResult(p.team,p.IsObs): GameResult.Unknown);
            }).ToList();

            // The game type is worked out before teams without players are filtered out.
            gameType = SetGameType();
            teams = teams.Where(w => w.players.Count > 0).ToList();
        }
        /// <summary>
        /// The objects are built only once, so later calls do nothing. Here CheckMapHack runs with
        /// false.
        /// </summary>
        public void FormReplayObjectsData()
        {
            if(replayObjects == null)
            {
                replayObjects = new ReplayObjects(timeslots, teams);
                replayObjects.CheckMapHack(false);
            }
        }
        public bool CheckRedCircle()
        {
            // An unknown game type returns false without building any objects.
            if (gameType == ReplayGameType.Unknown)
            {
                return false;
            }

            if (replayObjects == null)
            {
                replayObjects = new ReplayObjects(timeslots, teams);

            }
            replayObjects.CheckMapHack(true);
            // Returns true only when red circles were found; a null list gives false.
            return replayObjects.redCircles?.Count() > 0;
        }
        private ReplayGameType SetGameType()
        {
            var t = teams.Where(w => !w.IsObs).ToList();
            // Two non-observer teams of equal size 1 to 4 give Solo, v2, v3 or v4. Two teams of
            // sizes 1 and 2 fall through to Unknown, and more than two teams give FFA.
            if (t.Count == 2)
            {
                if (t.Count(w => w.players.Count == 1) == 2)
                {
                    return ReplayGameType.Solo;
                }

                if (t.Count(w => w.players.Count == 2) == 2)
                {
                    return ReplayGameType.v2;
                }

                if (t.Count(w => w.players.Count == 3) == 2)
                {
                    return ReplayGameType.v3;
                }

                if (t.Count(w => w.players.Count == 4) == 2)
                {
                    return ReplayGameType.v4;
                }
            }

            if (t.Count > 2)
            {
                return ReplayGameType.FFA;
            }
            return ReplayGameType.Unknown;
        }
        public delegate string UpdateMap(int version);

        bool isT2 = false;
        bool isUint = false;
        public bool isNWG = false;

        public List<ReplayData> l_ReplayData;

        private GameResultGenerator gameResultData;

        public static byte[] Convert(string filePath, string mapPath = null)
        {
            // A blank path, or one that does not exist, returns null.
            if (!string.IsNullOrWhiteSpace(filePath) && FileDirectoryFunctions.FileExists(filePath))
            {
                Replay rp = new Replay(filePath);
                // SwitchBeta runs before Serialize, so its header changes are written, and its
                // result decides whether the map is handled in beta mode.
                return rp.Serialize(mapPath, rp.SwitchBeta());
            }
            return null;
        }
    }


}
