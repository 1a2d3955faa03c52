/*
 * Reads, builds and writes the header in front of a compressed block: two sizes stored as 16-bit
 * or 32-bit values, a 32-bit checksum t1 and an optional 32-bit field t2. The reading constructor
 * works out the size width and whether t2 is present from the stream itself. The building
 * constructor takes both as flags, then computes t1 from CRC32 hashes of the header and the data.
 * Serialize writes back the layout those flags describe.
 */
using System.Collections.Generic;
using System.Data.HashFunction.CRCStandards;
using System.IO;

namespace EvmeRa.Data
{
    internal class DataHeader
    {
        public uint compressedSize { get; private set; }
        public uint decompressedSize { get; private set; }
        internal bool isT2;
        internal bool isUint;
        private uint t1;
        private uint t2;

        /// <summary>
        /// The sizes arrive as ushort even when isUint is set, and t2 is never assigned here, so a
        /// header built with isT2 writes zero for t2.
        /// </summary>
        internal DataHeader(ushort compressedSize, ushort decompressedSize, byte[] CompressData, bool isUint, bool isT2)
        {
            this.compressedSize = compressedSize;
            this.decompressedSize = decompressedSize;
            this.isT2 = isT2;
            this.isUint = isUint;
            byte[] checksumData = new byte[8];
            System.Array.Copy(CompressData, 0, checksumData, 0, 8);
            byte[] crc32Data = new byte[8 + CompressData.Length];
            //Copy compressed data over
            System.Array.Copy(CompressData, 0, crc32Data, 0, CompressData.Length);

            // t1 must be zero before Serialize so the header hash covers a zeroed checksum field;
            // t1 gets its real value only afterwards.
            t1 = 0;
            CRC32 crc32Caller = new CRC32();
            byte[] data = Serialize();
            uint crc32_1 = System.BitConverter.ToUInt32(crc32Caller.ComputeHash(data), 0);
            uint crc32_2 = System.BitConverter.ToUInt32(crc32Caller.ComputeHash(CompressData), 0);
            // The high half is the data CRC's high 16 bits XOR its low 16 bits, and the low half
            // is the header CRC's two halves XORed. Example: data CRC 0x12345678 gives 0x444C0000
            // and header CRC 0xAABBCCDD gives 0x00006666, so t1 is 0x444C6666.
            var dataCrcHigh = (crc32_2 ^ crc32_2 << 16) & 0xFFFF0000;
            var headerCrcLow = (crc32_1 ^ crc32_1 >> 16) & 0x0000FFFF;
            t1 = dataCrcHigh | headerCrcLow;
        }

        internal DataHeader(BinaryReader reader)
        {
            var sPos = reader.BaseStream.Position;
            compressedSize = reader.ReadUInt16();
            decompressedSize = reader.ReadUInt16();
            // A 16-bit decompressed size of zero marks the 32-bit layout, so the reader rewinds to
            // the header start and rereads both sizes as uint.
            if (decompressedSize == 0)
            {
                isUint = true;
                reader.BaseStream.Position = sPos;
                compressedSize = reader.ReadUInt32();
                decompressedSize = reader.ReadUInt32();
            }
            t1 = reader.ReadUInt32();
            List<string> t2Markers = new List<string>();
            t2Markers.Add("08-1D");
            t2Markers.Add("08-5B");
            t2Markers.Add("08-99");
            t2Markers.Add("08-D7");
            t2Markers.Add("18-19");
            t2Markers.Add("18-57");
            t2Markers.Add("18-95");
            t2Markers.Add("18-D3");
            t2Markers.Add("28-15");
            t2Markers.Add("28-53");
            t2Markers.Add("28-91");
            t2Markers.Add("28-CF");
            t2Markers.Add("38-11");
            t2Markers.Add("38-4F");
            t2Markers.Add("38-8D");
            t2Markers.Add("38-CB");
            t2Markers.Add("48-0D");
            t2Markers.Add("48-4B");
            t2Markers.Add("48-89");
            t2Markers.Add("48-C7");
            t2Markers.Add("58-09");
            t2Markers.Add("58-47");
            t2Markers.Add("58-85");
            t2Markers.Add("58-C3");
            t2Markers.Add("68-05");
            t2Markers.Add("68-43");
            t2Markers.Add("68-81");
            t2Markers.Add("68-DE");
            t2Markers.Add("78-01");
            t2Markers.Add("78-5E");
            t2Markers.Add("78-9C");
            t2Markers.Add("78-DA");
            // Peeks at the two bytes after t1 as hyphenated hex text without consuming them; any
            // pair not in the list means a 4-byte t2 field comes first.
            var tmp = System.BitConverter.ToString(reader.ReadBytes(2));
            reader.BaseStream.Position = reader.BaseStream.Position - 2;
            if (!t2Markers.Contains(tmp))
            {
                t2 = reader.ReadUInt32();
                isT2 = true;
            }
        }

        /// <summary>
        /// When isUint is false, each size is written as its low 16 bits.
        /// </summary>
        internal byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    if (isUint)
                    {
                        writer.Write(compressedSize);
                        writer.Write(decompressedSize);
                    }
                    else
                    {
                        writer.Write((ushort)compressedSize);
                        writer.Write((ushort)decompressedSize);
                    }
                    writer.Write(t1);
                    if (isT2)
                        writer.Write(t2);
                }
                return ms.ToArray();
            }
        }
    }
}
