/*
 * One parser shared by several action ids, which the caller passes in. Each is read as a byte and
 * a 32-bit value, labelled with the cheats action name, and written back after the base data. The
 * id given to the constructor is forwarded to the base, so each instance reports whichever code
 * was read.
 */
using System.Linq;
using EvmeRa;
using EvmeRa.Properties;

namespace EvmeRa.Actions
{
    //10303: 
    //15603:
    //16003: x27 and x28 => Switch_ON_Speed     RunSomething    Start_New_Annual_Sacrifice??
    internal class x27_x28_x2D : ActionBlock
    {
        byte unknown1 { get; set; }     //0
        uint unknown2 { get; set; }

        internal x27_x28_x2D(byte id, System.IO.BinaryReader reader, int timeline)
            : base(id, timeline, false, Resources.da_Cheats)
        {
            // The payload is five bytes for every id handled here.
            this.unknown1 = reader.ReadByte();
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

                    writer.Write(this.unknown1);
                    writer.Write(this.unknown2);
                }
                return stream.ToArray();
            }
        }
    }
}
