/*
 * Reads one player slot as nine consecutive bytes and writes the same nine bytes back in the same
 * order. The raw race byte is kept next to the Race value mapped from it, so Serialize reproduces
 * the input.
 */
using System.IO;

namespace EvmeRa.Model.Data
{
    public class SlotRecord
    {
        public byte playerId { get; private set; }
        public byte slot_status { get; private set; }
        public byte team_number { get; private set; }
        public byte color { get; private set; }

        public Race race { get; private set; }
        public byte comp_strength { get; private set; }
        public byte handicap { get; private set; }

        /// <summary>
        /// Supplied by the caller rather than read from the stream, and not written by Serialize.
        /// </summary>
        public int slotNumber { get; private set; }

        private byte map_downloaded_percent;
        private byte comp_flag;
        /// <summary>
        /// Raw race byte, stored so Serialize writes back exactly what was read instead of
        /// converting race back.
        /// </summary>
        private byte _race;

        internal SlotRecord(BinaryReader reader, int slotNumber)
        {
            this.slotNumber = slotNumber;
            playerId = reader.ReadByte();
            map_downloaded_percent = reader.ReadByte();
            slot_status = reader.ReadByte();
            comp_flag = reader.ReadByte();
            team_number = reader.ReadByte();
            color = reader.ReadByte();
            _race = reader.ReadByte();
            race = Functions.GetRace(_race);
            comp_strength = reader.ReadByte();
            handicap = reader.ReadByte();
        }

        /// <summary>
        /// The write order must match the constructor's read order for a read-then-write round trip
        /// to hold.
        /// </summary>
        internal byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    writer.Write(playerId);
                    writer.Write(map_downloaded_percent);
                    writer.Write(slot_status);
                    writer.Write(comp_flag);
                    writer.Write(team_number);
                    writer.Write(color);
                    writer.Write(_race);
                    writer.Write(comp_strength);
                    writer.Write(handicap);
                }
                return ms.ToArray();
            }
        }
    }
}
