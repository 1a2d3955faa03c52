/*
 * Parses one player's block of actions within a replay time step and writes it back. The
 * constructor reads a player byte and a 16-bit payload length and copies exactly that payload into
 * its own stream. ParseAction then turns the payload into ActionBlock objects one opcode at a time
 * until it is used up. Some parsers receive the action parsed just before them, and objects
 * gathered from all actions go to the first x18. Serialize rebuilds the layout from the actions'
 * own bytes.
 */
using EvmeRa.Actions;
using EvmeRa.Properties;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EvmeRa.Model.Data
{
    public class TimeSlot
    {
        public int time_increment { get; private set; }
        /// <summary>
        /// timeline is passed to every parsed action; time_increment is only stored.
        /// </summary>
        public int timeline { get; private set; }
        public byte playerId { get; private set; }
        public int size { get; private set; }
        public List<ActionBlock> actions { get; private set; }

        ushort length;
        uint gameVer;

        internal TimeSlot(BinaryReader reader, uint gameVer, int time_increment, int timeline)
        {
            this.gameVer = gameVer;
            actions = new List<ActionBlock>();
            this.time_increment = time_increment;
            this.timeline = timeline;
            playerId = reader.ReadByte();
            length = reader.ReadUInt16();

            // Total bytes this slot took in the stream: 1 player byte plus 2 length bytes plus the
            // payload, so a length of 10 gives 13.
            size = length + 3;

            // acts is the same list object as actions, so actions.LastOrDefault() in ParseAction
            // sees the actions already parsed here, and null for the first.
            List<ActionBlock> acts = actions;
            // Parsing from a copy of the payload keeps every parser inside this slot's bytes,
            // while the outer reader has already moved past them.
            using (MemoryStream ms = new MemoryStream(reader.ReadBytes(length)))
            {
                using (BinaryReader r = new BinaryReader(ms))
                {
                    while (r.BaseStream.Position < r.BaseStream.Length)
                    {
                        acts.Add(ParseAction(r));
                    }
                }
            }
            // Objects from GetObjects are collected from every action in parse order, including
            // the x18 itself; only the first x18 found receives the combined list.
            if (acts.Exists(f => f is x18))
            {
                List<ActionObject> objs = new List<ActionObject>();
                foreach (var v in acts)
                {
                    var _obj = v.GetObjects();
                    if (_obj != null)
                        objs.AddRange(_obj);
                }
                (acts.Find(f => f is x18) as x18).SetObjects(objs);
            }

        }

        private ActionBlock ParseAction(BinaryReader reader)
        {
            // The opcode byte is consumed here, so each parser starts at its own payload; cases
            // that build a plain ActionBlock read nothing more.
            byte act = reader.ReadByte();
            switch (act)
            {
                case 0x01: return new x01(reader, timeline);
                case 0x02: return new x02(reader, timeline);
                case 0x04://PauseGame// Pause the game.
                // 0x04 falls through to 0x05, so both become a payload-free block with the same
                // resource text.
                case 0x05: return new ActionBlock(act, timeline, false, Resources.da_ChangeGameSpeed);// Resume the game.
                case 0x03: return new x03(reader, timeline);
                case 0x06: return new x06(reader, timeline);
                case 0x07: return new x07(reader, timeline);
                case 0x10: return new x10(reader, gameVer, timeline, playerId, true);
                case 0x11: return new x11(reader, gameVer, timeline, playerId, true);
                case 0x12: return new x12(reader, gameVer, timeline, playerId, true);
                case 0x13: return new x13(reader, gameVer, timeline, playerId, true);
                case 0x14: return new x14(reader, gameVer, timeline, playerId, true);
                // Receives the action parsed just before it in this slot, or null when it is the
                // first.
                case 0x16: return new x16(reader, gameVer, timeline, actions.LastOrDefault());
                case 0x17: return new x17(reader, gameVer, timeline, true);
                case 0x18: return new x18(reader, gameVer, timeline, true);
                case 0x19: return new x19(reader, gameVer, timeline, playerId, actions.LastOrDefault());
                case 0x1A: return new x1A(reader, gameVer, timeline);
                case 0x1B: return new x1B(reader, gameVer, timeline);
                case 0x1C: return new x1C(reader, gameVer, timeline);
                case 0x1D: return new x1D(reader, gameVer, timeline);
                case 0x1E: return new x1E(reader, timeline);
                case 0x21: return new x21(reader, timeline);
                case 0x20://ChangeAllieOptions
                case 0x22://TransferResources
                case 0x23://MapTrigRelated
                case 0x24://HeroRelatedAbil_O
                case 0x25://SelectGroupHotkey
                case 0x26://BlizzControls3
                case 0x29://4-11RelatedCopy
                case 0x2A://MoreCopyOfHotkeys
                case 0x2B://BlizzControls2
                case 0x2C:
                case 0x2F://CameraScrollingWAoffset
                case 0x30://BlizzControls1
                case 0x31://MapTriggerMessage
                case 0x32:
                    // None of these opcodes read a payload here; all share one block type and
                    // resource text.
                    return new ActionBlock(act, timeline, false, Resources.da_Cheats);
                case 0x27://SetUnitForm
                case 0x28://SwapGroups
                case 0x2D:
                    return new x27_x28_x2D(act, reader, timeline);
                case 0x2E: return new x2E(reader, timeline);
                case 0x50: return new x50(reader, timeline);
                case 0x51: return new x51(reader, timeline);
                case 0x60: return new x60(reader, timeline);
                case 0x61: return new ActionBlock(act, timeline, true, Resources.da_ESC);
                case 0x62: return new x62(reader, timeline);
                // Before game version 7, 0x65 and 0x66 are taken as the opcode alone, with no
                // payload and null text.
                case 0x65: return gameVer >= 7 ? (ActionBlock)new x65(reader, timeline) : new ActionBlock(act, timeline, true, null);
                // Decimal opcodes from here: 102 to 107 are 0x66 to 0x6B, and 123 is 0x7B.
                case 102: return gameVer >= 7 ? (ActionBlock)new x66(reader, gameVer, timeline) : new ActionBlock(act, timeline, true, null);
                case 103: return new x67(reader, gameVer, timeline);
                case 104: return new x68MapSignal(reader, gameVer, timeline);
                case 105: return new x69(reader, gameVer, timeline);
                case 106: return new x6A(reader, timeline);
                case 107: return new x6B(reader, timeline);
                case 123: return new x7B(reader, gameVer, timeline, playerId);
                // Unrecognised opcodes receive the whole slot's payload length, not the number of
                // bytes remaining.
                default: return new xUnknown(act, gameVer, reader, length, timeline);
            }
        }

        /// <summary>
        /// Returns null instead of an empty slot when no action yields bytes, so callers must
        /// handle null. Otherwise it writes the player byte, the 16-bit length of the joined action
        /// bytes and then those bytes.
        /// </summary>
        internal byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(ms))
                {
                    byte[] data;
                    using (MemoryStream ms2 = new MemoryStream())
                    {
                        using (BinaryWriter writer2 = new BinaryWriter(ms2))
                        {
                            if (actions.Count > 0)
                            {
                                foreach (var v in actions)
                                {
                                    data = v.Serialize();
                                    if (data != null)
                                        writer2.Write(data);
                                }
                            }
                        }
                        data = ms2.ToArray();
                    }
                    if (data.Length > 0)
                    {
                        writer.Write(playerId);
                        writer.Write((ushort)data.Length);
                        writer.Write(data);
                    }
                    else
                        return null;
                }
                return ms.ToArray();
            }
        }

        public override string ToString()
        {
            return $"{timeline} - act:({actions.Count}) - user:{playerId}";
        }
    }
}
