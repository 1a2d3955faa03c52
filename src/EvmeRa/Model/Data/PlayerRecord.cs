/*
 * Reads and writes one player record: type, id, name, an extra block of variable size and, when
 * asked for, four trailing bytes. Serialize reproduces the layout the constructor read.
 */
using System.Collections.Generic;
using System.IO;

namespace EvmeRa.Model.Data
{
    internal class PlayerRecord
    {
        private byte playerType;
        public byte playerID { get; private set; }

        private byte addSize;
        private uint runtime;
        private uint _race;
        private Race race;
        private List<byte> last4Bytes;

        private StringData sd_playerName;

        /// <summary>
        /// Player's Name
        /// </summary>
        public string playerName
        {
            get
            {
                return sd_playerName?.text;
            }
        }

        public List<byte> addData
        {
            get;
            private set;
        }

        internal PlayerRecord(BinaryReader reader, bool isReadLast4Bytes)
        {
            last4Bytes = new List<byte>();
            addData = new List<byte>();

            playerType = reader.ReadByte();

            playerID = reader.ReadByte();
            sd_playerName = ByteFunctions.GetString(reader);

            addSize = reader.ReadByte();
            // A size of 8 is read as two 32-bit values, runtime and race. Any other size,
            // including 0, is kept as raw bytes so it can be written back unchanged.
            if (addSize == 8)
            {
                runtime = reader.ReadUInt32();
                _race = reader.ReadUInt32();
                // Serialize writes back only the raw _race value; the converted value is not used
                // there.
                race = Functions.GetRace(_race);
            }
            else
            {
                addData.AddRange( reader.ReadBytes(addSize));
            }

            // The caller decides whether these four bytes are present; for the host record it
            // passes false.
            if (isReadLast4Bytes)
            {
                last4Bytes.AddRange(reader.ReadBytes(4));
            }
        }

        internal byte[] Serialize()
        {
            using (MemoryStream m = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(m))
                {
                    writer.Write(playerType);
                    writer.Write(playerID);
                    writer.Write(sd_playerName?.content);
                    writer.Write(addSize);
                    if(addSize == 8)
                    {
                        writer.Write(runtime);
                        writer.Write(_race);
                    }else
                    {
                        writer.Write(addData.ToArray());

                    }
                    // Trailing bytes are written only when some were read, so a record read
                    // without them keeps its original length.
                    if(last4Bytes != null && last4Bytes.Count > 0)
                    {
                        writer.Write(last4Bytes.ToArray());
                    }
                    return m.ToArray();
                }
            }
        }

        public override string ToString()
        {
            return $"{playerID} - {playerName}";
        }
    }
}
