/*
 * Holds zlib helpers and a mapping from numeric race codes to Race values. CompressData compresses
 * a whole buffer at the fastest level into a zlib stream. DecompressData takes an exact byte count
 * from a reader and inflates those bytes in one call. Both GetRace overloads widen their argument
 * to int and share one switch.
 */
using System.IO;
using Ionic.Zlib;

namespace EvmeRa.Model.Data;

public static class Functions
{
    internal static byte[] CompressData(byte[] data)
    {
        using MemoryStream memoryStream = new MemoryStream();
        // The zlib stream is disposed before ToArray, so its final compressed bytes are in the
        // memory stream.
        using (ZlibStream zlibStream = new ZlibStream(memoryStream, CompressionMode.Compress, CompressionLevel.BestSpeed))
        {
            zlibStream.Write(data, 0, data.Length);
        }
        return memoryStream.ToArray();
    }

    internal static void DecompressData(BinaryReader data, int length, out byte[] outData)
    {
        byte[] array = data.ReadBytes(length);
        outData = ZlibStream.UncompressBuffer(array);
    }

    private static void CopyStream(Stream input, Stream output)
    {
        byte[] array = new byte[2000];
        int count;
        // Copies in 2000-byte chunks until Read returns zero, then flushes the output.
        while ((count = input.Read(array, 0, 2000)) > 0)
        {
            output.Write(array, 0, count);
        }
        output.Flush();
    }

    public static Race GetRace(uint race)
    {
        // A value above int.MaxValue wraps to a negative int and maps to Unknown.
        return _GetRace((int)race);
    }

    public static Race GetRace(byte race)
    {
        return _GetRace(race);
    }

    private static Race _GetRace(int race)
    {
        // Several codes share one race, so 1 and 65 both give Human. Codes not listed, including
        // 0, give Unknown.
        switch (race)
        {
            case 1:
            case 65:
                return Race.Human;
            case 2:
            case 66:
                return Race.Orc;
            case 4:
            case 68:
                return Race.Nightelf;
            case 8:
            case 72:
                return Race.Undead;
            case 10:
            case 16:
                return Race.Daemon;
            case 20:
            case 32:
            case 96:
                return Race.Random;
            case 40:
            case 64:
                return Race.Selectable;
            default:
                return Race.Unknown;
        }
    }
}
