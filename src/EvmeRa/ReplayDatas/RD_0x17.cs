/*
 * Reads a leave record of thirteen bytes after what the base class holds: a 4-byte reason, a
 * 1-byte player ID, a 4-byte result and 4 unknown bytes. It writes them back in that order after
 * the base class's bytes.
 */
using System.IO;

namespace EvmeRa.ReplayDatas
{
    /// <summary>A player leaves the game.</summary>
    public class RD_0x17 : ReplayData
    {
        public uint live_reason { get; private set; }
        public byte playerID { get; private set; }
        public uint result { get; private set; }
        public uint unknown { get; private set; }

        internal RD_0x17(BinaryReader reader, int global_time) : base(0x17, global_time)
        {
            live_reason = reader.ReadUInt32();
            playerID = reader.ReadByte();
            result = reader.ReadUInt32();
            unknown = reader.ReadUInt32();
        }

        /// <summary>
        /// The write order must match the constructor's read order for the output to be read back
        /// the same way.
        /// </summary>
        internal override byte[] Serialize()
        {
            using (var ms = new MemoryStream())
            {
                using (var bw = new BinaryWriter(ms))
                {
                    bw.Write(base.Serialize());
                    bw.Write(live_reason);
                    bw.Write(playerID);
                    bw.Write(result);
                    bw.Write(unknown);
                }
                return ms.ToArray();
            }
        }
    }
}
