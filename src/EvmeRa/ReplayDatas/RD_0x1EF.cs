/*
 * Reads only the block header: a 2-byte n and a 2-byte time increment. The constructor adds no
 * time slots, so the list holds only what other code puts in, and Serialize writes those slots
 * after the header.
 */
using EvmeRa.Model.Data;
using System.Collections.Generic;
using System.IO;

namespace EvmeRa.ReplayDatas
{
    /// <summary>A time slot block (0x1E, 0x1F): its length, the time it adds and the players' commands.</summary>
    public class RD_0x1EF : ReplayData
    {
        public ushort n { get; private set; }
        public ushort time_increment { get; private set; }
        public List<TimeSlot> timeSlots { get; private set; } = new List<TimeSlot>();

        internal RD_0x1EF(byte id, BinaryReader reader, int global_time) : base(id, global_time)
        {
            n = reader.ReadUInt16();
            time_increment = reader.ReadUInt16();
        }

        internal override byte[] Serialize()
        {
            using (var ms = new MemoryStream())
            {
                using (var bw = new BinaryWriter(ms))
                {
                    bw.Write(base.Serialize());
                    bw.Write(n);
                    bw.Write(time_increment);
                    foreach (var slot in timeSlots)
                    {
                        // A slot whose Serialize returns null is skipped and leaves no bytes,
                        // while n is written as it was read, not recounted from the slots.
                        byte[] data = slot.Serialize();
                        if (data != null)
                        {
                            bw.Write(data);
                        }
                    }
                }
                return ms.ToArray();
            }
        }
    }
}
