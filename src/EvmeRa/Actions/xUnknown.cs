using System.IO;

namespace EvmeRa.Actions
{
    /// <summary>A command the parser does not know: the rest of the time slot's commands, kept as they are.</summary>
    class xUnknown : ActionBlock
    {
        private byte[] rawData;

        internal xUnknown(byte id, uint gameVer, BinaryReader reader, ushort length, int timeline)
            : base(id, timeline, false, Properties.Resources.da_Unknown)
        {
            rawData = reader.ReadBytes(length);
        }

        internal override byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    writer.Write(base.Serialize());
                    writer.Write(rawData);
                }
                return ms.ToArray();
            }
        }
    }
}
