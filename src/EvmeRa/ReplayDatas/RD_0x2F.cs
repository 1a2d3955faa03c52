/*
 * Reads two 4-byte unsigned values, a mode and a countdown, and writes them back in the same order
 * after the base class bytes, so a read and rewrite keeps the record's eight payload bytes as they
 * were.
 */
using System.IO;

namespace EvmeRa.ReplayDatas
{
    /// <summary>The forced game end countdown.</summary>
    public class RD_0x2F : ReplayData
    {
        public uint mode { get; private set; }
        public uint countdown { get; private set; }

        internal RD_0x2F(BinaryReader reader, int global_time) : base(0x2F, global_time)
        {
            mode = reader.ReadUInt32();
            countdown = reader.ReadUInt32();
        }

        internal override byte[] Serialize()
        {
            using (var ms = new MemoryStream())
            {
                using (var bw = new BinaryWriter(ms))
                {
                    bw.Write(base.Serialize());
                    bw.Write(mode);
                    bw.Write(countdown);
                }
                return ms.ToArray();
            }
        }
    }
}
