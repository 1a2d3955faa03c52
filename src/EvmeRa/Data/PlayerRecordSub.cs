/*
 * Reads and writes one length-prefixed block of a player record: a block ID byte, a type byte, a
 * 32-bit payload size, then that many payload bytes. For type 0x03 the payload is split into
 * PlayerRecordSubData entries when read, and Serialize writes the same layout back, building the
 * payload from those entries if the block was created empty.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EvmeRa.Data
{
    internal class PlayerRecordSub
    {
        List<PlayerRecordSubData> players_sud_data;

        byte blockID, type;
        uint size;
        byte[] data;

        public List<PlayerRecordSubData> playersSubData { get { return players_sud_data; } }

        internal PlayerRecordSub(BinaryReader reader, uint ver)
        {
            blockID = reader.ReadByte();
            type = reader.ReadByte();
            size = reader.ReadUInt32();
            if (size > 0)
            {
                Stream stream = reader.BaseStream;
                // ReadBytes takes an int, so sizes above int.MaxValue would wrap when cast; on a
                // seekable stream a size larger than the bytes left fails here rather than
                // yielding a short array.
                if (size > int.MaxValue || (stream.CanSeek && size > stream.Length - stream.Position))
                {
                    throw new InvalidDataException("Player record block size exceeds the available data.");
                }
                data = reader.ReadBytes((int)(size));
            }
            players_sud_data = new List<PlayerRecordSubData>();
            if (type == 0x03 && data != null)
            {
                using (MemoryStream ms = new MemoryStream(data))
                {
                    using (BinaryReader br = new BinaryReader(ms))
                    {
                        // Entries are parsed back to back while the next byte peeks as 10 or 8;
                        // any other value, or -1 at the end of the payload, stops the loop.
                        while (br.PeekChar() == 10 || br.PeekChar() == 8)
                        {
                            players_sud_data.Add(new PlayerRecordSubData(br, ver));
                        }
                    }
                }
            }
        }

        internal PlayerRecordSub(byte type)
        {
            blockID = 0x39;
            this.type = type;
            size = 0;
            players_sud_data = new List<PlayerRecordSubData>();
        }


        internal byte[] Serialize()
        {
            // The payload is built from the entries only when none exists yet; once set, data and
            // size are reused by later calls.
            if (data == null && players_sud_data.Count > 0)
            {
                data = players_sud_data.SelectMany(s => s.Serialize()).ToArray();
                size = (uint)data.Length;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter bw = new BinaryWriter(ms))
                {
                    bw.Write(blockID);
                    bw.Write(type);
                    bw.Write(size);
                    if (size > 0)
                    {
                        bw.Write(data);
                    }
                }
                return ms.ToArray();
            }
        }
    }
}
