/*
 * Reads action 0x7B as two 32-bit owner object IDs, a 16-bit action type code, 16-bit ability
 * flags and a 32-bit item ID, sixteen bytes in all, and writes them back in that order after the
 * base data. The item ID can be read within the assembly and the ability flags from derived
 * classes, but both are set only by this class.
 */
using System;
using System.Linq;
using EvmeRa;

namespace EvmeRa.Actions
{
    //007+
    internal class x7B : ActionBlock
    {
        uint owner_objectID1;
        uint owner_objectID2;
        UInt16 actionTypeCode;
        protected UInt16 abilityFlags { get; private set; }
        internal uint itemID { get; private set; }

        //(2A0D) x7B_[88 00 00 00] [ ACTION ] 02 00/10 00 ITEM TYPE PARAM X Y
        public x7B(System.IO.BinaryReader reader, uint gameVer, int timeline, byte userId)
            : base(0x7B, timeline, false)
        {
            // Parsing is delegated to Create, which fills every field from the reader.
            this.Create(reader, gameVer, userId);
        }

        void Create(System.IO.BinaryReader reader, uint gameVer, byte userId)
        {
            this.owner_objectID1 = reader.ReadUInt32();
            this.owner_objectID2 = reader.ReadUInt32();
            this.actionTypeCode = reader.ReadUInt16();
            this.abilityFlags = reader.ReadUInt16();
            this.itemID = reader.ReadUInt32();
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

                    // Field order and widths must match Create: 4, 4, 2, 2 and 4 bytes.
                    writer.Write(this.owner_objectID1);
                    writer.Write(this.owner_objectID2);
                    writer.Write(this.actionTypeCode);
                    writer.Write(this.abilityFlags);
                    writer.Write(this.itemID);
                }
                return stream.ToArray();
            }
        }
    }
}
