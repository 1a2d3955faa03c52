/*
 * Holds one pair of 32-bit object ids read from a stream and writes them back in the same order,
 * giving an 8-byte record per object.
 */
using System.Linq;
using System.IO;

namespace EvmeRa.Actions
{
    class UBA_Objects
    {
        public uint objectID1;
        public uint objectID2;

        public UBA_Objects(BinaryReader reader)
        {
            objectID1 = reader.ReadUInt32();
            objectID2 = reader.ReadUInt32();
        }

        internal byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream()) {
                using (BinaryWriter writer = new BinaryWriter(ms)) {
                    writer.Write(objectID1);
                    writer.Write(objectID2);
                }
                // ToArray still works after the writer has closed the stream.
                return ms.ToArray();
            }
        }
    }
}
