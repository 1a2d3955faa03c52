/*
 * Holds one chat record, read from a binary stream together with a time value or built from a text
 * string, and written back in the same layout: player byte, 16-bit length, type byte, a 32-bit
 * mode unless the type is 16, then the message bytes.
 */
using System.IO;
using System.Text;

namespace EvmeRa.Model.Data
{
    public class ChatItem
    {
        private ushort length;

        private byte chatType;

        private StringData sd_message;

		public byte PlayerID { get; private set; }

		public uint chatMode { get; private set; }

		public int time { get; private set; }

		public string message => sd_message?.text;

        internal ChatItem(string message)
        {
            sd_message = ByteFunctions.GetString(Encoding.UTF8.GetBytes(message + "\0"));
            chatMode = 0u;
            chatType = 0x20;
            // Adds 5, matching the type byte plus the four-byte mode that Serialize writes for
            // type 0x20.
            length = (ushort)(sd_message.content.Length + 5);
        }

        internal ChatItem(BinaryReader reader, int time)
        {
            this.time = time;
            PlayerID = reader.ReadByte();
            length = reader.ReadUInt16();
            chatType = reader.ReadByte();
            // Type 16 records carry no mode field, so chatMode stays 0 and the message follows the
            // type byte.
            if (chatType != 16)
            {
                chatMode = reader.ReadUInt32();
            }
            sd_message = ByteFunctions.GetString(reader);
        }

        internal byte[] Serialize()
        {
            using MemoryStream memoryStream = new MemoryStream();
            using BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
            binaryWriter.Write(PlayerID);
            binaryWriter.Write(length);
            binaryWriter.Write(chatType);
            // Must mirror the reader's check, or the message bytes would shift by four.
            if (chatType != 16)
            {
                binaryWriter.Write(chatMode);
            }
            binaryWriter.Write(sd_message?.content);
            return memoryStream.ToArray();
        }
    }
}
