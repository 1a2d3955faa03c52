using System.Collections.Generic;
using System.IO;

namespace EvmeRa
{
    public static class ByteFunctions
    {
        /// <summary>Reads a 0-terminated string.</summary>
        public static StringData GetString(BinaryReader reader)
        {
            List<byte> bytes = new List<byte>();
            while (reader.BaseStream.Position < reader.BaseStream.Length)
            {
                byte b = reader.ReadByte();
                bytes.Add(b);
                if (b == 0)
                {
                    break;
                }
            }
            return new StringData(bytes.ToArray());
        }

        /// <summary>A string of fixed raw bytes.</summary>
        public static StringData GetString(byte[] data)
        {
            return new StringData(data);
        }

        /// <summary>Decodes the replay's encoded string: each block of 8 bytes starts with a mask; a byte whose mask bit is clear was stored +1.</summary>
        public static byte[] GetDecodedString(byte[] data)
        {
            List<byte> decoded = new List<byte>();
            int length = System.Array.IndexOf(data, (byte)0);
            if (length < 0)
            {
                length = data.Length;
            }
            for (int pos = 0; pos < length; pos += 8)
            {
                byte mask = data[pos];
                for (int j = 1; j < 8 && pos + j < length; j++)
                {
                    decoded.Add((mask & (1 << j)) == 0 ? (byte)(data[pos + j] - 1) : data[pos + j]);
                }
            }
            return decoded.ToArray();
        }

        /// <summary>The exact inverse of <see cref="GetDecodedString"/>, with the terminating 0.</summary>
        public static byte[] GetEncodedString(byte[] data)
        {
            List<byte> encoded = new List<byte>();
            for (int pos = 0; pos < data.Length; pos += 7)
            {
                byte mask = 1;
                List<byte> block = new List<byte>();
                for (int j = 0; j < 7 && pos + j < data.Length; j++)
                {
                    byte b = data[pos + j];
                    if (b % 2 == 0)
                    {
                        block.Add((byte)(b + 1));
                    }
                    else
                    {
                        block.Add(b);
                        mask |= (byte)(1 << (j + 1));
                    }
                }
                encoded.Add(mask);
                encoded.AddRange(block);
            }
            encoded.Add(0);
            return encoded.ToArray();
        }

        /// <summary>The index of the first occurrence of pattern in data at or after start, or -1.</summary>
        public static int IndexOf(byte[] data, byte[] pattern, int start)
        {
            for (int i = start; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
