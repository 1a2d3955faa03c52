/*
 * Reads action 0x1E, a queue slot byte and a 32-bit item ID, and names it as removing a unit from
 * a queue. It renders under Cancels only when the item ID resolves through Parser.GetItemID. There
 * is no version switch: the same five bytes are read and written for every gameVer.
 */
using EvmeRa.Properties;
using System;
using System.Collections.Generic;

namespace EvmeRa.Actions
{
    //007
    //15603:    0x62 0x62 => sd_1 and sd_3
    //16003:  Remove_unit_from_queue
    internal class x1E : ActionBlock
    {
        byte SlotNum { get; set; }
        uint ItemID { get; set; }

        internal x1E(System.IO.BinaryReader reader, int timeline)
            : base(0x1E, timeline, true, Resources.da_Remove_unit_from_queue)
        {
            this.SlotNum = reader.ReadByte();
            this.ItemID = reader.ReadUInt32();
            // The lookup result is kept in data and checked in GenerateActionView.
            data = Parser.GetItemID(ItemID);
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            // An ID unknown to Parser gives no view at all.
            if (data == null)
                return null;
            string code = Parser.GetCode(ItemID);
            // Slot 0 selects the current-progress wording; any other slot, e.g. 2, is formatted
            // into the queue-position wording.
            return new ActionText(ActionText.ActionKind.Cancels)
            {
                parts = new List<ActionTextPart>{
                    new ActionTextPart("("+id+")", BitConverter.ToString(BitConverter.GetBytes((Int16)this.id)), false),
                    new ActionTextPart(Resources.d_Cancel+" "+ String.Format((SlotNum == 0) ? Resources.d_current_progress_of : Resources.d_order_SlotNum_in_queue, SlotNum), "", false),
                    new ActionTextPart(data.itemName, code, true)
                },
                debugInfo = "ItemID:" + code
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

                    writer.Write(this.SlotNum);
                    writer.Write(this.ItemID);
                }
                return stream.ToArray();
            }
        }
    }
}
