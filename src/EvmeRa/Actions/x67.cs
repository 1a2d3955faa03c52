/*
 * Reads action 0x67, whose layout depends on gameVer. Before version 7 it carries three unsigned
 * 32-bit values and is named as minimap signals; from version 7 it has no payload and is named as
 * opening the builds menu. Serialize writes the three values back only under the same version
 * test. GenerateActionView shows the builds-menu text under Builds whatever the version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvmeRa;
using EvmeRa.Properties;

namespace EvmeRa.Actions
{
    //007*   (+007)
    //16003:  Open_Builds_Menu
    internal class x67 : ActionBlock
    {
        uint unknown1 { get; set; }     //
        uint unknown2 { get; set; }     //
        uint unknown3 { get; set; }     //
        private uint gameVer;

        /// <summary>
        /// The base flag is true from version 7 on; version 6, for example, passes false.
        /// </summary>
        public x67(System.IO.BinaryReader reader, uint gameVer, int timeline)
            : base(0x67, timeline, gameVer >= 7)  
        {
            this.gameVer = gameVer;
            // Version 6 consumes twelve bytes here; version 7 consumes none.
            if (gameVer < 7u)
            {
                this.unknown1 = reader.ReadUInt32();
                this.unknown2 = reader.ReadUInt32();
                this.unknown3 = reader.ReadUInt32();
                base.actionName = Resources.da_MinimapSignals;
            }
            else
                base.actionName = Resources.d_Open_Builds_Menu;
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            return new ActionText(ActionText.ActionKind.Builds)
            {
                parts = new List<ActionTextPart>
                {
                    new ActionTextPart("("+id+")", BitConverter.ToString(BitConverter.GetBytes((Int16)this.id)), false),
                    new ActionTextPart(Resources.d_Open_Builds_Menu, "", false)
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
                    
                    // This guard mirrors the constructor, so a version 7 block writes only the
                    // base data.
                    if (this.gameVer < 7u)
                    {
                        writer.Write(this.unknown1);
                        writer.Write(this.unknown2);
                        writer.Write(this.unknown3);
                    }
                }
                return stream.ToArray();
            }
        }
    }
}
