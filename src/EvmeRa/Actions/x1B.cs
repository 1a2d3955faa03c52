/*
 * Reads action 0x1B as one byte and two 32-bit object IDs, writes them back after the base data,
 * and for gameVer below 15 renders a select-item line naming the object. The stored gameVer
 * decides the base flag, the action name, whether a view is produced and which write path
 * Serialize takes. Both read paths consume the same nine bytes.
 */
using System;
using System.Collections.Generic;
using EvmeRa.Properties;

namespace EvmeRa.Actions
{
    //007*
    //10303:
    //15603:  SelectItemFromGround
    internal class x1B : ActionBlock
    {
        byte unknown1 { get; set; }     //00
        uint ObjectID1 { get; set; }
        uint ObjectID2 { get; set; } 
        private uint gameVer;

        /// <summary>
        /// The third base argument is true only for gameVer below 15: version 14 passes true and
        /// version 15 passes false.
        /// </summary>
        internal x1B(System.IO.BinaryReader reader, uint gameVer, int timeline)
            : base(0x1B, timeline, gameVer < 15)
        {
            this.gameVer = gameVer;
            if (gameVer >= 15)
            {
                unknown1 = reader.ReadByte();
                ObjectID1 = reader.ReadUInt32();
                ObjectID2 = reader.ReadUInt32();
            }
            else
            {
                this.unknown1 = reader.ReadByte();
                this.ObjectID1 = reader.ReadUInt32();
                this.ObjectID2 = reader.ReadUInt32();
                base.actionName = Resources.da_SelectItemFromGround;
            }
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            // For gameVer 15 and later no view is built, and null is returned.
            if (gameVer < 15)
            {
                // formObjId joins the two 32-bit IDs into the string that is compared with
                // groundID and passed to parseText.
                string objId = formObjId(ObjectID1, ObjectID2);
                // The first part pairs the id in parentheses with its 16-bit value as hex bytes,
                // e.g. 0x1B gives 1B-00 on little-endian hardware. When the object string equals
                // groundID, the third part shows no text but still carries the ID as its value.
                return new ActionText(ActionText.ActionKind.Items)
                {
                    parts = new List<ActionTextPart>
                    {
                        new ActionTextPart("("+id+")", BitConverter.ToString(BitConverter.GetBytes((Int16)this.id)), false),
                        new ActionTextPart(Resources.d_Select_item, "", false),
                        new ActionTextPart(objId == groundID? String.Empty : parseText(objId, null, param), objId, true)
                    },
                    debugInfo = "objectID: "+ objId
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

                    // Both branches write the byte, ID1 and ID2 in read order, so the output is
                    // the base data plus nine bytes either way.
                    if (this.gameVer >= 15)
                    {
                        writer.Write(unknown1);
                        writer.Write(ObjectID1);
                        writer.Write(ObjectID2);
                        return stream.ToArray();
                    }
                    writer.Write(this.unknown1);
                    writer.Write(this.ObjectID1);
                    writer.Write(this.ObjectID2);
                }
                return stream.ToArray();
            }
        }
    }
}
