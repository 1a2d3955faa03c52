/*
 * Parses the fixed replay header from a reader, keeps every field, and writes them back in the
 * same order. The fields after the block count depend on headersize. A size of 64 reads two 16-bit
 * values, and a size of 68 reads a four-byte identifier and a 32-bit version. UpdateSizes stores
 * new sizes and a new block count, then recomputes the CRC over the serialized header. Because of
 * this, the CRC is only valid after UpdateSizes runs, and it must run after any other field
 * changes.
 */
using System;
using System.Data.HashFunction.CRCStandards;
using System.IO;

namespace EvmeRa.PatchVer;

public class Header
{
    private string gameName;

    private uint compressedFileSize;

    private uint replayHeaderVer;

    private uint decompressedDataSize;

    private ushort t1;

    private ushort gameType;

    private uint headerCRC;

    private StringData sd_varId;

    public uint headersize { get; private set; }

    public uint blockCount { get; private set; }

    public uint verNumber { get; internal set; }

    public ushort buildNum { get; set; }

    public uint gameLength { get; private set; }

    private string varId => sd_varId?.text;

    public bool IsTFT
    {
        get
        {
            string varId = this.varId;
            // Accepts the identifier in either byte order. It is null for a 64-byte header, so
            // IsTFT is false there.
            if (varId != null && (varId == "W3XP" || varId == "PX3W"))
            {
                return true;
            }
            return false;
        }
    }

    internal Header(BinaryReader reader)
    {
        gameName = new string(reader.ReadChars(28));
        headersize = reader.ReadUInt32();
        compressedFileSize = reader.ReadUInt32();
        replayHeaderVer = reader.ReadUInt32();
        decompressedDataSize = reader.ReadUInt32();
        blockCount = reader.ReadUInt32();
        // The size matches the bytes written: 28 name chars plus five uints is 48 bytes. Adding 4
        // (64 layout) or 8 (68 layout), then the final 12 bytes, gives 64 or 68, assuming
        // single-byte name characters. Any other size reads neither variant field.
        switch (headersize)
        {
            case 64u:
                t1 = reader.ReadUInt16();
                verNumber = reader.ReadUInt16();
                break;
            case 68u:
                sd_varId = ByteFunctions.GetString(reader.ReadBytes(4));
                verNumber = reader.ReadUInt32();
                break;
        }
        buildNum = reader.ReadUInt16();
        gameType = reader.ReadUInt16();
        gameLength = reader.ReadUInt32();
        headerCRC = reader.ReadUInt32();
        // A zero size overwrites the name, version fields and type with fixed values. The sizes,
        // block count, game length and CRC read from the stream are kept.
        if (headersize == 0)
        {
            gameName = "Warcraft III recorded game\u001a\0";
            headersize = 68u;
            replayHeaderVer = 1u;
            sd_varId = new StringData("PX3W");
            buildNum = 6112;
            gameType = 32768;
            verNumber = 10032u;
        }
    }

    public byte[] Serialize()
    {
        using MemoryStream memoryStream = new MemoryStream();
        using BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
        binaryWriter.Write(gameName.ToCharArray());
        binaryWriter.Write(headersize);
        binaryWriter.Write(compressedFileSize);
        binaryWriter.Write(replayHeaderVer);
        binaryWriter.Write(decompressedDataSize);
        binaryWriter.Write(blockCount);
        switch (headersize)
        {
            case 64u:
                binaryWriter.Write(t1);
                // Truncates to 16 bits, mirroring the 16-bit read for this layout.
                binaryWriter.Write((ushort)verNumber);
                break;
            case 68u:
                binaryWriter.Write(sd_varId?.content);
                binaryWriter.Write(verNumber);
                break;
        }
        binaryWriter.Write(buildNum);
        binaryWriter.Write(gameType);
        binaryWriter.Write(gameLength);
        binaryWriter.Write(headerCRC);
        return memoryStream.ToArray();
    }

    internal void UpdateSizes(uint decompressedDataSize, uint compressedFileSize, uint blockCount)
    {
        this.decompressedDataSize = decompressedDataSize;
        this.compressedFileSize = compressedFileSize;
        this.blockCount = blockCount;
        // Zeroing the CRC first makes the hash cover the header with a zero CRC field. The first
        // four bytes of the CRC32 hash then become the new value through BitConverter.
        headerCRC = 0u;
        headerCRC = BitConverter.ToUInt32(new CRC32().ComputeHash(Serialize()), 0);
    }
}
