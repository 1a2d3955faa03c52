/*
 * Reads action 0x6B as three strings decoded by ByteFunctions.GetString followed by a signed
 * 32-bit value. It shows them together on one debug line and writes the strings' stored content
 * and the value back after the base data, in read order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EvmeRa;

namespace EvmeRa.Actions
{
    //10303
    internal class x6B : ActionBlock
    {
        StringData sd_buff_name, sd_categoty_name, sd_mark;
        /// <summary>
        /// Each accessor returns null if its string data is missing.
        /// </summary>
        string buff_name { get { return sd_buff_name?.text; } }
        string categoty_name { get { return sd_categoty_name?.text; } }
        string mark { get { return sd_mark?.text; } } 
        int value;

        //(Add_10%_Attack_bonus) | (Sell_Summoning_Bell) => Mark_item!66
        internal x6B(System.IO.BinaryReader reader, int timeline)
            : base(0x6B, timeline, false)
        {
            this.sd_buff_name = ByteFunctions.GetString(reader);
            this.sd_categoty_name = ByteFunctions.GetString(reader);
            this.sd_mark = ByteFunctions.GetString(reader);
            // The integer comes after all three strings, so its position in the stream depends on
            // their decoded lengths.
            this.value = reader.ReadInt32();
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            // The text takes the form buff >> category, a line break, then mark => value;. With
            // buff A, category B, mark C and value 5 it reads A >> B, then a new line with C =>
            // 5;.
            return new ActionText(ActionText.ActionKind.Debug)
            {
                parts = new List<ActionTextPart>
                {
                    new ActionTextPart("("+id+")", BitConverter.ToString(BitConverter.GetBytes((Int16)this.id)), false),
                    new ActionTextPart(String.Format("{0} >> {1}{2}{3} => {4};", this.buff_name, this.categoty_name, Environment.NewLine, this.mark, this.value), "", false)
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

                    // Each string's content, not its text, is written, in the order the strings
                    // were read.
                    writer.Write(this.sd_buff_name?.content);
                    writer.Write(this.sd_categoty_name?.content);
                    writer.Write(this.sd_mark?.content);
                    writer.Write(this.value);
                }
                return stream.ToArray();
            }
        }
    }
}
