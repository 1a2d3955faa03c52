/*
 * Keeps the record's next ten bytes uninterpreted and writes them back after the base class bytes;
 * fewer come back only when the stream ends first.
 */
using System.IO;

namespace EvmeRa.ReplayDatas
{
    /// <summary>An unknown record of 10 bytes.</summary>
    public class RD_0x23 : ReplayData
    {
        private byte[] data;

        internal RD_0x23(BinaryReader reader, int global_time) : base(0x23, global_time)
        {
            data = reader.ReadBytes(10);
        }

        internal override byte[] Serialize()
        {
            using (var ms = new MemoryStream())
            {
                using (var bw = new BinaryWriter(ms))
                {
                    bw.Write(base.Serialize());
                    bw.Write(data);
                }
                return ms.ToArray();
            }
        }
    }
}
