/*
 * Reads action 0x62 as three unsigned 32-bit values and writes them back in the same order after
 * the base data, twelve payload bytes in all. No view or action name is set in this class.
 */
using System.Linq;
using EvmeRa;

namespace EvmeRa.Actions
{
    //15603: 
    internal class x62 : ActionBlock
    {
        uint unknown1 { get; set; }     //0
        uint unknown2 { get; set; }     //0
        uint unknown3 { get; set; }     //0

        internal x62(System.IO.BinaryReader reader, int timeline)
            : base(0x62, timeline, false)
        {
            this.unknown1 = reader.ReadUInt32();
            this.unknown2 = reader.ReadUInt32();
            this.unknown3 = reader.ReadUInt32();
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

                    // The order must stay as read so the re-serialized block keeps the input
                    // layout.
                    writer.Write(this.unknown1);
                    writer.Write(this.unknown2);
                    writer.Write(this.unknown3);
                }
                return stream.ToArray();
            }
        }
    }
}
