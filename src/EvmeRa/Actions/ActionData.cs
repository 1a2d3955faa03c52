/*
 * Describes one recorded game action: its code, item kind, item name, race, an optional hero and
 * an optional item limit. SetAbility later attaches an action type and a flag description, and the
 * computed ability text reads those together with the hero name and item type. The enums give the
 * numeric values for action types and item kinds.
 */
using EvmeRa.Model.Data;
using EvmeRa.Properties;
using System;

namespace EvmeRa.Actions
{
    public class ActionData
    {
        public enum ActionDataType {
            None,
            WORD,
            NUMBER
        }

        public enum ActionType
        {
            None,
            StartBuild,
            SetNextBuild,
            StartUpgradeTo,
            StartTrainUnit,
            ChooseHeroSkill,
            OrderHero,
            StartUpgrade,
            GroupCommand,
            Buy,
            /// <summary>
            /// The explicit value gives Attack the number 11, so 10 has no name; the earlier
            /// members count up from None = 0, through StartBuild = 1, to GroupCommand = 8 and Buy
            /// = 9.
            /// </summary>
            Attack = 11
        }

        public enum ItemType
        {
            None,
            Unit,
            Hero,
            Build,
            Upgrade,
            Action,
            /// <summary>
            /// Ability is pinned to 7, so 6 has no name; the members after it count on from 7,
            /// making Neutral 8 and Attack 14.
            /// </summary>
            Ability = 7,
            Neutral,
            Item,
            Buff,
            ItemAbility,
            RightClick,
            Cancel,
            Attack,

            /// <summary>
            /// ReviveHero is pinned to 16, so 15 has no name; the ActionItem members that follow
            /// are 17 through 20.
            /// </summary>
            ReviveHero = 16,
            ActionItem_Swap,
            ActionItem_Use,
            ActionItem_Give,
            ActionItem_ChangeShopBuyer,
        }

        
        public ItemType itemType { get; set; }
        public string itemName { get; set; }
        /// <summary>
        /// Computed on each read from actType, which stays None until SetAbility is called, so a
        /// fresh object returns either the formatted skill text or abilityFlagDesc.
        /// </summary>
        public string ability
        {
            get
            {
                switch (actType)
                {
                    case ActionData.ActionType.StartBuild: return Properties.Resources.d_Build;
                    case ActionData.ActionType.SetNextBuild: return Properties.Resources.d_Set_next_build;
                    case ActionData.ActionType.StartUpgradeTo: return Properties.Resources.d_Upgrade_to;
                    case ActionData.ActionType.Buy: return Properties.Resources.d_Buy;
                    case ActionData.ActionType.StartTrainUnit: return Properties.Resources.d_Train_unit;
                    // The hero name fills the resource format; hero is null unless a constructor
                    // set it.
                    case ActionData.ActionType.ChooseHeroSkill: return string.Format(Resources.d_unit_skill, hero);
                    case ActionData.ActionType.OrderHero: return Properties.Resources.d_Order_hero;
                    case ActionData.ActionType.StartUpgrade: return Properties.Resources.d_Upgrade;
                    // With no action type, an Ability item gets the hero-skill text and every
                    // other item type gets the stored flag description.
                    case ActionData.ActionType.None: {
                            if (itemType == ItemType.Ability)
                            {
                                return string.Format(Resources.d_Use_unit_skill,hero);
                            }
                            else {
                                return abilityFlagDesc;
                            }
                           }
                }

                // Reached for GroupCommand and Attack, which have no case above.
                return string.Empty;
            }
        }
        public Race race { get; set; }

        public string hero { get; set; }

        public ActionData.ActionType actType { get; private set; }
        public string abilityFlagDesc { get; set; }

        public string code { get; private set; }
        /// <summary>
        /// Defaults to WORD unless a caller changes it.
        /// </summary>
        public ActionDataType actionDataType { get; set; } = ActionDataType.WORD;
        /// <summary>
        /// Only the constructor that takes maxCount sets this, so it is 0 for objects built any
        /// other way.
        /// </summary>
        public int maxItemsCount { get; private set; }

        public ActionData(string code, ItemType itemType, string itemName)
        {
            this.code = code;
            this.itemType = itemType;
            this.itemName = itemName;
        }

        public ActionData(string code, Race race, ItemType itemType, string itemName)
        {
            this.code = code;
            this.race = race;
            this.itemType = itemType;
            this.itemName = itemName;
            // A hero item is its own hero, so hero gets the item name and ability text can show
            // it.
            if (itemType == ItemType.Hero) {
                hero = itemName;
            }
        }

        public ActionData(string code, Race race, ItemType itemType, string itemName, int maxCount)
        {
            this.code = code;
            this.race = race;
            this.itemType = itemType;
            this.itemName = itemName;
            if (itemType == ItemType.Hero)
            {
                hero = itemName;
            }

            maxItemsCount = maxCount;
        }

        public ActionData(string code, Race race, ItemType itemType, string itemName, string hero)
        {
            this.code = code;
            this.race = race;
            this.itemType = itemType;
            this.itemName = itemName;
            this.hero = hero;
        }

        public ActionData(string code, ItemType itemType, string itemName, string hero)
        {
            this.code = code;
            this.itemType = itemType;
            this.itemName = itemName;
            this.hero = hero;
            
        }

        /// <summary>
        /// The only way to set actType from outside, so the ability property changes only after
        /// this call.
        /// </summary>
        public void SetAbility(ActionData.ActionType actType, string abilityFlagDesc) {
            this.actType = actType;
            this.abilityFlagDesc = abilityFlagDesc;
        }

    }
}
