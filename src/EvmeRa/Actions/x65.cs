/*
 * Keeps action 0x65's payload as raw bytes: everything left in the reader's stream goes into t1
 * and is written back unchanged after the base data.
 */
using System.Linq;
using EvmeRa;

namespace EvmeRa.Actions
{
    //101          ...? (78.93(9))
    internal class x65 : ActionBlock
    {
        byte[] t1;

        internal x65(System.IO.BinaryReader reader, int timeline)
            : base(0x65, timeline, false)
        {
            // The count is the stream length minus the current position, e.g. a 40-byte stream
            // with the reader at 25 yields 15. Nothing after this block is left to read.
            this.t1 = reader.ReadBytes((int)(reader.BaseStream.Length - reader.BaseStream.Position));
        }

        internal override byte[] Serialize()
        {
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream))
                {
                    byte[] baseData = base.Serialize();
                    if (baseData != null)
                        writer.Write(baseData);
                    writer.Write(t1);
                }
                return stream.ToArray();
            }
        }
    }
}
