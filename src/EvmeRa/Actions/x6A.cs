/*
 * Reads action 0x6A as four unsigned 32-bit values, in the fixed order A, B, C, D for every
 * version. It shows them under Pause with the continue-game text and writes them back in the same
 * order after the base data. Unlike action 0x69, the field order does not depend on version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvmeRa.Properties;

namespace EvmeRa.Actions
{
    //15603: Prompt player to continue game!
    //007+
    internal class x6A : ActionBlock
    {
        uint unknownA { get; set; }     //00 00 00 00
        uint unknownB { get; set; }     //00 00 00 00
        uint unknownC { get; set; }     //00°00 80 3F ? (3f=63)
        uint unknownD { get; set; }     //44 00 00 00 ? (0x44=64)

        public x6A(System.IO.BinaryReader reader, int timeline)
            : base(0x6A, timeline, false)
        {
            // Sixteen payload bytes, read in declaration order.
            this.unknownA = reader.ReadUInt32();
            this.unknownB = reader.ReadUInt32();
            this.unknownC = reader.ReadUInt32();
            this.unknownD = reader.ReadUInt32();
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            // No field value appears in the view; only the fixed text and the id are shown.
            return new ActionText(ActionText.ActionKind.Pause)
            {
                parts = new List<ActionTextPart>
                {
                    new ActionTextPart("("+id+")", BitConverter.ToString(BitConverter.GetBytes((Int16)this.id)), false),
                    new ActionTextPart( Resources.d_Continue_Game_A, "", false)
                }
            };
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

                    // The writes follow the read order, so the payload goes back as it was parsed.
                    writer.Write(this.unknownA);
                    writer.Write(this.unknownB);
                    writer.Write(this.unknownC);
                    writer.Write(this.unknownD);
                }
                return stream.ToArray();
            }
        }
    }
}
