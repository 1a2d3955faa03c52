/*
 * Defines the base for one decoded replay action and two small carriers used when turning actions
 * into text. An ActionBlock holds the action's one-byte id, the timeline it occurred at, whether
 * it counts toward APM, and a GUID made fresh for each instance. Subclasses override Serialize,
 * GenerateActionView, GenerateRouteData and GetObjects; the base versions write just the id or
 * return null. Views are built from an ActionBlockParams, whose player list and optional object
 * table feed parseText when an object id or coordinate is turned into a readable name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace EvmeRa.Actions
{
    public class ActionBlock
    {


        public bool isAPM { get; protected set; }

        public byte id { get; private set; }

        public int timeline { get; set; }

        /// <summary>
        /// Generated in the constructor, so two blocks with the same id and timeline still get
        /// distinct identifiers.
        /// </summary>
        public Guid actionID
        {
            get;
            private set;
        }

        public ActionData data
        {
            get;
            protected set;
        }

        public string actionName
        {
            get;
            protected set;
        }

        /// <summary>
        /// This is the text formObjId produces for uint.MaxValue twice, so comparing against it
        /// picks out the all-ones object id pair.
        /// </summary>
        public static readonly string groundID = "4294967295:4294967295";

        internal ActionBlock(byte id, int timeline, bool isAPM, string actionName=null)
        {
            this.id = id;
            this.timeline = timeline;
            this.isAPM = isAPM;
            actionID = Guid.NewGuid();
            this.actionName = actionName;

        }


        /// <summary>
        /// The base layout is only the id byte. ToArray is called inside the using blocks, before
        /// the writer and stream are disposed.
        /// </summary>
        internal virtual byte[] Serialize()
        {

            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                bw.Write(id);

                return ms.ToArray();
            }
        }


        /// <summary>
        /// Every id, including the two listed cases, yields null here; only overrides produce text.
        /// </summary>
        public virtual ActionText GenerateActionView(ActionBlockParams param)
        {

            switch (id)
            {
                case 0x1a:
                    {
                        return null;
                    }
                case 0x7b:
                    {
                        return null;
                    }
            }
            return null;
        }


        public virtual ActionRouteData GenerateRouteData()
        {
           
            return null;
        }

        public virtual List<ActionObject> GetObjects()
        {
            return null;
        }

        /// <summary>
        /// Joins the two halves with a colon, e.g. 12 and 34 give "12:34".
        /// </summary>
        protected string formObjId(uint id1, uint id2)
        {

            return string.Format("{0}:{1}", id1, id2);

        }

        /// <summary>
        /// Brackets the pair with a colon between, e.g. 3 and 7 give "[3:7]".
        /// </summary>
        protected string formXY(float id1,float id2)
        {

            return string.Format("[{0}:{1}]", id1, id2);

        }

        /// <summary>
        /// Starts from the id, or from the coordinate text when the id is blank, and without an
        /// object table that is the answer. Otherwise the table is asked for a match on id,
        /// coordinate and this block's timeline, and a non-blank second item in the result replaces
        /// the whole text.
        /// </summary>
        protected string parseText(string id,string coord, ActionBlockParams param)
        {
            string ret = id;
            if (string.IsNullOrWhiteSpace(ret)) ret = coord;

            if (param.objects == null)
                return ret;

            Tuple<string, string> item = param.objects.GetObjectBy(id,coord, timeline, false);
            
            if (!string.IsNullOrWhiteSpace(item.Item2))
            {
                return ret.Replace(ret,item.Item2);
            }
            return ret;
        }

        

        /// <summary>
        /// actType is checked first, so StartUpgradeTo maps to Upgrades and Buy maps to Items
        /// whatever itemType says; only after that does itemType pick the kind. A null argument or
        /// an itemType not listed gives None.
        /// </summary>
        protected ActionText.ActionKind setActionKind(ActionData data)
        {

            if (data != null)
            {
                if (data.actType == ActionData.ActionType.StartUpgradeTo)
                    return ActionText.ActionKind.Upgrades;
                else if (data.actType == ActionData.ActionType.Buy)
                    return ActionText.ActionKind.Items;
                else switch (data.itemType)
                {
                    case ActionData.ItemType.Item:
                    case ActionData.ItemType.ItemAbility:
                    case ActionData.ItemType.ActionItem_ChangeShopBuyer:
                    case ActionData.ItemType.ActionItem_Swap:
                    case ActionData.ItemType.ActionItem_Use:
                    case ActionData.ItemType.ActionItem_Give:
                        return ActionText.ActionKind.Items;

                    case ActionData.ItemType.Build:
                        return ActionText.ActionKind.Builds;
                    case ActionData.ItemType.Cancel:
                        return ActionText.ActionKind.Cancels;

                    case ActionData.ItemType.Hero:
                    case ActionData.ItemType.ReviveHero:
                        return ActionText.ActionKind.Heroes;

                    case ActionData.ItemType.Ability:
                        return ActionText.ActionKind.Skills;

                    case ActionData.ItemType.Unit:
                        return ActionText.ActionKind.Units;

                    case ActionData.ItemType.Upgrade:
                        return ActionText.ActionKind.Upgrades;

                    case ActionData.ItemType.RightClick:
                    case ActionData.ItemType.Attack:
                        return ActionText.ActionKind.ActiveAction;


                }
            }

            return ActionText.ActionKind.None;
        }

        
    }


    /// <summary>
    /// Gathers what a view needs. The players list starts empty rather than null, while objects may
    /// stay null, which parseText treats as no lookup.
    /// </summary>
    public class ActionBlockParams
    {

        public List<player> players
        {
            get;set;
        }

        public Data.ReplayObjects objects
        {
            get;set;
        }

        public bool IsDebug
        {
            get;set;
        }

        public ActionBlockParams()
        {
            players = new List<player>();
        }

    }


    
    /// <summary>
    /// Plain record of a player's id, slot number, name and game result, filled through the
    /// constructor or the setters.
    /// </summary>
    public class player
    {


        public int id { get; set; }

        public int slotNum { get; set; }

        public string name { get; set; }

        public Model.Data.GameResult gameResult { get; set; }

        public player(int id,int slotNum,string name, Model.Data.GameResult gameResult)
        {
            this.id = id;
            this.slotNum = slotNum;
            this.name = name;
            this.gameResult = gameResult;
        }

    }
}
