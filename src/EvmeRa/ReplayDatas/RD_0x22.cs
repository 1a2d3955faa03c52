/*
 * Reads a one-byte count and then that many bytes, so the data holds at most 255 bytes, and
 * Serialize writes both back after the base class bytes. If the stream ends early, ReadBytes
 * returns fewer bytes than the count.
 */
using System.IO;

namespace EvmeRa.ReplayDatas
{
    /// <summary>A checksum record: a count and that many bytes.</summary>
    public class RD_0x22 : ReplayData
    {
        private byte n;
        private byte[] data;

        internal RD_0x22(BinaryReader reader, int global_time) : base(0x22, global_time)
        {
            n = reader.ReadByte();
            data = reader.ReadBytes(n);
        }

        internal override byte[] Serialize()
        {
            using (var ms = new MemoryStream())
            {
                using (var bw = new BinaryWriter(ms))
                {
                    bw.Write(base.Serialize());
                    bw.Write(n);
                    bw.Write(data);
                }
                return ms.ToArray();
            }
        }
    }
}
