using System.IO;

namespace EvmeRa.ReplayDatas
{
    /// <summary>A padding byte after the last record.</summary>
    public class RD_0x00 : ReplayData
    {
        internal RD_0x00(BinaryReader reader, int global_time) : base(0x00, global_time)
        {
        }
    }
}
