/*
 * Reads action 0x50, a player slot byte and a 32-bit flags word. It shows a shared-control line
 * naming the target player only when bit 0x40 is set in the first byte of the flags. The derived
 * controlShared value is computed once in the constructor, and Serialize writes the raw slot and
 * flags back, not that bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvmeRa.Properties;

namespace EvmeRa.Actions
{
    //007
    //15603: maybe sharedADD 1/2/3
    internal class x50 : ActionBlock
    {
        byte slotNum { get; set; }  //ex Yellow1 (Red Color is 0x00;  Yellow Color is 0x11;)
        uint flags { get; set; }    // [0]  Share all units //x40 + slot
                                    // [1]  Give maximum control //x20 + slot
        private bool controlShared = false;

        internal x50(System.IO.BinaryReader reader, int timeline)
            : base(0x50, timeline, false, Resources.da_SharedControl)
        {
            this.slotNum = reader.ReadByte();
            this.flags = reader.ReadUInt32();
            // BitConverter follows machine byte order, so on little-endian hardware flagBytes[0]
            // is the low byte. Flags 0x00000040 give 0x40 and set controlShared, while 0x00000020
            // leave it false.
            byte[] flagBytes = BitConverter.GetBytes(flags);
            controlShared = (flagBytes[0] & 0x40) != 0;
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            // When the bit is clear, no view is produced.
            if (controlShared)
            {
                // Players are matched on slotNum + 1, so a stored slot 0 names the player whose
                // slotNum is 1. If none matches, FirstOrDefault gives null and the name is
                // formatted as empty.
                return new ActionText(ActionText.ActionKind.Resources)
                {
                    parts = new List<ActionTextPart>   
                    {
                        new ActionTextPart("("+id+")", BitConverter.ToString(BitConverter.GetBytes((Int16)this.id)), false),
                        new ActionTextPart(String.Format(Resources.d_Shared_control_to, param.players.Where(w => w.slotNum == slotNum + 1).Select(s => s.name).FirstOrDefault()), "", false)
                    }
                };
            }
            else
            {
                return null;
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

                    writer.Write(this.slotNum);
                    writer.Write(this.flags);
                }
                return stream.ToArray();
            }
        }
    }
}
