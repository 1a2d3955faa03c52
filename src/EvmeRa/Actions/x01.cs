/*
 * Defines the action records for pause, resume, game-speed change, save and id 0x07. Each is built
 * from a BinaryReader and passes its fixed id, timeline and display name to ActionBlock. Pause and
 * resume read no payload bytes. The others read one field each, and their Serialize appends it
 * after whatever the base returns, so a record round-trips in read order. Only pause and resume
 * override the text view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using EvmeRa.Properties;

namespace EvmeRa.Actions
{
    class x01 : ActionBlock
    {
        /// <summary>
        /// Consumes nothing from reader, so the stream position after construction is the same as
        /// before, and Serialize is left to the base.
        /// </summary>
        public x01(BinaryReader reader, int timeline)
            : base(0x01, timeline, false, Resources.da_Pause)
        {

        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            // The first part shows the decimal id in brackets, with the id's bytes in hex as its
            // second field; for id 1 on a little-endian machine this gives "(1)" and "01-00".
            return new ActionText(ActionText.ActionKind.Pause) {
                parts = new List<ActionTextPart> {
                    new ActionTextPart("(" + id.ToString() + ")", BitConverter.ToString(BitConverter.GetBytes((short)id))),
                    new ActionTextPart(Resources.d_Set_Pause)
                }
            };
        }
    }

    class x02 : ActionBlock
    {
        public x02(BinaryReader reader, int timeline)
            : base(0x02, timeline, false, Resources.da_Resume)
        {

        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            // Resume uses the Pause kind too, so both records fall under the same kind in the
            // view.
            return new ActionText(ActionText.ActionKind.Pause) {
                parts = new List<ActionTextPart> {
                    new ActionTextPart("(" + id.ToString() + ")", BitConverter.ToString(BitConverter.GetBytes((short)id))),
                    new ActionTextPart(Resources.d_Set_Resume)
                },
            };
        }
    }

    class x03 : ActionBlock
    {
        private byte game_speed { get; set; }

        public x03(BinaryReader reader, int timeline)
            : base(0x03, timeline, false, Resources.da_ChangeGameSpeed)
        {
            // Exactly one byte follows for this record, and Serialize writes it back as a single
            // byte in the same place.
            game_speed = reader.ReadByte();
        }

        internal override byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream()) {
                using (BinaryWriter writer = new BinaryWriter(ms)) {
                    byte[] baseBytes = base.Serialize();
                    if (baseBytes != null) {
                        writer.Write(baseBytes);
                    }
                    writer.Write(game_speed);
                }
                return ms.ToArray();
            }
        }
    }

    class x06 : ActionBlock
    {
        private StringData sd_game_name;
        private string game_name
        {
            get
            {
                return sd_game_name != null ? sd_game_name.text : null;
            }
        }

        public x06(BinaryReader reader, int timeline)
            : base(0x06, timeline, false, Resources.da_SaveGame)
        {
            // The reader is advanced by however many bytes ByteFunctions.GetString takes; the view
            // side uses the StringData's text and Serialize writes its content.
            sd_game_name = ByteFunctions.GetString(reader);
        }

        internal override byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream()) {
                using (BinaryWriter writer = new BinaryWriter(ms)) {
                    byte[] baseBytes = base.Serialize();
                    if (baseBytes != null) {
                        writer.Write(baseBytes);
                    }
                    writer.Write(sd_game_name != null ? sd_game_name.content : null);
                }
                return ms.ToArray();
            }
        }
    }

    class x07 : ActionBlock
    {
        private uint unknown { get; set; }

        /// <summary>
        /// No display name is passed, unlike the other records here.
        /// </summary>
        public x07(BinaryReader reader, int timeline)
            : base(0x07, timeline, false, null)
        {
            unknown = reader.ReadUInt32();
        }

        internal override byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream()) {
                using (BinaryWriter writer = new BinaryWriter(ms)) {
                    byte[] baseBytes = base.Serialize();
                    if (baseBytes != null) {
                        writer.Write(baseBytes);
                    }
                    writer.Write(unknown);
                }
                return ms.ToArray();
            }
        }
    }
}
