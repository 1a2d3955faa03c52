/*
 * Reads a map signal, action 0x68. Before gameVer 7, four unsigned 32-bit values come first; then,
 * for every version, an x and a y coordinate as 32-bit floats and one more 32-bit value. The view
 * shows the point formatted by formXY under MinimapClicks. Serialize writes the fields back in the
 * same order under the same version test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvmeRa;
using EvmeRa.Properties;

namespace EvmeRa.Actions
{
    //007+
    internal class x68MapSignal : ActionBlock
    {
        float x, y;
        uint unknown;

        uint unknown1 { get; set; }
        uint unknown2 { get; set; }
        uint unknown3 { get; set; }
        uint unknown4 { get; set; }
        private uint gameVer;

        public x68MapSignal(System.IO.BinaryReader reader, uint gameVer, int timeline)
            : base(0x68, timeline, false)  
        {
            this.gameVer = gameVer;
            // Older versions have sixteen extra leading bytes, so a version 6 block is 28 payload
            // bytes and a version 7 block is 12. Only versions from 7 get the minimap signals name
            // here.
            if (gameVer < 7)
            {
                this.unknown1 = reader.ReadUInt32();
                this.unknown2 = reader.ReadUInt32();
                this.unknown3 = reader.ReadUInt32();
                this.unknown4 = reader.ReadUInt32();
            }
            else
                base.actionName = Resources.da_MinimapSignals;

            // The coordinates follow the optional prefix, so reading them before it would misplace
            // every field.
            this.x = reader.ReadSingle();
            this.y = reader.ReadSingle();
            this.unknown = reader.ReadUInt32();
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            // formXY turns the two floats into the text used both in the visible part and in
            // debugInfo.
            string xy = formXY(x, y);
            return new ActionText(ActionText.ActionKind.MinimapClicks)
            {
                parts = new List<ActionTextPart>
                {
                    new ActionTextPart("("+id+")", BitConverter.ToString(BitConverter.GetBytes((Int16)this.id)), false),
                    new ActionTextPart(Resources.d_Signal, "", false),
                    new ActionTextPart("at " + xy, "", false)
                },
                debugInfo = "xy: [" + xy +"]"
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
                    
                    // The same threshold as the constructor keeps the prefix present or absent in
                    // step with what was read.
                    if (this.gameVer < 7)
                    {
                        writer.Write(this.unknown1);
                        writer.Write(this.unknown2);
                        writer.Write(this.unknown3);
                        writer.Write(this.unknown4);
                    }

                    writer.Write(this.x);
                    writer.Write(this.y);
                    writer.Write(this.unknown);
                }
                return stream.ToArray();
            }
        }
    }
}
