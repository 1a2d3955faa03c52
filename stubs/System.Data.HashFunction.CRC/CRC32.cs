// Stand-in for System.Data.HashFunction.CRCStandards.CRC32 (package not served):
// the standard IEEE CRC-32, computed by System.IO.Hashing, as 4 bytes little-endian.
namespace System.Data.HashFunction.CRCStandards
{
    public class CRC32
    {
        public byte[] ComputeHash(byte[] data) => System.IO.Hashing.Crc32.Hash(data);
    }
}
