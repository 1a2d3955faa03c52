/*
 * Reads and writes the game start record that closes the decoded header data: a fixed marker, a
 * stored length, one slot record per slot, then the random seed and two single-byte settings.
 * Serialize writes these fields back in the same order the constructor read them.
 */
using System.Collections.Generic;
using System.IO;

namespace EvmeRa.Model.Data
{
    public class GameStartRecord
    {
        public List<SlotRecord> slotsRecord { get; private set; }

        public uint randomSeed { get; private set; }

        private byte recordId;
        private ushort length;
        private byte slotCount;
        private byte selectMode;
        private byte startSpotCount;

        internal GameStartRecord(BinaryReader reader)
        {
            recordId = reader.ReadByte();
            // A first byte other than 0x19 means the reader is not at this record, so parsing
            // stops with an exception.
            if(recordId != 0x19)
            {
                throw new System.Exception("Parsing error: GameStartRecord");
            }
            length = reader.ReadUInt16();
            slotCount = reader.ReadByte();
            slotsRecord = new List<SlotRecord>();
            for(int i = 0; i < slotCount; i++)
            {
                // Each slot record is given its zero-based position in the list.
                slotsRecord.Add(new SlotRecord(reader,i));
            }
            randomSeed = reader.ReadUInt32();
            selectMode = reader.ReadByte();
            startSpotCount = reader.ReadByte();
        }

        internal byte[] Serialize()
        {
            using (MemoryStream m = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(m))
                {
                    writer.Write(recordId);
                    // The length read at parse time is written back as it was, and is not
                    // recomputed from the current slot data.
                    writer.Write(length);
                    writer.Write(slotCount);
                    if (slotsRecord != null)
                    {
                        foreach (var slot in slotsRecord)
                        {
                            writer.Write(slot.Serialize());
                        }
                    }
                    
                    writer.Write(randomSeed);
                    writer.Write(selectMode);
                    writer.Write(startSpotCount);
                    return m.ToArray();
                }
            }
        }
    }
}
