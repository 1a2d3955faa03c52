/*
 * Groups the replay action records for one game object and derives a summary: an id, a creation
 * time, a likely owner, the distinct users involved, its map positions and the names it carried
 * over time. Submit recomputes this from the ao list and runs on construction and after AddRange,
 * while UpdateOwnerData keeps a second action list and may set the owner from it. Name_object_user
 * and Code then read the name or code valid at a timeline from the time-ordered names list, with
 * -1 meaning the first entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EvmeRa.Actions;

namespace EvmeRa.Data
{
    public class RObject
    {
        public Guid guid { get; private set; }

        public string id { get; private set; }
       
        public int creationTime { get; private set; }

        public List<cxy> xy { get; private set; }
        /// <summary>
        /// Coordinate strings already added to xy, so each position is stored once across repeated
        /// SetXY calls.
        /// </summary>
        HashSet<string> xy_str;

        public List<obj_name> names { get; private set; }
        public List<ActionObject> ao { get; private set; }
        public List<ActionObject> ao_add { get; private set; }
        public bool isBuild { get; private set; }
        public bool HasCreationRecord { get; private set; }
        public byte canbeowner { get; private set; }
        public List<byte> users { get; set; }
        /// <summary>
        /// 100 marks an owner not yet set; the getter then falls back to the single user when
        /// exactly one distinct user exists, e.g. users {4} gives 4 but users {4,7} gives 100.
        /// </summary>
        byte _owner = 100;
        public byte owner
        {
            get
            {
                if (_owner == 100)
                {
                    var u = users;
                    if (u.Count == 1)
                    {
                        return u[0];
                    }
                }
                return _owner;
            }
            private set
            {
                _owner = value;
            }
        }

        public string ownerName { get; private set; }

        public RObject(ActionObject ao)
        {
            guid = Guid.NewGuid();
            this.ao = new List<ActionObject>();
            this.ao.Add(ao);
            Submit();
        }

        public RObject(List<ActionObject> ao)
        {
            guid = Guid.NewGuid();
            this.ao = ao;
            id = ao.Where(w => !string.IsNullOrWhiteSpace(w.ID)).Select(s => s.ID).FirstOrDefault();
            Submit();
        }

        public void AddRange(List<ActionObject> ao)
        {
            this.ao.AddRange(ao);
            Submit();
        }

        /// <summary>
        /// If every given action shares one userID, that user becomes the owner and positions are
        /// taken only when none were found before; an empty list changes no owner, and ownerName is
        /// refreshed either way.
        /// </summary>
        public void UpdateOwnerData(List<ActionObject> ao)
        {
            ao_add = new List<ActionObject>();
            ao_add.AddRange(ao);
            if (ao.GroupBy(g => g.userID).Count() == 1)
            {
                owner = ao[0].userID;
                if (xy.Count == 0)
                {
                    SetXY();
                }
            }
            ownerName = ReplayObjects._getUserName(owner);
        }
        void SetXY()
        {
            if (xy_str == null)
            {
                xy_str = new HashSet<string>();
            }
            if (ao != null)
            {
                // Only actions with a coordinate string and a position other than (0,0) count, and
                // xy_str keeps duplicates out across both lists.
                foreach (var a in ao.Where(w => !string.IsNullOrWhiteSpace(w.coordinates) && (w.x != 0 || w.y != 0)))
                {
                    if (!xy_str.Contains(a.coordinates))
                    {
                        xy.Add(new cxy(a.x, a.y));
                        xy_str.Add(a.coordinates);
                    }
                }
            }
            if (ao_add != null)
            {
                foreach (var a in ao_add.Where(w => !string.IsNullOrWhiteSpace(w.coordinates) && (w.x != 0 || w.y != 0)))
                {
                    if (!xy_str.Contains(a.coordinates))
                    {
                        xy.Add(new cxy(a.x, a.y));
                        xy_str.Add(a.coordinates);
                    }
                }
            }
        }

        void Submit()
        {
            id = ao.Select(s => s.ID).Where(w => !string.IsNullOrWhiteSpace(w)).FirstOrDefault();
            var ordered = ao.OrderBy(o => o.creationTime).ToList();
            if (xy == null)
            {
                xy = new List<cxy>();
            }
            // User IDs ordered by action count, most first; the top one is the candidate owner
            // unless the top two tie, e.g. counts {2:5, 9:5} give 100 while {2:5, 9:3} give 2.
            var db = ao.GroupBy(g => g.userID).ToDictionary(k => k.Key, k => k.Count()).OrderByDescending(o => o.Value).ToDictionary(d => d.Key, d => d.Value);

            canbeowner = db.Select(s => s.Key).FirstOrDefault();

            if (db.Count > 1)
            {
                if (db[db.Keys.ToList()[0]] == db[db.Keys.ToList()[1]])
                {
                    canbeowner = 100;
                }
            }

            // The earliest action whose actionType counts as a creation fixes creationTime and
            // owner; without one, creationTime is the earliest action's time and owner keeps its
            // previous value.
            var ac = ordered.Where(w => ReplayObjects._isCreated(w.actionType)).FirstOrDefault();
            if (ac != null)
            {
                creationTime = ac.creationTime;
                HasCreationRecord = true;
                owner = ac.userID;
            }
            else
            {

                creationTime = ordered.Select(s => s.creationTime).FirstOrDefault();
            }

            users = ao.Select(s => s.userID)
                .Distinct().ToList();

            // owner has to be settled before this lookup, so it follows the creation record step.
            ownerName = ReplayObjects._getUserName(owner);

            SetXY();

            names = new List<obj_name>();
            isBuild = ao.Count(w => w.objectType == ActionData.ItemType.Build) > 0;

            var fiter = new List<string>() { "ugol", "Aent", "egol", "ngol", "0x32000D00", "0xB3000D00"  };
            // Names are collected in creation order: the first creation record always adds one,
            // and a later one adds another only if its name differs from the latest entry, or if
            // its code is in fiter and the creator differs, since && binds tighter than ||; an
            // entry with the same time, name and creator is not repeated.
            foreach (var a in ordered)
            {
                if (ReplayObjects._isCreated(a.objectType))
                {
                    if (names.Count > 0)
                    {
                        var n = names.OrderBy(o => o.timeline).LastOrDefault();
                        if (n.name != a.objectName || fiter.Contains(a.code) && (n.creatorID != a.userID))
                        {
                            if (names.Find(f => f.timeline == a.creationTime && f.name == a.objectName && f.creatorID == a.userID) == null)
                            {
                                names.Add(new obj_name(a.creationTime, a.code, a.objectName, a.userID));
                            }
                        }
                    }
                    else
                    {
                        names.Add(new obj_name(a.creationTime, a.code, a.objectName, a.userID));
                    }
                }
            }

            names = names.OrderBy(o => o.timeline).ToList();
        }
        string formName(string name,string creator)
        {
            if (string.IsNullOrWhiteSpace(creator) || string.IsNullOrWhiteSpace(name))
                return name;

            return name + " (" + creator + ")";
        }

        public string Name_object_user(int timeline,bool noUser)
        {
            if (names.Count > 0)
            {
                string n = noUser?names[0].name:formName(names[0].name,ownerName);

                if (names.Count > 1)
                {
                    // With several names, -1 picks the first and any other timeline picks the last
                    // name starting at or before it; if none qualifies n is null and id is
                    // returned. Without noUser the owner's name is appended in brackets.
                    n = noUser?timeline == -1 ? names[0].name : names.LastOrDefault(w => w.timeline <= timeline)?.name : formName(timeline == -1 ? names[0].name : names.LastOrDefault(w => w.timeline <= timeline)?.name, ownerName);
                }
                if (string.IsNullOrWhiteSpace(n))
                {
                    n = id;
                }
                return n;
            }
            return id;
        }

        public string Code(int timeline)
        {
            if (names.Count > 0)
            {
                string n = names[0].code;
                if (names.Count > 1)
                {
                    // Same lookup as Name_object_user, but a timeline before the first entry
                    // returns null instead of falling back to id.
                    n = timeline == -1 ? names[0].code : names.LastOrDefault(w => w.timeline <= timeline)?.code;
                }
                return n;
            }
            return string.Empty;
        }

        public override string ToString()
        {
            return string.Format("({0}) {1} ao:{2} {3} owner:{4}-{5} us:{6} {7} {8} {9}", creationTime, id, ao.Count, HasCreationRecord, owner, ownerName, string.Join(",", users), string.Join("=>", names.Select(s => string.Format("{0} ({1})", s.name, s.creatorID))), string.Join("=>", xy), isBuild);
        }

        public class obj_name
        {
            public string code { get; private set; }
            public string name { get; private set; }
            public int timeline { get; private set; }
            public byte creatorID { get; private set; }
            public obj_name(int timeline, string code, string name, byte creatorID)
            {
                this.timeline = timeline;
                this.code = code;
                this.name = name;
                this.creatorID = creatorID;
            }
            public override string ToString()
            {
                return string.Format("({0}) {1}  {2} ({3})", timeline, code, name, creatorID);
            }
        }

        public class cxy
        {
            public float x;
            public float y;
            public string text;
            public cxy(float x, float y)
            {
                this.x = x;
                this.y = y;
                // text is fixed at construction, so later changes to x or y do not show in
                // ToString.
                text = string.Format("[{0}:{1}]", x, y);
            }
            public override string ToString()
            {
                return text;
            }
        }
    }
}
