/*
 * Reads action 0x1C, whose layout depends on gameVer. From 15 on it is one byte and two 32-bit
 * object IDs, named as selecting an item from the ground; below 15 it is just the two IDs, named
 * as cancelling a hero revival. GenerateActionView and Serialize branch on the same threshold, so
 * the view kind and the written bytes match what was read.
 */
using System;
using System.Collections.Generic;
using EvmeRa.Properties;

namespace EvmeRa.Actions
{
    //007*
    internal class x1C : ActionBlock
    {
        byte unknown1 { get; set; }     //10
        uint ObjectID1 { get; set; }
        uint ObjectID2 { get; set; } 
        private uint gameVer;

        internal x1C(System.IO.BinaryReader reader, uint gameVer, int timeline)
            : base(0x1C, timeline, true)
        {
            this.gameVer = gameVer;
            // At gameVer 15 the payload is nine bytes; at 14 it is eight, with no leading byte.
            if (gameVer >= 15)
            {
                this.unknown1 = reader.ReadByte();
                this.ObjectID1 = reader.ReadUInt32();
                this.ObjectID2 = reader.ReadUInt32();
                base.actionName = Resources.da_SelectItemFromGround;
            }
            else
            {
                this.ObjectID1 = reader.ReadUInt32();
                this.ObjectID2 = reader.ReadUInt32();
                base.actionName = Resources.da_Cancel_hero_revival;
            }
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            // The object string is built once, before the branch, because both views show it.
            string objId = formObjId(ObjectID1, ObjectID2);
            if (gameVer < 15)
            {
                // Below 15 the view is filed under Heroes, and the other branch files it under
                // Items. Both hide the object text when it equals groundID while keeping the ID as
                // the part's value.
                return new ActionText(ActionText.ActionKind.Heroes)
                {
                    parts = new List<ActionTextPart>
                    {
                        new ActionTextPart("("+id+")", BitConverter.ToString(BitConverter.GetBytes((Int16)this.id)), false),
                        new ActionTextPart(Resources.d_Cancel_hero_revival, "", false),
                        new ActionTextPart(objId == groundID? String.Empty : parseText(objId, null, param), objId, true)
                    },
                    debugInfo = "objectID: "+ objId
                };
            }
            else
            {
                return new ActionText(ActionText.ActionKind.Items)
                {
                    parts = new List<ActionTextPart>
                    {
                        new ActionTextPart("(" + id + ")", BitConverter.ToString(BitConverter.GetBytes((Int16)this.id)), false),
                        new ActionTextPart(Resources.d_Select_item, "", false),
                        new ActionTextPart(objId == groundID ? String.Empty : parseText(objId, null, param), objId, true)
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
                    // The early return stops the version-15 path from also writing the older
                    // two-ID layout below it.
                    if (gameVer >= 15)
                    {
                        writer.Write(unknown1);
                        writer.Write(this.ObjectID1);
                        writer.Write(this.ObjectID2);
                        return stream.ToArray();
                    }
                    // Older versions write only the two IDs, matching the constructor's eight-byte
                    // read.
                    writer.Write(this.ObjectID1);
                    writer.Write(this.ObjectID2);
                }
                return stream.ToArray();
            }
        }
    }
}
