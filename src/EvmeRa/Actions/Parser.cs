/*
 * Turns an ability flag and a 32-bit item ID into an ActionData record that describes one action.
 * GetAction first resolves the item through GetItemID, which uses GetCode to build a text code
 * from the ID and then looks that code up with GetObject. A code that came out as a "0x" hex
 * string marks the result as a NUMBER action. GetAction then sets the action type and description
 * through SetAbility, chosen by the flag and, for some flags, by the item type the lookup
 * returned. An item ID that cannot be resolved yields null, while an unknown flag still yields an
 * action.
 */
using EvmeRa.Properties;
using System;
using System.Linq;
using System.Text;

namespace EvmeRa.Actions
{
    static internal partial class Parser
    {
        /// <summary>
        /// Resolves the item first and then attaches an ability to it, so the returned object is
        /// the one built by GetObject, changed in place by SetAbility.
        /// </summary>
        public static ActionData GetAction(ushort AbilityFlag, uint ItemID)
        {
            ActionData action = GetItemID(ItemID);
            // This is the only path that returns null. An unresolved item ID gives no action even
            // when the flag is known.
            if (action == null)
            {
                return null;
            }
            // Hex text of the flag's bytes in the platform's byte order, used only in the
            // unknown-command description. For example, flag 0x1234 gives "34-12" on little-endian
            // hardware.
            string AbilityFlagName = BitConverter.ToString(BitConverter.GetBytes(AbilityFlag));
            // Most flags choose the ability without looking at the item. Flags 0x40, 0x42, 0x44
            // and 0x46 also switch on action.itemType, so their result depends on what GetObject
            // classified the item as.
            switch (AbilityFlag)
            {
                case 0x00:
                    {
                        action.SetAbility(ActionData.ActionType.None, string.Empty);
                        break;
                    }
                case 0x01:
                    {
                        // Flags 0x01, 0x09 and 0x19 all give the queue description with no action
                        // type. Flag 0x05 gives the same text but with SetNextBuild, so only 0x05
                        // is typed.
                        action.SetAbility(ActionData.ActionType.None, Resources.d_Queue);
                        break;
                    }
                case 0x04:
                    {
                        action.SetAbility(ActionData.ActionType.StartBuild, Resources.d_Area_effect);
                        break;
                    }
                case 0x05:
                    {
                        action.SetAbility(ActionData.ActionType.SetNextBuild, Resources.d_Queue);
                        break;
                    }
                case 0x08:
                    {
                        action.SetAbility(ActionData.ActionType.GroupCommand, Resources.d_Group_command);
                        break;
                    }
                case 0x09:
                    {
                        action.SetAbility(ActionData.ActionType.None, Resources.d_Queue);
                        break;
                    }
                case 0x18:
                    {
                        action.SetAbility(ActionData.ActionType.None, Resources.d_Move);
                        break;
                    }
                case 0x19:
                    {
                        action.SetAbility(ActionData.ActionType.None, Resources.d_Queue);
                        break;
                    }
                case 0x20:
                    {
                        action.SetAbility(ActionData.ActionType.None, Resources.d_Transformation);
                        break;
                    }
                // Under flag 0x40, Unit and Item both use the buy-related paths but get different
                // types and texts, and Upgrade and Build both end up as StartUpgradeTo.
                case 0x40:
                    {
                        switch (action.itemType)
                        {
                            case ActionData.ItemType.Cancel:
                                {
                                    action.SetAbility(ActionData.ActionType.None, string.Empty);
                                    break;
                                }
                            case ActionData.ItemType.Item:
                                {
                                    action.SetAbility(ActionData.ActionType.Buy, Resources.d_Subgroup_command);
                                    break;
                                }
                            case ActionData.ItemType.ActionItem_Swap:
                            case ActionData.ItemType.ActionItem_Use:
                            case ActionData.ItemType.ActionItem_Give:
                            // The four action-item kinds are grouped together so they all get no
                            // type and no description.
                            case ActionData.ItemType.ActionItem_ChangeShopBuyer:
                                {
                                    action.SetAbility(ActionData.ActionType.None, string.Empty);
                                    break;
                                }
                            case ActionData.ItemType.Upgrade:
                                {
                                    action.SetAbility(ActionData.ActionType.StartUpgradeTo, string.Empty);
                                    break;
                                }
                            case ActionData.ItemType.Unit:
                                {
                                    action.SetAbility(ActionData.ActionType.StartTrainUnit, Resources.d_Buy);
                                    break;
                                }
                            case ActionData.ItemType.Build:
                                {
                                    action.SetAbility(ActionData.ActionType.StartUpgradeTo, string.Empty);
                                    break;
                                }
                            default:
                                {//do not return null here. we might know the action type, but not the Ability
                                    action.SetAbility(ActionData.ActionType.None, Resources.d_Subgroup_command);
                                    break;
                                }
                        }
                        break;
                    }
                // Flags 0x42 and 0x44 map the same item types to the same results. A change to one
                // does not carry over to the other.
                case 0x42:
                    {
                        switch (action.itemType)
                        {
                            case ActionData.ItemType.Hero:
                                {
                                    action.SetAbility(ActionData.ActionType.OrderHero, string.Empty);
                                    break;
                                }
                            case ActionData.ItemType.Unit:
                                {
                                    action.SetAbility(ActionData.ActionType.StartTrainUnit, string.Empty);
                                    break;
                                }
                            case ActionData.ItemType.Ability:
                                {
                                    action.SetAbility(ActionData.ActionType.ChooseHeroSkill, string.Empty);
                                    break;
                                }
                            default:
                                {//do not return null here. we might know the action type, but not the Ability
                                    action.SetAbility(ActionData.ActionType.None, string.Empty);
                                    break;
                                }
                        }
                        break;
                    }
                case 0x44:
                    {
                        switch (action.itemType)
                        {
                            case ActionData.ItemType.Hero:
                                {
                                    action.SetAbility(ActionData.ActionType.OrderHero, string.Empty);
                                    break;
                                }
                            case ActionData.ItemType.Unit:
                                {
                                    action.SetAbility(ActionData.ActionType.StartTrainUnit, string.Empty);
                                    break;
                                }
                            case ActionData.ItemType.Ability:
                                {
                                    action.SetAbility(ActionData.ActionType.ChooseHeroSkill, string.Empty);
                                    break;
                                }
                            default:
                                {//do not return null here. we might know the action type, but not the Ability
                                    action.SetAbility(ActionData.ActionType.None, string.Empty);
                                    break;
                                }
                        }
                        break;
                    }
                // Flag 0x46 differs from 0x42 and 0x44 in that an Upgrade item becomes
                // StartUpgrade, while a Unit or Ability item falls to the default here.
                case 0x46:
                    {
                        switch (action.itemType)
                        {
                            case ActionData.ItemType.Hero:
                                {
                                    action.SetAbility(ActionData.ActionType.OrderHero, string.Empty);
                                    break;
                                }
                            case ActionData.ItemType.Upgrade:
                                {
                                    action.SetAbility(ActionData.ActionType.StartUpgrade, string.Empty);
                                    break;
                                }
                            default:
                                {//do not return null here. we might know the action type, but not the Ability
                                    action.SetAbility(ActionData.ActionType.None, string.Empty);
                                    break;
                                }
                        }
                        break;
                    }
                case 0x60:
                    {
                        action.SetAbility(ActionData.ActionType.None, Resources.d_Use_inventory);
                        break;
                    }
                case 0x64:
                    {
                        action.SetAbility(ActionData.ActionType.None, string.Empty);
                        break;
                    }
                case 0x5C:
                    {
                        action.SetAbility(ActionData.ActionType.None, Resources.d_Use_unit_ability);
                        break;
                    }
                //small int
                case 0x416D:
                    {
                        // These flags set a type directly, whatever the item type. 0x4171 matches
                        // flag 0x40 with a Unit item, both giving StartTrainUnit with the buy
                        // text.
                        action.SetAbility(ActionData.ActionType.Buy, string.Empty);
                        break;
                    }
                case 0x4171:
                    {
                        action.SetAbility(ActionData.ActionType.StartTrainUnit, Resources.d_Buy);
                        break;
                    }
                // Both flags share the area-effect build result that flag 0x04 also gives.
                case 0x4145:
                case 0x414F:
                    {
                        action.SetAbility(ActionData.ActionType.StartBuild, Resources.d_Area_effect);
                        break;
                    }
                case 0x4175:
                    {
                        action.SetAbility(ActionData.ActionType.StartUpgradeTo, string.Empty);
                        break;
                    }
                case 0x41:
                    {
                        // Flag 0x41 calls no SetAbility, so the action is returned exactly as
                        // GetItemID built it.
                        break;
                    }

                default:
                    {
                        // Unknown flags still return the action, with the flag's byte text
                        // appended to the description. For example, flag 0x1234 gives the
                        // unknown-command text, then ": 34-12".
                        action.SetAbility(ActionData.ActionType.None, Resources.d_Unknown_command + ": " + AbilityFlagName);
                        break;
                    }
            }
            return action;
        }

        /// <summary>
        /// Builds the lookup code with GetCode and passes it to GetObject, which may return null
        /// for an unknown code.
        /// </summary>
        public static ActionData GetItemID(uint ItemID)
        {
            var code = GetCode(ItemID);
            var data = GetObject(code);
            // The null check comes first so that an unknown hex code returns null instead of
            // failing. Only codes from GetCode's hex branch start with "0x", so only those are
            // marked as NUMBER.
            if (data != null && code.StartsWith("0x"))
                data.actionDataType = ActionData.ActionDataType.NUMBER;
            return data;
        }

        public static string GetCode(uint ItemID)
        {
            // GetBytes lays the ID out in the platform's byte order, which is low byte first on
            // little-endian hardware. The indexes below depend on that layout.
            byte[] itemId = BitConverter.GetBytes(ItemID);
            // The hex form is chosen when the third byte is 13 and the top byte is 0. On
            // little-endian hardware that means IDs from 0x000D0000 to 0x000DFFFF.
            if (itemId[2] == 13 && itemId[3] == 0)
            {
                // The bytes are printed in array order with no separators. For example, 0x000D0003
                // gives bytes 03-00-0D-00 and so the string "0x03000D00".
                return "0x" + BitConverter.ToString(itemId, 0).Replace("-", string.Empty);
            }
            else
            {
                // Reversing puts the most significant byte first, so the characters read in the
                // same order as the ID's hex digits.
                itemId = Enumerable.Reverse(itemId).ToArray();
                // Each byte becomes one character. For example, 0x41424344 gives bytes 44 43 42
                // 41, reversed to 41 42 43 44, and so the string "ABCD".
                return string.Format("{0}{1}{2}{3}", (char)(itemId[0]), (char)(itemId[1]), (char)(itemId[2]), (char)(itemId[3]));
            }
        }
    }
}
