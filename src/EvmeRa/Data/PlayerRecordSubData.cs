/*
 * Reads and rebuilds one player record stored as a chain of tagged byte blocks. The reading
 * constructor takes an optional 0x0A header with a length byte, then a player ID, then optional
 * blocks, each taken only when a peek shows its tag: 0x12 name, 0x1A clan, 0x22 icon, 0x28 race,
 * and for version 10033 also 0x10 and 0x39 blocks. The second constructor fills the same fields
 * with fixed values from just an ID and a name. Serialize writes the fields back in the same
 * order, skips blocks whose tag field is zero, and recomputes the length byte.
 */
using System.IO;
using System.Linq;
using System.Text;

namespace EvmeRa.Data
{
    class PlayerRecordSubData
    {
        byte block_start;
        /// <summary>
        /// Serialize does not write this stored value back; it writes the actual length of the body
        /// it has just built.
        /// </summary>
        byte data_size;

        byte block_player;
        public byte playerID;

        byte block_name;
        byte nameLength;
        byte[] playerNameBytes;

        byte block_clan;
        byte clanLength;
        byte[] playerClanBytes;

        byte block_icon;
        byte iconLength;
        byte[] iconCode;

        byte block_race;
        byte raceLength;
        byte[] unknownBytes;
        byte[] racenameBytes;
        byte block_unknown;
        byte unknownLength;
        byte[] unknownBytes2;
        byte[] unknownBytes3;

        public string playerName;
        string clanName;
        string racename;

        internal PlayerRecordSubData(BinaryReader reader, uint ver)
        {
            block_start = reader.ReadByte();
            // Without the 0x0A header no length or player tag is read, so the first byte read here
            // is followed directly by the player ID.
            if (block_start == 0x0A)
            {
                data_size = reader.ReadByte();  //해당 데이터 (0x10 ~)의 총 크기 (data_size + 10 == size)
                block_player = reader.ReadByte();
            }

            playerID = reader.ReadByte();
            // A block that is absent leaves its tag field at zero, which is how Serialize knows to
            // skip it; at end of stream PeekChar returns -1, which matches no tag.
            if ((char)reader.PeekChar() == 0x12)
            {
                block_name = reader.ReadByte();
                nameLength = reader.ReadByte(); //0x4
                playerNameBytes = reader.ReadBytes(nameLength);
                playerName = Encoding.UTF8.GetString(playerNameBytes);
            }

            //TFT의 경우 데이터가 다르게 나옴.
            if ((char)reader.PeekChar() == 0x1A)
            {
                block_clan = reader.ReadByte();
                clanLength = reader.ReadByte(); //0x0
                playerClanBytes = reader.ReadBytes(clanLength);
                clanName = Encoding.UTF8.GetString(playerClanBytes);
            }

            if ((char)reader.PeekChar() == 0x22)
            {
                block_icon = reader.ReadByte();
                iconLength = reader.ReadByte(); //0x0
                iconCode = reader.ReadBytes(iconLength); //아이콘
            }

            if ((char)reader.PeekChar() == 0x28)
            {
                block_race = reader.ReadByte();
                // The race block has two bytes between its tag and its length byte; they are kept
                // as read so Serialize can write them back unchanged.
                unknownBytes = reader.ReadBytes(2);
                raceLength = reader.ReadByte(); //0x0
                racenameBytes = reader.ReadBytes(raceLength);
                racename = Encoding.UTF8.GetString(racenameBytes);
            }

            // TFT 스타트 데이터
            if (ver == 10033)
            {
                if ((char)reader.PeekChar() == 0x10)
                {
                    // These two bytes include the peeked 0x10 tag itself, so there is no separate
                    // tag field, and Serialize writes them back only when the array is non-empty.
                    unknownBytes3 = reader.ReadBytes(2);
                }

                if ((char)reader.PeekChar() == 0x39)
                {
                    block_unknown = reader.ReadByte();
                    unknownLength = reader.ReadByte();  //0x8? 0x4?
                    // Four bytes are read whatever unknownLength says, and three more when the
                    // length is zero or the fourth byte is nonzero. For example, length 8 with a
                    // last byte of 0 gives 4 bytes, while length 0 gives 7.
                    unknownBytes2 = reader.ReadBytes(4);    //0x0 or 0x31(49) 

                    //데이터가 더 있는 경우라면... -> 아마 데이터 구조가 다른 경우
                    //unknownLength가 0일 경우 앞 4바이트 라면 3바이트를 더 읽어와야 함
                    if (unknownLength == 0 || unknownBytes2[3] != 0)     //밸런스 모드 or Aladdin의 경우
                    {
                        unknownBytes2 = unknownBytes2.Concat(reader.ReadBytes(3)).ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// AI 생성을 위해 필요한 생성자
        /// </summary>
        /// <param name="playerID"></param>
        /// <param name="playerName"></param>
        /// <param name="ver"></param>
        internal PlayerRecordSubData(byte playerID, string playerName, uint ver)
        {
            // Setting the header to 0x0A makes Serialize write a length byte; the clan block
            // always holds the 4 bytes of "clan".
            block_start = 0x0A;
            block_player = 0x08;
            this.playerID = playerID;
            block_name = 0x12;
            nameLength = (byte)Encoding.UTF8.GetByteCount(playerName);
            playerNameBytes = Encoding.UTF8.GetBytes(playerName);

            block_clan = 0x1A;
            clanLength = 0x4;
            playerClanBytes = Encoding.UTF8.GetBytes("clan");

            block_icon = 0x22;
            iconLength = 0;
            iconCode = new byte[0];

            block_race = 0x28;
            unknownBytes = new byte[2] { 0x14, 0x32 };
            raceLength = 0;
            racenameBytes = new byte[0];


            //TFT
            if (ver == 10033)
            {
                // unknownLength stays 0 and unknownBytes3 stays null, so this record gets an
                // 8-byte zeroed 0x39 block and no 0x10 block.
                block_unknown = 0x39;
                unknownBytes2 = new byte[8];
            }
        }

        internal byte[] Serialize()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(block_start);

                    // The body goes to its own stream first so its length is known before the
                    // length byte that precedes it. For example, ID 1 and name "ab" with no other
                    // blocks give the body 08 01 12 02 61 62, which is 6 bytes, so the output is
                    // 0A 06 followed by those bytes.
                    using (MemoryStream recordStream = new MemoryStream())
                    {
                        using (BinaryWriter recordWriter = new BinaryWriter(recordStream))
                        {
                            if (block_start == 0x0A)
                            {
                                recordWriter.Write(block_player);
                            }
                            recordWriter.Write(playerID);

                            recordWriter.Write(block_name);
                            recordWriter.Write(nameLength);
                            // The name bytes are written only when the length is nonzero, so a
                            // zero-length name never touches the array.
                            if (nameLength > 0)
                            { 
                                recordWriter.Write(playerNameBytes);
                            }

                            //TFT의 경우
                            if (block_clan > 0)
                            {
                                recordWriter.Write(block_clan);
                                recordWriter.Write(clanLength);
                                recordWriter.Write(playerClanBytes);
                            }

                            if (block_icon > 0)
                            {
                                recordWriter.Write(block_icon);
                                recordWriter.Write(iconLength);
                                recordWriter.Write(iconCode);
                            }

                            if (block_race > 0)
                            {
                                recordWriter.Write(block_race);
                                recordWriter.Write(unknownBytes);
                                recordWriter.Write(raceLength);
                                recordWriter.Write(racenameBytes);
                            }

                            if (unknownBytes3?.Length > 0)
                                recordWriter.Write(unknownBytes3);

                            //TFT 스타트 데이터
                            if (block_unknown > 0)
                            {
                                recordWriter.Write(block_unknown);
                                recordWriter.Write(unknownLength);
                                recordWriter.Write(unknownBytes2);
                            }
                        }

                        byte[] recordData = recordStream.ToArray();

                        //start_data가 checksum의 시작 (만약 값이 있으면 10 (데이터 길이 + 2))
                        if (block_start == 0x0A)
                            writer.Write((byte)recordData.Length);
                        writer.Write(recordData);
                    }
                }

                return stream.ToArray();
            }
        }
    }
}
