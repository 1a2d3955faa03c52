/*
 * Keeps one 4-byte value for whichever of the three record ids is passed in and writes it back
 * after the base class's bytes, so the id given to the constructor decides which record this
 * object stands for.
 */
using System.IO;

namespace EvmeRa.ReplayDatas
{
    /// <summary>The records 0x1A, 0x1B and 0x1C before the game starts.</summary>
    public class RD_0x1ABC : ReplayData
    {
        private uint value;

        internal RD_0x1ABC(byte id, BinaryReader reader, int global_time) : base(id, global_time)
        {
            value = reader.ReadUInt32();
        }

        internal override byte[] Serialize()
        {
            using (var ms = new MemoryStream())
            {
                using (var bw = new BinaryWriter(ms))
                {
                    bw.Write(base.Serialize());
                    bw.Write(value);
                }
                return ms.ToArray();
            }
        }
    }
}
