using EvmeRa.Actions;
using EvmeRa.Data.Model;
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.Linq;


namespace EvmeRa.Data
{
    /// <summary>
    /// Builds per-object and per-player summaries from all timeslots, and collects suspicious
    /// building selections in redCircles.
    /// </summary>
    public class ReplayObjects
    {
        List<RObject> gameObjects { get; set; }

        List<Team> teams { get; set; }

        /// <summary>
        /// Static, so _getUserName answers from whichever instance was constructed last.
        /// </summary>
        static List<Player> players { get; set; }

        List<ActionObject> list = new List<ActionObject>();
        public List<Guid> redCircles;

        public Dictionary<byte, OPlayer> player_objects = new Dictionary<byte, OPlayer>();

        internal ReplayObjects(List<TimeSlot> timeSlots, List<Team> teams)
        {
            redCircles = new List<Guid>();

            this.teams = teams.Where(w => w.IsObs == false).ToList();

            players = this.teams.SelectMany(s => s.players, (s, ss) => ss).ToList();

            // Order matters. Grouping consumes list, and MatchBuildOrders then searches only the
            // actions left over.
            CollectActionObjects(timeSlots);
            GroupIntoGameObjects(ref list);
            MatchBuildOrders(ref list);
        }

        private void MatchBuildOrders(ref List<ActionObject> list)
        {
            // Only build objects without a creation action need this. Matching actions have
            // action_id 17, share a name and a user, and are not later than the object's
            // creationTime.
            foreach (RObject i in gameObjects.FindAll(w => w.isBuild && !w.HasCreationRecord))
            {
                List<ActionObject> item = list.FindAll(w => i.names.Exists(e => e.name == w.objectName) && i.users.Contains(w.userID) && w.creationTime <= i.creationTime && w.action_id == 17);

                if (item.Count > 0)
                {
                    i.UpdateOwnerData(item);
                }
            }
        }

        private void GroupIntoGameObjects(ref List<ActionObject> list)
        {
            gameObjects = new List<RObject>();
            // Index 0 always holds the ground object, so groundID lookups resolve without
            // scanning.
            gameObjects.Add(
                new RObject(new ActionObject(0, 0, 0, "ground", "ground", ActionData.ItemType.None, ActionData.ActionType.None, 100)
                {
                    ID = ActionBlock.groundID
                })
                );
            for (int i = 0; i < list.Count; i++)
            {
                HashSet<Guid> remove = new HashSet<Guid>();

                var currentObj = list[i];
                // Candidates share the current ID, or either side has no ID.
                var finds = list.FindAll(w => string.IsNullOrWhiteSpace(w.ID) || string.IsNullOrWhiteSpace(currentObj.ID) || w.ID == currentObj.ID);

                List<ActionObject> com_id = string.IsNullOrWhiteSpace(currentObj.ID) ? new List<ActionObject>() : finds.FindAll(w => w.ID == currentObj.ID);
                // Coordinate matches apply only when the current action has coordinates. They need
                // the same creation type (or a non-created type) and a point within 1 unit of the
                // current action or of any same-ID action.
                List<ActionObject> tmp = (string.IsNullOrWhiteSpace(currentObj.coordinates) ? new List<ActionObject>() : finds.FindAll(w => (!_isCreated(w.objectType) || w.objectType == currentObj.objectType) && !com_id.Exists(e => e.ao_id == w.ao_id))).FindAll(w => _containsCoord(w.x, w.y, currentObj.x, currentObj.y, 1) || com_id.Count(wc => _containsCoord(w.x, w.y, wc.x, wc.y, 1)) > 0);
                List<ActionObject> objs = com_id.Concat(tmp).ToList();

                var cr = objs.FirstOrDefault(f => _isCreated(f.actionType));
                if (cr != null)
                {
                    // Actions earlier than the first creation action in list order are dropped
                    // from this object.
                    objs = objs.Where(w => w.creationTime >= cr.creationTime).ToList();
                }

                if (objs != null && objs.Count > 0)
                {
                    HashSet<Guid> hs = new HashSet<Guid>(objs.Select(s => s.ao_id));
                    remove = new HashSet<Guid>(remove.Concat(hs));
                    RObject o = new RObject(objs);

                    if (!string.IsNullOrWhiteSpace(o.id))
                    {
                        // Once an id is known, every remaining action with that id joins the
                        // object, not just nearby ones.
                        var tmpl = list.Where(w => w.ID == o.id && !hs.Contains(w.ao_id)).ToList();
                        remove = new HashSet<Guid>(remove.Concat(tmpl.Select(s => s.ao_id)));

                        o.AddRange(tmpl);
                    }

                    List<ActionObject> tmp_l = null;

                    if (!o.HasCreationRecord && o.isBuild)
                    {
                        tmp_l = list.FindAll(w => w.action_id == 17 && w.creationTime <= o.creationTime && o.users.Contains(w.userID) && o.names.Exists(e => e.name == w.objectName));

                        // Only a single unambiguous build order is attached.
                        if (tmp_l.Count > 0 && tmp_l.Count == 1)
                        {
                            remove = new HashSet<Guid>(remove.Concat(tmp_l.Select(s => s.ao_id)));
                            o.AddRange(tmp_l);

                            if (i >= tmp_l.Count)
                            {
                                i -= tmp_l.Count;
                            }
                        }
                    }

                    // Objects without an id are discarded and their actions stay in list. After
                    // RemoveAll, i-- makes the loop re-read the same index.
                    if (!string.IsNullOrWhiteSpace(o.id))
                    {
                        gameObjects.Add(o);

                        list.RemoveAll(r => remove.Contains(r.ao_id));
                        i--;
                    }
                    else if (tmp_l != null && tmp_l.Count > 0)
                    {
                        i += tmp_l.Count;
                    }
                }
            }
        }

        /// <summary>
        /// Ground actions are excluded. Every action is also passed to ParseAct. Any exception ends
        /// collection silently, leaving whatever was gathered so far.
        /// </summary>
        private void CollectActionObjects(List<TimeSlot> timeSlots)
        {
            try
            {
                Dictionary<byte, PlayerAction> PlayerAction = new Dictionary<byte, PlayerAction>();

                if (timeSlots != null)
                {
                    foreach (var i in timeSlots)
                    {
                        if (i.actions != null)
                        {
                            foreach (var act in i.actions)
                            {
                                if (!PlayerAction.ContainsKey(i.playerId))
                                {
                                    PlayerAction.Add(i.playerId, new PlayerAction(i.playerId));
                                }

                                List<ActionObject> objs = act.GetObjects();

                                if (objs != null && objs.Count > 0)
                                {
                                    foreach (var obj in objs)
                                    {
                                        if (obj.ID != ActionBlock.groundID)
                                        {
                                            list.Add(obj);
                                        }
                                    }
                                }

                                ParseAct(i, act);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns null when no non-observer player has that ID, including the 100 "no owner"
        /// value.
        /// </summary>
        public static string _getUserName(byte userID)
        {
            return players.Where(w => w.ID == userID).Select(ss => ss.Name).FirstOrDefault();
        }

        /// <summary>
        /// An open box of half-width accuracy. With accuracy 1 around (10,10), (10.5,10.9) matches
        /// but (11,10) does not.
        /// </summary>
        public static bool _containsCoord(float range_x, float range_y, float current_x, float current_y, int accuracy = 150)
        {
            return range_x - accuracy < current_x && current_x < range_x + accuracy && range_y - accuracy < current_y && current_y < range_y + accuracy;
        }

        /// <summary>
        /// StartUpgradeTo counts as creating an object, but StartUpgrade does not.
        /// </summary>
        public static bool _isCreated(ActionData.ActionType type)
        {
            switch (type)
            {
                case ActionData.ActionType.StartBuild:
                case ActionData.ActionType.StartUpgradeTo:
                case ActionData.ActionType.OrderHero:
                case ActionData.ActionType.SetNextBuild:
                case ActionData.ActionType.StartTrainUnit:
                    return true;
            }

            return false;
        }

        public static bool _isCreated(ActionData.ItemType type)
        {
            return type == ActionData.ItemType.Build
                || type == ActionData.ItemType.Hero
                || type == ActionData.ItemType.Item
                || type == ActionData.ItemType.Unit
                || type == ActionData.ItemType.Upgrade;
        }

        internal class selection
        {
            public int timing;

            public byte playerId;

            internal x16 action;

            public List<string> objects;

            public selection(int timing, x16 action, byte playerId)
            {
                this.timing = timing;
                this.action = action;
                this.playerId = playerId;
                // Same "objectID1:objectID2" form as RObject.id, so selections can be matched
                // against object ids.
                this.objects = action.objects.Select(s => $"{s.objectID1}:{s.objectID2}").ToList();
            }

            public override string ToString()
            {
                return $"({timing}) user:{playerId} obg:{string.Join(",", action.objects.Select(s => $"{s.objectID1}:{s.objectID2}"))}";
            }
        }

        internal class xy
        {
            public int timing;
            public float x;
            public float y;

            public byte playerId;

            public xy(byte playerId, int timing, float x, float y)
            {
                this.playerId = playerId;
                this.timing = timing;
                this.x = x;
                this.y = y;
            }

            public override string ToString()
            {
                return $"({timing}) - [{x}:{y}]";
            }
        }

        /// <summary>
        /// For each team, finds selections of a single building owned by another team. A selection
        /// is flagged when nothing the team did or owned lies within 1500 of the building.
        /// checkExistOnly stops at the first flag.
        /// </summary>
        internal void CheckMapHack(bool checkExistOnly = false)
        {
            // Keyed by team number, so two teams with the same number make ToDictionary throw.
            var user_slots = teams.ToDictionary(d => d.team
            ,
            d =>
            d.players.SelectMany(s => s.timeslots, (s, t) => t).OrderBy(o => o.timeline)
            );

            var user_slots_act = user_slots.ToDictionary(d => d.Key
            ,
            d =>
            d.Value.SelectMany(s => s.actions.Where(w => (w is x12)).Select(ss => (ss as x11)).ToList(), (s, a) => new xy(s.playerId, s.timeline, a.x, a.y)).ToList()
            );

            var creatures = gameObjects.Where(w => w.isBuild).ToList();

            var creatures_dict = user_slots.ToDictionary(d => d.Key
            ,
            d =>
            d.Value.SelectMany(s => s.actions.Where(w => (w is x11 || w is x12)).Select(ss => (ss as x11)).Where(w =>
                {
                    var element = w.GetActionData();

                    // Point actions on neutrals, buffs, items and three listed ability codes count
                    // as evidence the team could see that spot.
                    if (element != null && (element.itemType == ActionData.ItemType.Neutral || element.itemType == ActionData.ItemType.Buff || element.itemType == ActionData.ItemType.Item || element.itemType == ActionData.ItemType.ItemAbility || element.itemType == ActionData.ItemType.ActionItem_Use || (element.itemType == ActionData.ItemType.Ability && (element.code == "Afla" || element.code == "Xfla" || element.code == "0x5C000D00"))))
                    {
                        return true;
                    }

                    return false;
                }).ToList(), (s, a) => new xy(s.playerId, s.timeline, a.x, a.y)).ToList()
            );

            var go_builds = gameObjects.Where(w => w.isBuild).Select(s => s.id).Distinct().ToList();

            var user_slots_selection =
            user_slots.ToDictionary(d => d.Key,
            d => d.Value.SelectMany(s => s.actions.
            Where(w => (w is x16)).Select(ss => ss as x16).
            Where(w => w.isSelect).
            Where(w => w.objects.Count == 1).
            Where(w => go_builds.Contains($"{w.objects[0].objectID1}:{w.objects[0].objectID2}"))
            , (s, a) => new selection(s.timeline, a, s.playerId))
            );

            foreach (var sli in user_slots_selection)
            {
                foreach (var sel in sli.Value)
                {
                    string objId = sel.objects[0];

                    var build = gameObjects.Where(w => w.id == objId).FirstOrDefault();
                    var go = build.names.Find(f => f.name == "ALTAR OF KINGS");

                    // user_team is null for an unowned building. The owner checks come first in
                    // the condition below, so user_team.team is never read in that case.
                    var user_team = teams.Where(w => w.players.Select(s => s.ID).Contains(build.owner)).FirstOrDefault();

                    if (build.isBuild && build.owner != 100 && user_team.team != sli.Key)
                    {
                        // The window opens 60000 ms before the building's latest creation action,
                        // or at -60000 if it has none. The 30 s and 120 s lists keep only the last
                        // action at each exact point.
                        var x11_search = user_slots_act[sli.Key].
                            Where(w_x11 => w_x11.timing > build.ao.
                            Where(wo => _isCreated(wo.actionType)).Select(sa => sa.creationTime).OrderBy(o => o).LastOrDefault() - 60000).ToList(); // from 60 seconds before creation

                        // 30 seconds

                        var x11_search_30 = x11_search.
                            Where(w_x11 => w_x11.timing <= sel.timing && w_x11.timing > sel.timing - 30000).
                            GroupBy(g => new Pair<float, float>(g.x, g.y)).Select(g => g.Last()).OrderBy(o => o.timing).ToList(); // last thing

                        // 120 seconds

                        var x11_search_120 = x11_search.
                            Where(w_x11 => w_x11.timing <= sel.timing && w_x11.timing > sel.timing - 120000).
                            GroupBy(g => new Pair<float, float>(g.x, g.y)).Select(g => g.Last()).OrderBy(o => o.timing).ToList(); // last thing

                        // The selecting team's own buildings within 2000 of the building's first
                        // point add their coordinate actions up to the selection as vision
                        // sources.
                        var search_for = creatures.Where(w => build.xy.Count > 0 && w.xy.Count(ww => _containsCoord(ww.x, ww.y, build.xy[0].x, build.xy[0].y, 2000)) > 0).ToList();

                        var users = teams.Where(w => w.team == sli.Key).FirstOrDefault().players.Select(s => s.ID).ToList();

                        List<xy> e = new List<xy>();

                        foreach (var i in search_for)
                        {
                            if (users.Contains(i.owner))
                            {
                                e.AddRange(i.ao.Where(w => w.creationTime <= sel.timing).Where(w=>!string.IsNullOrWhiteSpace(w.coordinates))
                                    .Select(s => new xy(i.owner, s.creationTime, s.x, s.y)));
                            }
                        }

                        bool hard_test = false;

                        x11_search_30.AddRange(e);
                        x11_search_120.AddRange(e);

                        {
                            var x12_search = creatures_dict[sli.Key].
                                Where(w_x12 => w_x12.timing <= sel.timing).ToList();

                            // No flag is possible when the team had no point action in the last 30
                            // s or the building has no coordinates.
                            if (x11_search_30.Count > 0 && build.xy.Count > 0)
                            {
                                var zz = x11_search_120.Concat(x12_search).Where(w =>
                                    {
                                        return (build.xy[0].x > (w.x - 1500) && build.xy[0].x < (w.x + 1500)) && (build.xy[0].y > (w.y - 1500) && build.xy[0].y < (w.y + 1500));
                                    }).ToList();

                                // The 1500 box is centred on each team point. For example, a
                                // building at (0,0) is seen from (1400,-1000) but not from
                                // (1600,0). Creature actions have no lower time bound.
                                var ls = x11_search_30.Concat(x12_search).Where(w =>
                                        (build.xy[0].x > (w.x - 1500) && build.xy[0].x < (w.x + 1500))
                                        &&
                                        (build.xy[0].y > (w.y - 1500) && build.xy[0].y < (w.y + 1500))
                                ).ToList();

                                if(ls.Count > 0)
                                {
                                    hard_test = true;
                                }

                                if (!hard_test)
                                {
                                    // The selection's actionID is recorded, not the building id.
                                    redCircles.Add(sel.action.actionID);

                                    if (checkExistOnly)
                                    {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public Tuple<string, string> GetObjectBy(string id)
        {
            return GetObjectBy(id, null, -1, true);
        }

        /// <summary>
        /// Returns null when both id and coord are blank. A non-blank coord alone passes the guard
        /// but finds nothing, giving empty strings. Item1 is the code and Item2 the display name.
        /// </summary>
        public Tuple<string, string> GetObjectBy(string id, string coord, int timeline, bool noUser = false)
        {
            if (!string.IsNullOrWhiteSpace(id) || !string.IsNullOrWhiteSpace(coord))
            {
                if (id == ActionBlock.groundID)
                {
                    return new Tuple<string, string>("ground", "ground");
                }

                RObject find = null;

                if (!string.IsNullOrWhiteSpace(id))
                {
                    find = gameObjects.Where(w => w.id == id).FirstOrDefault();
                }

                if (find == null)
                {
                    return new Tuple<string, string>(string.Empty, string.Empty);
                }

                string name = find.Name_object_user(timeline, noUser);

                if (string.IsNullOrWhiteSpace(name))
                {
                    return new Tuple<string, string>(string.Empty, string.Empty);
                }

                return new Tuple<string, string>(find.Code(timeline), name);
            }

            return null;
        }

        private string getText(ActionBlock act)
        {
            // An explicit actionName wins. After that the item type decides, then the action type.
            // null means Add_Actions records nothing.
            if (!string.IsNullOrWhiteSpace(act?.actionName))
            {
                return act?.actionName;
            }

            if (act?.data != null)
            {
                switch (act.data.itemType)
                {
                    case ActionData.ItemType.RightClick:
                        return Properties.Resources.da_RightClick;
                    case ActionData.ItemType.Attack:
                        return Properties.Resources.da_Attack;
                    case ActionData.ItemType.ActionItem_Give:
                        return Properties.Resources.da_Give_drop_item;
                    case ActionData.ItemType.ActionItem_Swap:
                        return Properties.Resources.da_SwapItems;
                    case ActionData.ItemType.ActionItem_Use:
                        return Properties.Resources.da_UseItems;
                    case ActionData.ItemType.Cancel:
                        return Properties.Resources.d_Cancel;
                    case ActionData.ItemType.ReviveHero:
                        return Properties.Resources.da_ReviveHero;
                    case ActionData.ItemType.Ability:
                    case ActionData.ItemType.ItemAbility:
                        return Properties.Resources.da_UseAbility;
                    default:
                        switch (act.data.actType)
                        {
                            case ActionData.ActionType.StartBuild:
                            case ActionData.ActionType.SetNextBuild:
                            case ActionData.ActionType.StartUpgradeTo:
                            case ActionData.ActionType.StartTrainUnit:
                            case ActionData.ActionType.OrderHero:
                            case ActionData.ActionType.StartUpgrade:
                                return Properties.Resources.da_BuildTrainUpgrade;
                            case ActionData.ActionType.Attack:
                                return Properties.Resources.da_Attack;
                            case ActionData.ActionType.Buy:
                                return Properties.Resources.da_BuyItem;
                                case ActionData.ActionType.ChooseHeroSkill:
                                return Properties.Resources.da_ChooseHeroSkill;
                        }
                        break;
                }
            }

            return null;
        }

        /// <summary>
        /// Exceptions are swallowed so one malformed action does not stop the rest. Group keys are
        /// stored one-based.
        /// </summary>
        private void ParseAct(TimeSlot i, ActionBlock act)
        {
            try
            {
                if (!player_objects.ContainsKey(i.playerId))
                {
                    player_objects.Add(i.playerId, new OPlayer(i.playerId));
                }

                player_objects[i.playerId].Add_Actions(getText(act), i.timeline);

                switch (act?.id)
                {
                    case 0x17: // x23
                        player_objects[i.playerId].Add_Group(new OPlayer.GroupData(OPlayer.GroupData.GroupType.Assign, ((x17)act).groupNum + 1, i.timeline, ((x17)act).GetObjectsName()));
                        return;
                    case 0x18: // x24
                        player_objects[i.playerId].Add_Group(new OPlayer.GroupData(OPlayer.GroupData.GroupType.Use, ((x18)act).groupNum + 1, i.timeline));
                        return;
                }

                if (act?.data != null)
                {
                    switch (act.data.actType)
                    {
                        case ActionData.ActionType.Buy:
                            player_objects[i.playerId].Add_Items(act.data.code, act.data.itemName, i.timeline, act.data.maxItemsCount);
                            break;
                        case ActionData.ActionType.OrderHero:
                            player_objects[i.playerId].Add_Hero(new OPlayer.OHero(act.data.code, act.data.hero, i.timeline));
                            break;
                        case ActionData.ActionType.StartTrainUnit:
                            player_objects[i.playerId].Add_Unit(act.data.code, act.data.itemName, i.timeline);
                            break;
                        case ActionData.ActionType.ChooseHeroSkill:
                            // Skills are only taken from 0x10 actions with WORD data, and builds
                            // only from x11 actions with WORD data.
                            if(act.id == 0x10 && act.data.actionDataType == ActionData.ActionDataType.WORD)
                            {
                                player_objects[i.playerId].Add_HeroSkill(act.data.code, act.data.itemName, i.timeline, act.data.hero);
                            }
                            break;
                        case ActionData.ActionType.StartBuild:
                        case ActionData.ActionType.SetNextBuild:
                            if (act is x11 && act.data.actionDataType == ActionData.ActionDataType.WORD)
                            {
                                player_objects[i.playerId].Add_Build(act.data.code, act.data.itemName, i.timeline, ((x11)act).x, ((x11)act).y);
                            }
                            break;
                        case ActionData.ActionType.StartUpgradeTo:
                        case ActionData.ActionType.StartUpgrade:
                            player_objects[i.playerId].Add_Upgrade(act.data.code, act.data.itemName, i.timeline);
                            break;
                    }
                }
            }
            catch (Exception) { }
        }

        public class OPlayer
        {
            public byte userId { get; set; }

            public class GroupData
            {
                public enum GroupType { None, Assign, Use};

                public GroupType groupType { get; set; }

                public int keyNum;

                public int timing { get; set; }

                public List<string> binds { get; set; }

                internal GroupData(GroupType groupType, int keyNum, int timing, List<string> binds = null)
                {
                    this.groupType = groupType;
                    this.keyNum = keyNum;
                    this.timing = timing;
                    this.binds = binds;
                }
            }

            public class OHero
            {
                public string code;

                public int timing { get; set; }

                public string hero { get; set; }

                public Dictionary<string, ItemData> skills { get; set; }

                /// <summary>
                /// Level is the total number of skill picks, but never below 1.
                /// </summary>
                public int lvl { get { return Math.Max(1, skills.Sum(s => s.Value.list.Count)); } }

                internal OHero(string code, string hero, int timing)
                {
                    this.code = code;
                    this.hero = hero;
                    this.timing = timing;

                    skills = new Dictionary<string, ItemData>();
                }

                internal void Add_Skill(string skill_code, string skill, int timing)
                {
                    if (!string.IsNullOrWhiteSpace(skill_code))
                    {
                        if (skills.ContainsKey(skill_code))
                        {
                            // Measured against the latest recorded pick, not the latest attempt.
                            // For example, picks at 120000, 150000 and 190000 record 120000 and
                            // 190000.
                            int tTiming = Math.Abs(timing - skills[skill_code].list.OrderBy(o => o.timing).Select(s => s.timing).LastOrDefault());

                            if (tTiming > 60000) // если меньше минуты то за один уровень считать не будем. 
                            {
                                skills[skill_code].Add(new ItemDataContext(timing));
                            }
                        }
                        else
                        {
                            skills.Add(skill_code, new ItemData(skill_code, skill, new ItemDataContext(timing)));
                        }
                    }
                }
            }

            public class ItemData
            {
                public string code;
                public string name;

                public List<ItemDataContext> list;

                internal ItemData(string code, string name)
                {
                    this.code = code;
                    this.name = name;

                    list = new List<ItemDataContext>();
                }

                internal ItemData(string code, string name, ItemDataContext item)
                {
                    this.code = code;
                    this.name = name;

                    list = new List<ItemDataContext>();

                    if (item != null)
                    {
                        list.Add(item);
                    }
                }

                internal void Add(ItemDataContext item)
                {
                    if (item != null)
                    {
                        list.Add(item);
                    }
                }
            }

            public class ItemDataContext
            {
                public int timing { get; set; }

                public float x { get; set; }

                public float y { get; set; }

                internal ItemDataContext(int timing, float x = 0, float y = 0)
                {
                    this.timing = timing;
                    this.x = x;
                    this.y = y;
                }
            }

            public Dictionary<int, List<GroupData>> groups { get; set; }

            public Dictionary<string, OHero> heroes { get; set; }

            public Dictionary<string, ItemData> units { get; set; }

            public Dictionary<string, OBuild> builds { get; set; }

            public Dictionary<string, ItemData> upgrades { get; set; }

            public Dictionary<string, ItemData> items { get; set; }
            public Dictionary<string, List<int>> actions { get; set; }

            internal OPlayer(byte userId)
            {
                this.userId = userId;

                heroes = new Dictionary<string, OHero>();
                units = new Dictionary<string, ItemData>();
                builds = new Dictionary<string, OBuild>();
                upgrades = new Dictionary<string, ItemData>();
                groups = new Dictionary<int, List<GroupData>>();
                items = new Dictionary<string, ItemData>();
                actions = new Dictionary<string, List<int>>();
            }

            internal void Add_Group(GroupData item)
            {
                if (item != null)
                {
                    if (groups.ContainsKey(item.keyNum))
                    {
                        groups[item.keyNum].Add(item);
                    }
                    else
                    {
                        groups.Add(item.keyNum, new List<GroupData> { item });
                    }
                }
            }

            internal void Add_Hero(OHero item)
            {
                if (item != null)
                {
                    if (!heroes.ContainsKey(item.code))
                    {
                        heroes.Add(item.code, item);
                    }
                }
            }

            internal void Add_HeroSkill(string code, string name, int timing, string heroName)
            {
                // Skills are attached by hero name. An unknown hero is created keyed by its name,
                // with that name also used as its code.
                string hero_code = heroes.Where(s => s.Value.hero == heroName).Select(s => s.Key).FirstOrDefault();

                if(!string.IsNullOrWhiteSpace(hero_code) && heroes.ContainsKey(hero_code))
                {
                    heroes[hero_code].Add_Skill(code, name, timing);
                }
                else
                {
                    if(!string.IsNullOrWhiteSpace(heroName))
                    {
                        this.Add_Hero(new OHero(heroName, heroName, timing));

                        heroes[heroName].Add_Skill(code, name, timing);
                    }
                }   
            }

            internal void Add_Unit(string code, string name, int timing)
            {
                // Every training order is recorded; there is no time filter here.
                if (units.ContainsKey(code))
                {
                    units[code].Add(new ItemDataContext(timing));
                }
                else
                {
                    units.Add(code, new ItemData(code, name, new ItemDataContext(timing)));
                }
            }

            internal void Add_Build(string code, string name, int timing, float x, float y)
            {
                if (builds.ContainsKey(code))
                {
                    builds[code].Add_BuildInfo(timing, x, y);
                }
                else
                {
                    builds.Add(code, new OBuild(code, name, new List<ItemDataContext> { new ItemDataContext(timing, x, y) }));
                }
            }

            internal void Add_Upgrade(string code, string name, int timing)
            {
                if (upgrades.ContainsKey(code))
                {
                    // A repeat within 500 ms of the latest recorded upgrade is ignored.
                    if (Math.Abs(timing - upgrades[code].list.OrderBy(o => o.timing).Select(s => s.timing).LastOrDefault()) > 500)
                    {
                        upgrades[code].Add(new ItemDataContext(timing));
                    }
                }
                else
                {
                    upgrades.Add(code, new ItemData(code, name, new ItemDataContext(timing)));
                }
            }

            internal void Add_Items(string code, string name, int timing, int maxCount)
            {
                if (items.ContainsKey(code))
                {
                    // A repeat within 6000 ms is ignored unless the item allows more than one
                    // (maxCount > 1).
                    if (maxCount > 1 || Math.Abs(timing - items[code].list.OrderBy(o => o.timing).Select(s => s.timing).LastOrDefault()) > 6000)
                    {
                        items[code].Add(new ItemDataContext(timing));
                    }
                }
                else
                {
                    items.Add(code, new ItemData(code, name, new ItemDataContext(timing)));
                }
            }

            internal void Add_Actions(string name, int timing)
            {
                if (!string.IsNullOrWhiteSpace(name))
                {
                    if (!actions.ContainsKey(name))
                    {
                        actions.Add(name, new List<int>());
                    }

                    actions[name].Add(timing);
                }
            }

            public class OBuild
            {
                public string code;
                public string name { get; private set; }

                

                List<ItemDataContext> builds;

                public List<ItemDataContext> Get_builds()
                {
                    return builds;
                }

                internal OBuild(string code, string name, List<ItemDataContext> builds)
                {
                    this.code = code;
                    this.name = name;
                    this.builds = builds;
                }

                internal void Add_BuildInfo(int timing, float x, float y)
                {
                    if (builds == null)
                    {
                        builds = new List<ItemDataContext>();
                    }

                    if (builds.LastOrDefault() == null)
                    {
                        builds.Add(new ItemDataContext(timing, x, y));
                    }
                    else
                    {
                        builds.Add(new ItemDataContext(timing, x, y));
                    }

                    // Kept sorted by timing after every add.
                    builds = builds.OrderBy(o => o.timing).ToList();
                }
            }
        }

        public class PlayerAction
        {
            private bool _IsSelect;

            public byte userId { get; private set; }

            public bool IsSelect
            {
                get
                {
                    return _IsSelect;
                }

                private set
                {
                    _IsSelect = value;

                    // A new selection ends any build in progress.
                    if(_IsSelect)
                    {
                        buildInProgress = false;
                        buildName = string.Empty;
                    }
                }
            }

            private string buildName;
            public bool buildInProgress { get; private set; }

            internal PlayerAction(byte userId)
            {
                this.userId = userId;
            }

            internal void Update(ActionBlock act)
            {
                switch (act?.id)
                {
                    case 0x16:
                        x16 ac = ((x16)act);
                        IsSelect = ac.isSelect;
                        buildInProgress = false;
                        break;
                    case 0x11:
                        x11 b = ((x11)act);
                        buildName = b.data.itemName;
                        buildInProgress = true;
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
