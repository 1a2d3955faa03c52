/*
 * Reads action 0x69 as four unsigned 32-bit values and shows it as a continue-game line under
 * Pause. The four fields are the same in every version, but their order on the wire differs:
 * before gameVer 7 they arrive as C, D, A, B, and from 7 on as A, B, C, D. Serialize uses the same
 * switch, so each field goes back to the position it came from.
 */
using System;
using System.Collections.Generic;
using EvmeRa.Properties;

namespace EvmeRa.Actions
{
    //007?
    //16003:  Start_game
    internal class x69 : ActionBlock
    {
        uint gameVer;

        uint unknownA { get; set; }     //00 00 00 00
        uint unknownB { get; set; }     //00 00 00 00
        uint unknownC { get; set; }     //00 00 80 3F ? (3f=63)
        uint unknownD { get; set; }     //44 00 00 00 ? (0x44=64)

        public x69(System.IO.BinaryReader reader, uint gameVer, int timeline)
            : base(0x69, timeline, false)
        {
            this.gameVer = gameVer;
            // In a version 6 block the first four payload bytes land in unknownC; in version 7
            // they land in unknownA.
            if (gameVer < 7u)
            {
                this.unknownC = reader.ReadUInt32();
                this.unknownD = reader.ReadUInt32();
                this.unknownA = reader.ReadUInt32();
                this.unknownB = reader.ReadUInt32();
            }
            else
            {
                this.unknownA = reader.ReadUInt32();
                this.unknownB = reader.ReadUInt32();
                this.unknownC = reader.ReadUInt32();
                this.unknownD = reader.ReadUInt32();
            }
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            // The view shows no field values, only the fixed continue-game text and the id.
            return new ActionText(ActionText.ActionKind.Pause)
            {
                parts = new List<ActionTextPart>
                {
                    new ActionTextPart("("+id+")", BitConverter.ToString(BitConverter.GetBytes((Int16)this.id)), false),
                    new ActionTextPart(Resources.d_Continue_Game_B, "", false)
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
                    
                    // Writing the older order here keeps the payload of a version 6 block in its
                    // input order rather than regrouping it as A, B, C, D.
                    if (gameVer < 7u)
                    {
                        writer.Write(this.unknownC);
                        writer.Write(this.unknownD);
                        writer.Write(this.unknownA);
                        writer.Write(this.unknownB);
                    }
                    else
                    {
                        writer.Write(this.unknownA);
                        writer.Write(this.unknownB);
                        writer.Write(this.unknownC);
                        writer.Write(this.unknownD);
                    }
                }
                return stream.ToArray();
            }
        }
    }
}
