/*
 * Reads action 0x1D in two version-dependent layouts. From gameVer 15 it holds two 32-bit IDs and
 * is shown as cancelling a hero revival; below 15 it holds a queue slot byte and an item ID and is
 * shown as removing a unit from a queue. In both cases the first 32-bit value is looked up with
 * Parser.GetItemID and stored in data, but only the older view uses that result. Serialize writes
 * the fields back in the order they were read.
 */
using System;
using System.Collections.Generic;
using EvmeRa.Properties;

namespace EvmeRa.Actions
{
    //007
    //10303: Remove_unit_from_queue    0x62 0x62 => sd_1 and sd_2
    //16003: SelectItemFromGround

    internal class x1D : ActionBlock
    {
        byte SlotNum { get; set; }
        uint ItemID_UnitID1 { get; set; }
        uint UnitID2 { get; set; }  // 007
        private uint gameVer;

        internal x1D(System.IO.BinaryReader reader, uint gameVer, int timeline)
            : base(0x1D, timeline, true)
        {
            this.gameVer = gameVer;
            if (gameVer >= 15)
            {
                // UnitID2 and SlotNum are each filled in only one branch; in the other branch each
                // keeps its default of zero.
                this.ItemID_UnitID1 = reader.ReadUInt32();
                this.UnitID2 = reader.ReadUInt32();
                base.actionName = Resources.da_Cancel_hero_revival;
            }
            else
            {
                this.SlotNum = reader.ReadByte();
                this.ItemID_UnitID1 = reader.ReadUInt32();
                base.actionName = Resources.da_Remove_unit_from_queue;
            }
            // This runs for both layouts, so the newer one also looks up its first object ID as an
            // item.
            data = Parser.GetItemID(ItemID_UnitID1);
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            if (gameVer < 15)
            {
                // If the ID has no item entry, the older layout yields no view.
                if (data == null)
                    return null;
                string code = Parser.GetCode(ItemID_UnitID1);
                // The second part reads cancel plus a phrase chosen by SlotNum: slot 0 uses the
                // current-progress text, while slot 3, for example, has 3 formatted into the
                // queue-position text. The third part shows the item name, with its code as the
                // value.
                return new ActionText(ActionText.ActionKind.Cancels)
                {
                    parts = new List<ActionTextPart>
                            {
                                new ActionTextPart("("+id+")", BitConverter.ToString(BitConverter.GetBytes((Int16)this.id)), false),
                                new ActionTextPart(Resources.d_Cancel+" "+ String.Format((SlotNum == 0) ? Resources.d_current_progress_of : Resources.d_order_SlotNum_in_queue, SlotNum), "", false),
                                new ActionTextPart(data.itemName, code, true)
                            },
                    debugInfo = "ItemID: " + code
                };
            }
            else
            {
                // From version 15 the two 32-bit values form an object ID, as in the hero revival
                // views, with an empty label for groundID.
                string objId = formObjId(ItemID_UnitID1, UnitID2);
                return new ActionText(ActionText.ActionKind.Heroes)
                {
                    parts = new List<ActionTextPart>
                    {
                        new ActionTextPart("("+id+")", BitConverter.ToString(BitConverter.GetBytes((Int16)this.id)), false),
                        new ActionTextPart(Resources.d_Cancel_hero_revival, "", false),
                        new ActionTextPart(objId == groundID? String.Empty : parseText(objId, null, param), objId, true)
                    },
                    debugInfo = "objectID: " + objId
                };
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

                    // Newer versions write eight bytes of IDs; older ones write the slot byte and
                    // then the item ID, five bytes in all.
                    if (this.gameVer >= 15)
                    {
                        writer.Write(this.ItemID_UnitID1);
                        writer.Write(this.UnitID2);
                    }
                    else
                    {
                        writer.Write(this.SlotNum);
                        writer.Write(this.ItemID_UnitID1);
                    }
                }
                return stream.ToArray();
            }
        }
    }
}
