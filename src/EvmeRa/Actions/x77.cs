/*
 * Reads action 0x77 as a fixed 13-byte payload; its Serialize returns null instead of producing
 * any bytes.
 */
using EvmeRa;

namespace EvmeRa.Actions
{
    //15603: map testing
    internal class x77 : ActionBlock
    {
        internal x77(System.IO.BinaryReader reader, int timeline)
            : base(0x77, timeline, false)
        {
            unknown = reader.ReadBytes(13);
        }

        byte[] unknown { get; set; }   

        internal override byte[] Serialize()
        {
            return null;
        }
    }
}
