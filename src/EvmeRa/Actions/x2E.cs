/*
 * Reads action 0x2E as a single unsigned 32-bit value, labels it with the cheats action name, and
 * writes that value back after the base data. No view override is defined here.
 */
using System.Linq;
using EvmeRa;
using EvmeRa.Properties;

namespace EvmeRa.Actions
{
    //009+
    internal class x2E : ActionBlock
    {
        uint unknown1 { get; set; }

        internal x2E(System.IO.BinaryReader reader, int timeline)
            : base(0x2E, timeline, false, Resources.da_Cheats)
        {
            this.unknown1 = reader.ReadUInt32();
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

                    // Four payload bytes, mirroring the constructor.
                    writer.Write(this.unknown1);
                }
                return stream.ToArray();
            }
        }
    }
}
