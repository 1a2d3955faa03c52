/*
 * Wraps a chat item built elsewhere, since the constructor takes no reader. Serialize writes the
 * base record bytes and then the chat item's own serialized bytes.
 */
using EvmeRa.Model.Data;
using System.IO;

namespace EvmeRa.ReplayDatas
{
    /// <summary>A chat message.</summary>
    public class RD_0x20 : ReplayData
    {
        public ChatItem chat { get; private set; }

        internal RD_0x20(ChatItem chat, int global_time) : base(0x20, global_time)
        {
            this.chat = chat;
        }

        internal override byte[] Serialize()
        {
            using (var ms = new MemoryStream())
            {
                using (var bw = new BinaryWriter(ms))
                {
                    bw.Write(base.Serialize());
                    bw.Write(chat.Serialize());
                }
                return ms.ToArray();
            }
        }
    }
}
