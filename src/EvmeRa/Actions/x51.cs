/*
 * Reads action 0x51: a target player slot byte, then gold and lumber amounts as unsigned 32-bit
 * values. It always renders as a resource transfer naming the amounts and the receiving player.
 * Serialize writes the three values back in read order after the base data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvmeRa.Properties;

namespace EvmeRa.Actions
{
    //007
    //15603: maybe sharedADD 1/2/3
    internal class x51 : ActionBlock
    {
        public x51(System.IO.BinaryReader reader, int timeline)
            : base(0x51, timeline, false, Resources.da_TransferResources)
        {
            // Nine payload bytes: one slot byte, then gold, then lumber.
            this.playerSlotNum = reader.ReadByte();
            this.gold = reader.ReadUInt32();
            this.lumber = reader.ReadUInt32();
        }

        byte playerSlotNum { get; set; }
        uint gold { get; set; }
        uint lumber { get; set; }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            // The receiver is found by slot plus one, e.g. playerSlotNum 2 names the player with
            // slotNum 3. With no match, the name is empty in the formatted text.
            return new ActionText(ActionText.ActionKind.Resources)
            {
                parts = new List<ActionTextPart>   
                {
                    new ActionTextPart("("+id+")", BitConverter.ToString(BitConverter.GetBytes((Int16)this.id)), false),
                    new ActionTextPart(String.Format(Resources.d_SendResources, this.gold, this.lumber, param.players.Where(w => w.slotNum == playerSlotNum + 1).Select(s => s.name).FirstOrDefault()), "", false)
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

                    writer.Write(this.playerSlotNum);
                    writer.Write(this.gold);
                    writer.Write(this.lumber);
                }
                return stream.ToArray();
            }
        }
    }
}
