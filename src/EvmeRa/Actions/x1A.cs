/*
 * Parses and re-serializes action 0x1A. Its payload is a byte and two unsigned 32-bit values, and
 * it is present only when gameVer is below 15; from version 15 nothing is read here. The
 * constructor and Serialize test the same gameVer threshold, so the bytes read and the bytes
 * written stay in step.
 */
using System.Linq;
using EvmeRa;

namespace EvmeRa.Actions
{
    //007*?
    internal class x1A : ActionBlock
    {
        byte unknown1 { get; set; }     //001
        uint unknown2 { get; set; }     //000
        uint unknown3 { get; set; }     //000
        private uint gameVer;

        internal x1A(System.IO.BinaryReader reader, uint gameVer, int timeline)
            : base(0x1A, timeline, false)
        {
            this.gameVer = gameVer;
            if (gameVer < 15)
            {
                this.unknown1 = reader.ReadByte();
                this.unknown2 = reader.ReadUInt32();
                this.unknown3 = reader.ReadUInt32();
            }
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

                    if (this.gameVer < 15)
                    {
                        writer.Write(this.unknown1);
                        writer.Write(this.unknown2);
                        writer.Write(this.unknown3);
                    }
                }
                // Disposing the writer closes the stream, but MemoryStream.ToArray still returns
                // its contents after it is closed.
                return stream.ToArray();
            }
        }
    }
}
