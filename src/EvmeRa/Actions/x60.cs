/*
 * Reads action 0x60 as two unsigned 32-bit values followed by a string decoded by
 * ByteFunctions.GetString, and exposes the string's text. It writes the two values and the
 * string's stored content back after the base data.
 */
using System.Linq;
using System.Text;
using EvmeRa;

namespace EvmeRa.Actions
{
    //10303: 
    internal class x60 : ActionBlock
    {
        uint unknown1 { get; set; }     //0
        uint unknown2 { get; set; }     //0
        StringData sd_unknown3;
        /// <summary>
        /// Returns null when no string data was read.
        /// </summary>
        public string unknown3 { get { return sd_unknown3?.text; } }

        internal x60(System.IO.BinaryReader reader, int timeline)
            : base(0x60, timeline, false)
        {
            this.unknown1 = reader.ReadUInt32();
            this.unknown2 = reader.ReadUInt32();
            this.sd_unknown3 = ByteFunctions.GetString(reader);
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

                    writer.Write(this.unknown1);
                    writer.Write(this.unknown2);
                    // The string's content is written rather than its text, so the bytes written
                    // are those held by the StringData.
                    writer.Write(this.sd_unknown3?.content);
                }
                return stream.ToArray();
            }
        }
    }
}
