/*
 * Parses the unit-order, item-transfer, selection, hotkey-group and subgroup action records from a
 * BinaryReader, turns them into ActionText views and ActionObject lists, and serializes them back.
 * x10 reads the shared order fields, whose layout depends on gameVer, and looks up ActionData from
 * them. x11, x12, x13 and x14 each chain to a parent constructor that reads its fields first and
 * then read their own, so the byte order in the stream follows the inheritance chain. Serialize
 * mirrors this, with each record writing its base's bytes, when not null, before its own. The
 * selection and subgroup records decide isAPM from the previous ActionBlock the caller passes in.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System;

namespace EvmeRa.Actions
{
    class x10 : ActionBlock
    {
        /// <summary>
        /// Object id pair read after itemID only when gameVer is 7 or more; it is left zero
        /// otherwise and is still formatted by the views.
        /// </summary>
        protected uint target_object1;
        protected uint target_object2;

        protected byte userId;
        protected uint gameVer;
        /// <summary>
        /// Only one of the two flag fields is read, chosen by gameVer: the byte below 13, otherwise
        /// the ushort. The other stays zero but is still shown in the view's hex and debug text.
        /// </summary>
        protected byte abilityFlags1 { get; private set; }
        protected ushort abilityFlags2 { get; private set; }
        /// <summary>
        /// Read for every version and combined with the flags to look up data.
        /// </summary>
        internal uint itemID { get; private set; }

        /// <summary>
        /// Used for a plain 0x10 record; subclasses use the other constructor to pass their own id.
        /// </summary>
        public x10(BinaryReader reader, uint gameVer, int timeline, byte userId, bool isAPM)
            : base(0x10, timeline, isAPM, null)
        {
            Create(reader, gameVer, userId);
        }

        public x10(BinaryReader reader, uint gameVer, int timeline, byte userId, bool isAPM, byte id)
            : base(id, timeline, isAPM, null)
        {
            Create(reader, gameVer, userId);
        }

        /// <summary>
        /// Layout read here: flags (1 byte below version 13, else 2), itemID (4), then two object
        /// ids (8) from version 7 on. For gameVer 12 that is 1+4+8 = 13 bytes, for 13 it is 2+4+8 =
        /// 14, and for 6 it is 1+4 = 5.
        /// </summary>
        private void Create(BinaryReader reader, uint gameVer, byte userId)
        {
            this.userId = userId;
            this.gameVer = gameVer;

            if (gameVer < 13) {
                abilityFlags1 = reader.ReadByte();
            }
            else {
                abilityFlags2 = reader.ReadUInt16();
            }
            itemID = reader.ReadUInt32();

            if (gameVer >= 7) {
                target_object1 = reader.ReadUInt32();
                target_object2 = reader.ReadUInt32();
            }

            // data stays null when the flags and itemID give no ActionData. The views then return
            // null, and x11's and x12's GetObjects return an empty list.
            data = Parser.GetAction((gameVer < 13) ? abilityFlags1 : abilityFlags2, itemID);
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            if (data == null) {
                return null;
            }

            string itemCode = Parser.GetCode(itemID);
            string target_objectID = formObjId(target_object1, target_object2);

            ActionText at = new ActionText(setActionKind(data));
            // Parts are the bracketed id with its hex, the ability (prefixed with d_Set for
            // ChooseHeroSkill), the item name with its code, and the target object. The target
            // part is empty text when the formatted pair equals ActionBlock.groundID.
            at.parts = new List<ActionTextPart>() {
                new ActionTextPart("(" + id.ToString() + ")", BitConverter.ToString(BitConverter.GetBytes((short)id))),
                new ActionTextPart((data.actType == ActionData.ActionType.ChooseHeroSkill ? Properties.Resources.d_Set + " " : "") + data.ability, BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags1)) + "|" + BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags2))),
                new ActionTextPart(data.itemName, itemCode, true),
                new ActionTextPart(target_objectID == ActionBlock.groundID ? string.Empty : "item: " + parseText(target_objectID, null, param), target_objectID)
            };

            // Debug text shows both flag fields as short bytes, whichever one gameVer made the
            // reader fill.
            at.debugInfo = "itemID:" + itemCode + " abilFlag1:" + BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags1)) + " abilFlag2:" + BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags2)) + " target_objectID:" + target_objectID;
            return at;
        }

        /// <summary>
        /// Must write the same fields under the same gameVer tests as Create, or a serialized
        /// record would not parse back at the same length.
        /// </summary>
        internal override byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream()) {
                using (BinaryWriter writer = new BinaryWriter(ms)) {
                    byte[] baseBytes = base.Serialize();
                    if (baseBytes != null) {
                        writer.Write(baseBytes);
                    }
                    if (gameVer < 13) {
                        writer.Write(abilityFlags1);
                    }
                    else {
                        writer.Write(abilityFlags2);
                    }
                    writer.Write(itemID);
                    if (gameVer >= 7) {
                        writer.Write(target_object1);
                        writer.Write(target_object2);
                    }
                }
                return ms.ToArray();
            }
        }
    }

    // Ability activated at location
    class x11 : x10
    {
        /// <summary>
        /// Float coordinates read right after the x10 fields as little-endian singles, which
        /// BinaryReader uses on every platform.
        /// </summary>
        internal float x { get; private set; }
        internal float y { get; private set; }

        /// <summary>
        /// The base constructor runs x10's Create first, so x and y are read only after the order
        /// fields. Each class has its own private Create, so this call reads only the two floats.
        /// </summary>
        public x11(BinaryReader reader, uint gameVer, int timeline, byte userId, bool isAPM)
            : base(reader, gameVer, timeline, userId, isAPM, 0x11)
        {
            Create(reader, userId);
        }

        /// <summary>
        /// Lets x12 and x14 set their own id while still reading x and y here.
        /// </summary>
        public x11(BinaryReader reader, uint gameVer, int timeline, byte userId, bool isAPM, byte id)
            : base(reader, gameVer, timeline, userId, isAPM, id)
        {
            Create(reader, userId);
        }

        private void Create(BinaryReader reader, byte userId)
        {
            x = reader.ReadSingle();
            y = reader.ReadSingle();
        }

        /// <summary>
        /// Returns null when data is null; otherwise it pairs the ActionData with the location.
        /// </summary>
        public override ActionRouteData GenerateRouteData()
        {
            if (data != null) {
                return new ActionRouteData(data, x, y);
            }
            return null;
        }

        /// <summary>
        /// Gives callers the looked-up ActionData, which is null when the lookup found nothing.
        /// </summary>
        public ActionData GetActionData()
        {
            if (data != null) {
                return data;
            }
            return null;
        }

        /// <summary>
        /// Yields at most one ActionObject, carrying the record id, itemID, timeline, the
        /// ActionData fields, userId, and the location both as floats and as formXY text.
        /// </summary>
        public override List<ActionObject> GetObjects()
        {
            List<ActionObject> ret = new List<ActionObject>();
            if (data != null) {
                ret.Add(new ActionObject(this.id, itemID, timeline, data.code, data.itemName, data.itemType, data.actType, userId) {
                    coordinates = formXY(x, y),
                    x = x,
                    y = y
                });
            }
            return ret;
        }

        /// <summary>
        /// Same part layout as x10 plus an "at" location part; for ChooseHeroSkill the ability is
        /// prefixed with d_Use instead of d_Set.
        /// </summary>
        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            if (data == null) {
                return null;
            }

            string itemCode = Parser.GetCode(itemID);
            string target_objectID = formObjId(target_object1, target_object2);
            string xyText = formXY(x, y);

            ActionText at = new ActionText(setActionKind(data));
            at.parts = new List<ActionTextPart>() {
                new ActionTextPart("(" + id.ToString() + ")", BitConverter.ToString(BitConverter.GetBytes((short)id))),
                new ActionTextPart((data.actType == ActionData.ActionType.ChooseHeroSkill ? Properties.Resources.d_Use + " " : "") + data.ability, BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags1)) + "|" + BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags2))),
                new ActionTextPart(data.itemName, itemCode, true),
                new ActionTextPart("at " + xyText),
                new ActionTextPart(target_objectID == ActionBlock.groundID ? string.Empty : "item: " + parseText(target_objectID, null, param), target_objectID)
        };

            at.debugInfo = "itemID:" + itemCode + " abilFlag1:" + BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags1)) + " abilFlag2:" + BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags2)) + " [" + xyText + "] objectID: " + target_objectID;
            return at;
        }

        /// <summary>
        /// Appends x and y after x10's bytes, matching the order in which the constructor chain
        /// read them.
        /// </summary>
        internal override byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream()) {
                using (BinaryWriter writer = new BinaryWriter(ms)) {
                    byte[] baseBytes = base.Serialize();
                    if (baseBytes != null) {
                        writer.Write(baseBytes);
                    }
                    writer.Write(x);
                    writer.Write(y);
                }
                return ms.ToArray();
            }
        }
    }

    // Ability Activated at location targeting an object
    class x12 : x11
    {
        /// <summary>
        /// Second object id pair, read after x and y; it is shown as the "on:" target and used as
        /// the ActionObject ID.
        /// </summary>
        protected uint target_objectID_1;
        protected uint target_objectID_2;

        /// <summary>
        /// By the time this body runs, x10 and x11 have read their fields, so this reads 8 more
        /// bytes after x10's fields and the 8 location bytes.
        /// </summary>
        public x12(BinaryReader reader, uint gameVer, int timeline, byte userId, bool isAPM)
            : base(reader, gameVer, timeline, userId, isAPM, 0x12)
        {
            Create(reader, userId);
        }

        public x12(BinaryReader reader, uint gameVer, int timeline, byte userId, bool isAPM, byte id)
            : base(reader, gameVer, timeline, userId, isAPM, id)
        {
            Create(reader, userId);
        }

        private void Create(BinaryReader reader, byte userId)
        {
            target_objectID_1 = reader.ReadUInt32();
            target_objectID_2 = reader.ReadUInt32();
        }

        /// <summary>
        /// Like x11's list, but the single object also gets its ID from target_objectID_1 and
        /// target_objectID_2.
        /// </summary>
        public override List<ActionObject> GetObjects()
        {
            List<ActionObject> ret = new List<ActionObject>();
            if (data != null) {
                ret.Add(new ActionObject(this.id, itemID, timeline, data.code, data.itemName, data.itemType, data.actType, userId) {
                    ID = formObjId(target_objectID_1, target_objectID_2),
                    coordinates = formXY(x, y),
                    x = x,
                    y = y
                });
            }
            return ret;
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            if (data == null) {
                return null;
            }

            string itemCode = Parser.GetCode(itemID);
            string target_objectID = formObjId(target_object1, target_object2);
            string target_objectID2 = formObjId(target_objectID_1, target_objectID_2);
            string xyText = formXY(x, y);

            ActionText at = new ActionText(setActionKind(data));
            // The "on:" part is always shown, without the groundID test applied to the first pair.
            at.parts = new List<ActionTextPart>() {
                new ActionTextPart("(" + id.ToString() + ")", BitConverter.ToString(BitConverter.GetBytes((short)id))),
                new ActionTextPart((data.actType == ActionData.ActionType.ChooseHeroSkill ? Properties.Resources.d_Use + " " : "") + data.ability, BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags1)) + "|" + BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags2))),
                new ActionTextPart(data.itemName, itemCode, true),
                new ActionTextPart("at " + xyText),
                new ActionTextPart(target_objectID == ActionBlock.groundID ? string.Empty : "item: " + parseText(target_objectID, null, param), target_objectID),
                new ActionTextPart("on: " + parseText(target_objectID2, null, param), target_objectID2),
            };
            at.debugInfo = "itemID:" + itemCode + " abilFlag1:" + BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags1)) + " abilFlag2:" + BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags2)) + " [" + xyText + "] objectID: " + target_objectID + " target_objectID:" + target_objectID2;
            return at;
        }

        /// <summary>
        /// Writes the pair after x11's output, which already holds x10's fields and the location.
        /// </summary>
        internal override byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream()) {
                using (BinaryWriter writer = new BinaryWriter(ms)) {
                    byte[] baseBytes = base.Serialize();
                    if (baseBytes != null) {
                        writer.Write(baseBytes);
                    }
                    writer.Write(target_objectID_1);
                    writer.Write(target_objectID_2);
                }
                return ms.ToArray();
            }
        }
    }

    // Drop/give item at location targeting an object
    class x13 : x12
    {
        /// <summary>
        /// Third object id pair, read after x12's target pair; it is used as the ActionObject ID
        /// and shown as a named part.
        /// </summary>
        protected uint item_objectID_1;
        protected uint item_objectID_2;

        public x13(BinaryReader reader, uint gameVer, int timeline, byte userId, bool isAPM)
            : base(reader, gameVer, timeline, userId, isAPM, 0x13)
        {
            item_objectID_1 = reader.ReadUInt32();
            item_objectID_2 = reader.ReadUInt32();

            // Set after the base constructors because x10 passes a null display name to
            // ActionBlock.
            actionName = Properties.Resources.da_Give_drop_item;
        }

        /// <summary>
        /// Replaces x12's list so that the object's ID is the item pair rather than the target
        /// pair.
        /// </summary>
        public override List<ActionObject> GetObjects()
        {
            List<ActionObject> ret = new List<ActionObject>();
            if (data != null) {
                ret.Add(new ActionObject(this.id, itemID, timeline, data.code, data.itemName, data.itemType, data.actType, userId) {
                    ID = formObjId(item_objectID_1, item_objectID_2),
                    coordinates = formXY(x, y),
                    x = x,
                    y = y
                });
            }
            return ret;
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            if (data == null) {
                return null;
            }

            string itemCode = Parser.GetCode(itemID);
            string objectID = formObjId(item_objectID_1, item_objectID_2);
            string target_objectID = formObjId(target_object1, target_object2);
            string target_objectID2 = formObjId(target_objectID_1, target_objectID_2);
            string xyText = formXY(x, y);

            ActionText at = new ActionText(setActionKind(data));
            // Unlike x11 and x12, the ability has no hero-skill prefix here, and the item object
            // part comes right after the item name.
            at.parts = new List<ActionTextPart>() {
                new ActionTextPart("(" + id.ToString() + ")", BitConverter.ToString(BitConverter.GetBytes((short)id))),
                new ActionTextPart(data.ability, BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags1)) + "|" + BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags2))),
                new ActionTextPart(data.itemName, itemCode, true),
                new ActionTextPart(parseText(objectID, null, param), objectID, true),
                new ActionTextPart("at " + xyText),
                new ActionTextPart(target_objectID == ActionBlock.groundID ? string.Empty : "item: " + parseText(target_objectID, null, param), target_objectID),
                new ActionTextPart("on: " + parseText(target_objectID2, null, param), target_objectID2),
            };
            at.debugInfo = "itemID:" + itemCode + " abilFlag1:" + BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags1)) + " abilFlag2:" + BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags2)) + " [" + xyText + "] objectID: " + objectID + " target_objectID:" + target_objectID + " target_objectID2:" + target_objectID2;
            return at;
        }

        /// <summary>
        /// Byte order is x10 fields, x, y, target pair, then item pair, matching the constructor
        /// chain.
        /// </summary>
        internal override byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream()) {
                using (BinaryWriter writer = new BinaryWriter(ms)) {
                    byte[] baseBytes = base.Serialize();
                    if (baseBytes != null) {
                        writer.Write(baseBytes);
                    }
                    writer.Write(item_objectID_1);
                    writer.Write(item_objectID_2);
                }
                return ms.ToArray();
            }
        }
    }

    // Ability Activated at location targeting an object
    class x14 : x11
    {
        /// <summary>
        /// Fields of a second action read after x11's location: a 4-byte item id, 9 bytes kept as
        /// they are, then two floats.
        /// </summary>
        private uint itemID_B;
        private byte[] unknown;
        private float target_B_X;
        private float target_B_Y;

        public x14(BinaryReader reader, uint gameVer, int timeline, byte userId, bool isAPM)
            : base(reader, gameVer, timeline, userId, isAPM, 0x14)
        {
            itemID_B = reader.ReadUInt32();
            // These 9 bytes are not interpreted; they are stored so that Serialize can write them
            // back unchanged.
            unknown = reader.ReadBytes(9);
            target_B_X = reader.ReadSingle();
            target_B_Y = reader.ReadSingle();
        }

        public override List<ActionObject> GetObjects()
        {
            // actionB is looked up again on every call, using the same flags as data with
            // itemID_B, rather than being stored.
            ActionData actionB = Parser.GetAction((gameVer < 13) ? abilityFlags1 : abilityFlags2, itemID_B);

            List<ActionObject> ret = new List<ActionObject>();
            // For example, when both lookups succeed the list holds x11's object at (x, y),
            // followed by a second object at target B built from actionB's fields.
            List<ActionObject> baseObjs = base.GetObjects();
            if (baseObjs != null) {
                ret.AddRange(baseObjs);
            }

            if (actionB != null) {
                ret.Add(new ActionObject(this.id, itemID, timeline, actionB.code, actionB.itemName, actionB.itemType, actionB.actType, userId) {
                    coordinates = formXY(target_B_X, target_B_Y),
                    x = target_B_X,
                    y = target_B_Y
                });
            }
            return ret;
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            ActionData actionB = Parser.GetAction((gameVer < 13) ? abilityFlags1 : abilityFlags2, itemID_B);
            // Both lookups must succeed; if either fails no view is produced, even when the
            // primary data is known.
            if (data == null || actionB == null) {
                return null;
            }

            string itemCode = Parser.GetCode(itemID);
            string target_objectID = formObjId(target_object1, target_object2);
            string xyText = formXY(x, y);

            string itemCodeB = Parser.GetCode(itemID_B);
            string targetBText = formXY(target_B_X, target_B_Y);

            ActionText at = new ActionText(setActionKind(data));
            // The B parts repeat the same flag hex as the primary ability, because both actions
            // share one flag field.
            at.parts = new List<ActionTextPart>() {
                new ActionTextPart("(" + id.ToString() + ")", BitConverter.ToString(BitConverter.GetBytes((short)id))),
                new ActionTextPart(data.ability, BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags1)) + "|" + BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags2))),
                new ActionTextPart(data.itemName, itemCode, true),
                new ActionTextPart("at " + xyText),
                new ActionTextPart(target_objectID == ActionBlock.groundID ? string.Empty : "item: " + parseText(target_objectID, null, param), target_objectID),
                // B action
                new ActionTextPart("actionB: " + actionB.ability, BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags1)) + "|" + BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags2))),
                new ActionTextPart("itemB_id: " + actionB.itemName, itemCodeB, true),
                new ActionTextPart("positionB: " + parseText(null, targetBText, param), targetBText),

            };
            at.debugInfo = "itemID:" + itemCode + " abilFlag1:" + BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags1)) + " abilFlag2:" + BitConverter.ToString(BitConverter.GetBytes((short)abilityFlags2)) + " [" + xyText + "] target_objectID:" + target_objectID
                + " itemID_B:" + itemCodeB + " [" + targetBText + "]";
            return at;
        }

        /// <summary>
        /// Writes itemID_B, the 9 stored bytes and the B position after x11's bytes, in read order.
        /// </summary>
        internal override byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream()) {
                using (BinaryWriter writer = new BinaryWriter(ms)) {
                    byte[] baseBytes = base.Serialize();
                    if (baseBytes != null) {
                        writer.Write(baseBytes);
                    }
                    writer.Write(itemID_B);
                    writer.Write(unknown);
                    writer.Write(target_B_X);
                    writer.Write(target_B_Y);
                }
                return ms.ToArray();
            }
        }
    }

    // selection
    class x16 : ActionBlock
    {
        private byte selectMode; // 1 for select, 2 for deselect
        /// <summary>
        /// Count read from the stream and written back as it is; the constructor reads this many
        /// 8-byte object records.
        /// </summary>
        private ushort selectionCount;
        internal List<UBA_Objects> objects;

        /// <summary>
        /// Only mode 1 counts as select; any other value gets the deselect text in the view.
        /// </summary>
        internal bool isSelect
        {
            get
            {
                return selectMode == 0x01;
            }
        }

        /// <summary>
        /// lastAction is the record parsed before this one, or null, and is used only to decide
        /// isAPM.
        /// </summary>
        public x16(BinaryReader reader, uint gameVer, int timeline, ActionBlock lastAction)
            : base(0x16, timeline, false, Properties.Resources.da_Selections)
        {
            objects = new List<UBA_Objects>();

            selectMode = reader.ReadByte();
            selectionCount = reader.ReadUInt16();
            // For example, a count of 3 consumes 3 × 8 = 24 bytes after the 3 bytes of mode and
            // count.
            for (int i = 0; i < selectionCount; ++i) {
                objects.Add(new UBA_Objects(reader));
            }

            // A deselect always counts toward APM and gets the deselections name.
            if (selectMode == 0x02) // deselect
            {
                isAPM = true;
                actionName = Properties.Resources.da_Deselections;
            }
            else {
                // A select counts toward APM only when the previous record was also a selection
                // and was not a deselect. For example, in select then select the second counts, in
                // deselect then select it does not, and a first select never does. The cast
                // assumes that a record with id 0x16 is an x16.
                if (lastAction != null && lastAction.id == 0x16 && ((x16)lastAction).selectMode != 2) {
                    isAPM = true;
                }
            }
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            // Deselects are hidden from the normal view and shown only in debug mode.
            if (!param.IsDebug && selectMode == 0x02) {
                return null; //obj deselect
            }

            // objids joins the formatted id pairs with commas and serves as the last part's second
            // field and as the debug text.
            string objids = string.Join(",", objects.Select(s => formObjId(s.objectID1, s.objectID2)));
            return new ActionText(ActionText.ActionKind.Selections) {
                parts = new List<ActionTextPart> {
                    new ActionTextPart("(" + id.ToString() + ")", BitConverter.ToString(BitConverter.GetBytes((short)id))),
                    new ActionTextPart(string.Format(isSelect ? Properties.Resources.d_select_count_obj : Properties.Resources.d_deselect_count_obj, selectionCount)),
                    new ActionTextPart(string.Join(", ", objects.Select(s => parseText(formObjId(s.objectID1, s.objectID2), null, param))), objids, true)
                },
                debugInfo = "objectID: " + objids
            };
        }

        /// <summary>
        /// Writes the mode, the stored count and each object's 8 bytes; the count is the one that
        /// was read, so it agrees with objects for records built here.
        /// </summary>
        internal override byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream()) {
                using (BinaryWriter writer = new BinaryWriter(ms)) {
                    byte[] baseBytes = base.Serialize();
                    if (baseBytes != null) {
                        writer.Write(baseBytes);
                    }
                    writer.Write(selectMode);
                    writer.Write(selectionCount);

                    if (objects.Count > 0) foreach (var obj in objects) {
                            writer.Write(obj.Serialize());
                        }
                }
                return ms.ToArray();
            }
        }
    }

    // Assign Group Hotkey
    class x17 : ActionBlock
    {
        /// <summary>
        /// Zero-based group index; the view shows groupNum + 1, so 0 appears as group 1.
        /// </summary>
        public byte groupNum;
        private ushort selectionCount;
        private List<UBA_Objects> objects;

        /// <summary>
        /// Reads the group, the count and that many 8-byte object pairs, the same layout as a
        /// selection record with the mode byte replaced by the group.
        /// </summary>
        public x17(BinaryReader reader, uint gameVer, int timeline, bool isAPM)
            : base(0x17, timeline, isAPM, Properties.Resources.da_AssignGroupHotkey)
        {
            objects = new List<UBA_Objects>();

            groupNum = reader.ReadByte();
            selectionCount = reader.ReadUInt16();
            for (int i = 0; i < selectionCount; ++i) {
                objects.Add(new UBA_Objects(reader));
            }
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            string objids = string.Join(",", objects.Select(s => formObjId(s.objectID1, s.objectID2)));
            return new ActionText(ActionText.ActionKind.Groups) {
                parts = new List<ActionTextPart> {
                    new ActionTextPart("(" + id.ToString() + ")", BitConverter.ToString(BitConverter.GetBytes((short)id))),
                    new ActionTextPart(string.Format(Properties.Resources.d_Set_to_group_num, groupNum + 1)),
                    new ActionTextPart(string.Join(",", objects.Select(s => parseText(formObjId(s.objectID1, s.objectID2), null, param))), objids, true)
                },
                debugInfo = "objectID: " + objids
            };
        }

        /// <summary>
        /// Returns the formatted id of each assigned object in stream order, or an empty list when
        /// the count was zero.
        /// </summary>
        public List<string> GetObjectsName()
        {
            return objects.Select(s => formObjId(s.objectID1, s.objectID2)).ToList();
        }

        internal override byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream()) {
                using (BinaryWriter writer = new BinaryWriter(ms)) {
                    byte[] baseBytes = base.Serialize();
                    if (baseBytes != null) {
                        writer.Write(baseBytes);
                    }
                    writer.Write(groupNum);
                    writer.Write(selectionCount);

                    if (objects.Count > 0) foreach (var obj in objects) {
                            writer.Write(obj.Serialize());
                        }
                }
                return ms.ToArray();
            }
        }
    }

    // Select Group Hotkey
    class x18 : ActionBlock
    {
        public byte groupNum;
        /// <summary>
        /// Byte read after the group number and written back unchanged; it is not used otherwise.
        /// </summary>
        private byte unknown;
        private List<ActionObject> object_names;

        public x18(BinaryReader reader, uint gameVer, int timeline, bool isAPM)
            : base(0x18, timeline, isAPM, Properties.Resources.da_SelectGroupHotkey)
        {
            groupNum = reader.ReadByte();
            unknown = reader.ReadByte();
        }

        /// <summary>
        /// Supplies the objects of the recalled group from outside. Until this is called, the view
        /// shows empty object text, and the list is stored as the reference given.
        /// </summary>
        public void SetObjects(List<ActionObject> object_names)
        {
            this.object_names = object_names;
        }

        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            // Uses each object's code as the id field and objectName as the shown text.
            string objids = object_names == null ? string.Empty : string.Join(", ", object_names.Select(s => s.code));
            return new ActionText(ActionText.ActionKind.Groups) {
                parts = new List<ActionTextPart> {
                    new ActionTextPart("(" + id.ToString() + ")", BitConverter.ToString(BitConverter.GetBytes((short)id))),
                    new ActionTextPart(string.Format(Properties.Resources.d_Select_group_num, groupNum + 1)),
                    new ActionTextPart(object_names == null ? string.Empty : string.Join(", ", object_names.Select(s => s.objectName)), objids, true)
                },
                debugInfo = "objectID: " + objids
            };
        }

        internal override byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream()) {
                using (BinaryWriter writer = new BinaryWriter(ms)) {
                    byte[] baseBytes = base.Serialize();
                    if (baseBytes != null) {
                        writer.Write(baseBytes);
                    }
                    writer.Write(groupNum);
                    writer.Write(unknown);
                }
                return ms.ToArray();
            }
        }
    }

    // Select Subgroup
    class x19 : ActionBlock
    {
        private uint itemID;
        private uint objectID1;
        private uint objectID2;
        private byte subgroupNum;
        /// <summary>
        /// Decides the layout: above 14 the record holds itemID and an id pair, otherwise a single
        /// subgroup byte.
        /// </summary>
        private uint gameVer;
        private byte userId;

        /// <summary>
        /// For example, gameVer 15 reads 12 bytes and gameVer 14 reads 1. This threshold differs
        /// from x10's 13.
        /// </summary>
        internal x19(BinaryReader reader, uint gameVer, int timeline, byte userId, ActionBlock lastAction)
            : base(0x19, timeline, false, null)
        {
            this.gameVer = gameVer;
            this.userId = userId;

            if (gameVer > 14) {
                itemID = reader.ReadUInt32();
                objectID1 = reader.ReadUInt32();
                objectID2 = reader.ReadUInt32();
                //this will be a new APM
                if (lastAction != null && lastAction.id == 0x19) {
                    // In the newer layout only a repeated subgroup record counts toward APM and
                    // gets a name; a first one keeps the null name.
                    isAPM = true;
                    actionName = Properties.Resources.da_SelectSubgroup;
                }
            }
            else {
                subgroupNum = reader.ReadByte();
                // In the older layout, bytes 0x00 and 0xff do not count toward APM and leave the
                // name null, while any other value does both.
                if (subgroupNum != 0x00 && subgroupNum != 0xff) {
                    isAPM = true;
                    actionName = Properties.Resources.da_SelectSubgroup;
                }
            }
            // In the older layout itemID stays zero, so the lookup is done with 0.
            data = Parser.GetItemID(itemID);
        }

        /// <summary>
        /// Gives one object with the id pair as its ID when the lookup found data, otherwise an
        /// empty list.
        /// </summary>
        public override List<ActionObject> GetObjects()
        {
            List<ActionObject> ret = new List<ActionObject>();
            if (data != null) {
                ret.Add(new ActionObject(this.id, itemID, timeline, data.code, data.itemName, data.itemType, data.actType, userId) {
                    ID = formObjId(objectID1, objectID2)
                });
            }
            return ret;
        }

        /// <summary>
        /// This record has no text view, so callers get null.
        /// </summary>
        public override ActionText GenerateActionView(ActionBlockParams param)
        {
            return null;
        }

        /// <summary>
        /// Must use the same gameVer &gt; 14 test as the constructor so that the written length
        /// matches what was read.
        /// </summary>
        internal override byte[] Serialize()
        {
            using (MemoryStream ms = new MemoryStream()) {
                using (BinaryWriter writer = new BinaryWriter(ms)) {
                    byte[] baseBytes = base.Serialize();
                    if (baseBytes != null) {
                        writer.Write(baseBytes);
                    }
                    if (gameVer > 14) {
                        writer.Write(itemID);
                        writer.Write(objectID1);
                        writer.Write(objectID2);
                    }
                    else {
                        writer.Write(subgroupNum);
                    }
                }
                return ms.ToArray();
            }
        }
    }
}
