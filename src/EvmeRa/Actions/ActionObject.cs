/*
 * Holds one action as a readable record with a unique instance id, the raw action byte, the item
 * id, a timestamp, the object and action kinds and the user byte. ToString formats it into a
 * single text line.
 */
using System;

namespace EvmeRa.Actions
{
    public class ActionObject
    {
        public Guid ao_id { get; private set; }

        public byte action_id { get; private set; }
        public string ID { get; set; }

        public string coordinates { get; set; }
        public string code { get; private set; }

        public string objectName { get; private set; }
        public ActionData.ItemType objectType { get; private set; }

        public int creationTime { get; private set; }
        public uint itemID { get; private set; }

        public byte userID { get; private set; }
        public ActionData.ActionType actionType { get; private set; }
        public float x { get; set; }
        public float y { get; set; }

        public ActionObject(byte action_id, uint itemID, int creationTime, string code, string objectName, ActionData.ItemType objectType, ActionData.ActionType actionType, byte userID)
        {
            // A new Guid per instance tells apart objects whose other fields match.
            this.ao_id = Guid.NewGuid();
            this.action_id = action_id;
            // ID, coordinates, x and y can still be set after construction.
            this.ID = ID;
            this.itemID = itemID;
            this.code = code;
            this.objectName = objectName;
            this.objectType = objectType;

            this.creationTime = creationTime;
            this.actionType = actionType;
            this.userID = userID;
        }

        public override string ToString()
        {
            // BitConverter turns the single byte into two hex digits, so action_id 26 shows as
            // [1A].
            return $"({creationTime}) [{BitConverter.ToString(new byte[] {action_id})}] - {ID} {code} {objectName} xy:{coordinates} userID:{userID} {objectType}-{actionType}";
        }
    }
}
