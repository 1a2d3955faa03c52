/*
 * Reads action 0x21 as two unsigned 32-bit values and writes them back unchanged after the base
 * data. It defines no view of its own and sets no action name.
 */
using System.Linq;
using EvmeRa;

namespace EvmeRa.Actions
{
    //007
    internal class x21 : ActionBlock
    {
        uint unknown1 { get; set; }
        uint unknown2 { get; set; }

        internal x21(System.IO.BinaryReader reader, int timeline)
            : base(0x21, timeline, false)
        {
            this.unknown1 = reader.ReadUInt32();
            this.unknown2 = reader.ReadUInt32();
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

                    // Write order matches the constructor's read order, so a parsed block
                    // re-serializes to the same eight payload bytes.
                    writer.Write(this.unknown1);
                    writer.Write(this.unknown2);
                }
                return stream.ToArray();
            }
        }
    }
}
