/*
 * Keeps the first nine settings bytes as opaque data and exposes the 32-bit map checksum after
 * them, so the checksum can be changed and written back.
 */
using System.IO;

namespace EvmeRa.Model.Data;

public class GameSettings
{
    private byte[] t;

    public uint mapChecksum { get; set; }

    private long mapChecksum_Position { get; set; }

    internal GameSettings(BinaryReader reader)
    {
        t = reader.ReadBytes(9);
        mapChecksum_Position = reader.BaseStream.Position;
        // If the stream ends after the nine bytes, the checksum stays 0, yet Serialize still
        // writes four bytes for it.
        if (mapChecksum_Position < reader.BaseStream.Length)
        {
            mapChecksum = reader.ReadUInt32();
        }
    }

    internal byte[] Serialize()
    {
        using MemoryStream memoryStream = new MemoryStream();
        using BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
        binaryWriter.Write(t);
        binaryWriter.Write(mapChecksum);
        return memoryStream.ToArray();
    }
}
