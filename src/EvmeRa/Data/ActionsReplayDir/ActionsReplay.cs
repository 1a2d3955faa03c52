/*
 * Scans a replay's time slots for building orders and records, per item name, the first build that
 * is followed by a selection-type action. An order with id 17 whose data is a WORD StartBuild or
 * SetNextBuild becomes a pending BuildItem stamped with its slot's timeline. The next action with
 * id 22 or 24 commits that pending item and clears it. Parse rebuilds the dictionary from scratch
 * on each call, and the dictionary stays null until Parse has run.
 */
using EvmeRa.Actions;
using EvmeRa.Model.Data;
using System.Collections.Generic;

namespace EvmeRa.Data.ActionsReplayDir
{
    /// <summary>
    /// Name of a build order and its timeline, in the units of TimeSlot.timeline.
    /// </summary>
    public class BuildItem
    {
        public string name;
        public int timing;
    }

    public class ActionsReplay
    {

        


        List<TimeSlot> timeslots;
        /// <summary>
        /// Keyed by item name; each list is created holding only the first committed build for that
        /// name.
        /// </summary>
        Dictionary<string, List<BuildItem>> objects;

        public ActionsReplay(List<TimeSlot> timeslots)
        {
            this.timeslots = timeslots;

        }

        public void Parse()
        {
            objects = new Dictionary<string, List<BuildItem>>();
            // Reflects the most recent id 22 or 24 action: it is set for id 24 or for a x16 whose
            // isSelect is true, and cleared otherwise.
            bool isSelectActive = false;
            // Pending build waiting for a 22 or 24 action. A second build order before then
            // replaces it, so only the latest pending one can be committed.
            BuildItem item = null;
            if (timeslots != null)
            {
                foreach (var s in timeslots)
                {
                    if (s.actions!= null)
                    {
                        foreach (var wa in s.actions)
                        {
                            if (wa != null)
                            {

                                switch (wa.id)
                                {
                                    case 17: //Build
                                        {
                                            // Both actType values count, so a queued next build is
                                            // tracked the same way as one started at once.
                                            if (wa.data != null && wa.data.actionDataType == ActionData.ActionDataType.WORD && (wa.data.actType == ActionData.ActionType.StartBuild || wa.data.actType == ActionData.ActionType.SetNextBuild))
                                            {
                                                
                                                item = new BuildItem() { name = wa.data.itemName, timing = s.timeline };
                                            }
                                        }
                                        break;
                                    case 22: case 24: //x16 //x18
                                        {
                                            if (item != null)
                                            {
                                                // Later builds whose name is already present are not
                                                // added, so two builds of the same item at timelines
                                                // 30000 and 90000 leave only the 30000 entry.
                                                if (!objects.ContainsKey(item.name))
                                                    objects.Add(item.name, new List<BuildItem>() { item });
                                                
                                            }
                                            // Id 24 counts as a selection on its own; for id 22
                                            // the action is read as x16 and its isSelect flag
                                            // decides.
                                            if (wa.id == 24 || (wa as x16).isSelect)
                                            {
                                                isSelectActive = true;
                                            }
                                            else
                                            {
                                                isSelectActive = false;
                                            }

                                            // Cleared whether or not it was committed, so one
                                            // selection consumes at most one build.
                                            item = null;
                                        }
                                        break;
                                    
                                    default:
                                        {
                                        if (wa.data != null)
                                            {
                                                // Actions of the listed types move on to the next
                                                // action at once. ChooseHeroSkill and any other type
                                                // reach the end of the loop body with nothing
                                                // recorded.
                                                switch (wa.data.actType)
                                                {

                                                    case ActionData.ActionType.OrderHero:
                                                        {
                                                            continue;
                                                        }
                                                    case ActionData.ActionType.ChooseHeroSkill:
                                                        break;
                                                    case ActionData.ActionType.StartUpgrade://UPGRADE
                                                        {
                                                            continue;
                                                        }
                                                    case ActionData.ActionType.StartUpgradeTo://UPGRADE
                                                        {
                                                            continue;
                                                        }
                                                    case ActionData.ActionType.StartTrainUnit://TRAIN UNIT
                                                        {
                                                            continue;
                                                        }

                                                }

                                                
                                            }

                                           
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }

            }
        }

    }
}
