/*
 * Holds each player's recorded actions for a replay and renders them as coloured text, filtered by
 * action kind and by a search string. ActionsHistory keeps the users by id along with a formatted
 * game time. Each User owns a list of Action entries. GetActionsControl walks that list, keeps the
 * actions whose kind is switched on in a QueryParams, and appends one run per text part to a
 * TextBlock. Matching uses Action.type, while the colour comes from the kind stored in the
 * action's ActionText.
 */
using SyriZa.Model.Helpers;
using EvmeRa.Actions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabStatistic
{
    /// <summary>
    /// Класс, содержащий действия игроков
    /// </summary>
    public class ActionsHistory
    {
        #region Служебные классы

        #region Параметры запроса
        /// <summary>
        /// Holds one switch per action kind. An action is shown when any switch that applies to it
        /// is on, so with every switch off the block stays empty.
        /// </summary>
        public class QueryParams {
            public bool isBuilds { get; set; }
            public bool isUpgrades { get; set; }
            public bool isHeroes { get; set; }
            public bool isSkills { get; set; }
            public bool isUnits { get; set; }
            public bool isCancels { get; set; }
            public bool isResources { get; set; }
            public bool isMinimapClicks { get; set; }
            public bool isItems { get; set; }
            public bool isGroups { get; set; }
            public bool isPauses { get; set; }
            public bool isDebug { get; set; }
            public bool isOther { get; set; }
            public bool isSelections { get; set; }
            public bool isRedCircles { get; set; }
            /// <summary>
            /// A case-insensitive substring checked against the rendered runs after kind filtering.
            /// A null, empty or whitespace value means no text filter.
            /// </summary>
            public string textFilter { get; set; }
        }
        #endregion

        #region Пользователь
        public class User
        {
            /// <summary>
            /// Written into the TextBlock's Tag as a string.
            /// </summary>
            public byte id { get; set; }
            
            public int slotNum { get; set; }
            
            public string Name { get; set; }
            
            public List<Action> actions { get; set; }
            public TextBlock GetActionsControl(QueryParams param)
            {
                TextBlock UserActions = new TextBlock() { Tag = id.ToString() };
                if ((actions != null) && (actions.Count > 0))
                {
                    for (int actionIndex = 0; actionIndex < actions.Count; actionIndex++)
                    {
                        // Errors are caught per action and passed to ExceptionFunctions.Catch, so
                        // a failing action skips only itself. Runs it added before the failure
                        // stay in the block.
                        try
                        {
                            // isOther covers both None and ActiveAction. isRedCircles selects
                            // red-circle actions whatever their type, so an action passes through
                            // either its kind or its red-circle flag.
                            if (
                                    (param.isBuilds   && actions[actionIndex].type == ActionText.ActionKind.Builds   )||
                                    (param.isUpgrades && actions[actionIndex].type == ActionText.ActionKind.Upgrades )||
                                    (param.isHeroes   && actions[actionIndex].type == ActionText.ActionKind.Heroes   )||
                                    (param.isSkills   && actions[actionIndex].type == ActionText.ActionKind.Skills   )||
                                    (param.isUnits    && actions[actionIndex].type == ActionText.ActionKind.Units    )||
                                    (param.isCancels  && actions[actionIndex].type == ActionText.ActionKind.Cancels  )||
                                    (param.isResources&& actions[actionIndex].type == ActionText.ActionKind.Resources)||
                                    (param.isItems    && actions[actionIndex].type == ActionText.ActionKind.Items    )||
                                    (param.isGroups   && actions[actionIndex].type == ActionText.ActionKind.Groups   )||
                                    (param.isPauses   && actions[actionIndex].type == ActionText.ActionKind.Pause    )||
                                    (param.isDebug    && actions[actionIndex].type == ActionText.ActionKind.Debug    )||
                                    (param.isSelections && actions[actionIndex].type == ActionText.ActionKind.Selections)||
                                    (
                                        param.isOther && 
                                        (actions[actionIndex].type == ActionText.ActionKind.None||
                                        actions[actionIndex].type == ActionText.ActionKind.ActiveAction)
                                    )||
                                    (param.isMinimapClicks && actions[actionIndex].type == ActionText.ActionKind.MinimapClicks)||
                                    (param.isRedCircles && actions[actionIndex].isRedCircle)
                                )
                            {
                                // The parts list is null-checked, and an action with no parts
                                // still gets its line break.
                                if (actions[actionIndex].text.parts?.Count>0)
                                    foreach (var part in actions[actionIndex].text.parts)
                                    {
                                        // Each part becomes its own Run with a trailing space.
                                        // Boldness follows the part, and the colour comes from
                                        // getColor, so every part of a red-circle action is red.
                                        UserActions.Inlines.Add(new Run(part.text + " ")
                                        {
                                            Foreground = getColor(maincolors, actions[actionIndex].text.actionKind, actions[actionIndex].isRedCircle),
                                            FontWeight = part.isBold ? FontWeights.Bold : FontWeights.Normal
                                        });
                                    }
                                // The index is tested against the full list, so no break follows
                                // the list's final action.
                                if (actionIndex < actions.Count - 1) 
                                    UserActions.Inlines.Add(new LineBreak());
                            }
                        }
                        catch(Exception ex)
                        {
                            ExceptionFunctions.Catch(ex, "ActionsHistory.GetActionsControl");
                        }
                    }
                }
                // The filter applies to the whole block: if any run contains the text, the full
                // block is returned; otherwise the result is null, which callers must handle.
                if (!string.IsNullOrWhiteSpace(param.textFilter))
                {
                    // Both sides are lower-cased, so a filter of "Tower" matches a run "tower ".
                    if (UserActions.Inlines.Count(w => w is Run && (w as Run).Text.ToLower().Contains(param.textFilter.ToLower())) > 0)
                        return UserActions;
                    else return null;
                }
                return UserActions;
            }

            private Brush getColor(Dictionary<ActionText.ActionKind, Brush> pallete, ActionText.ActionKind actKind, bool useSpecBrush)
            {
                // A red-circle action is red whatever its kind. Otherwise the kind must be in the
                // palette, or the indexer throws KeyNotFoundException, which the caller's catch
                // reports.
                if (useSpecBrush)
                    return System.Windows.Media.Brushes.Red;
                return pallete[actKind];
            }

            /// <summary>
            /// Палитра основных цветов
            /// </summary>
            private Dictionary<ActionText.ActionKind, Brush> maincolors = new Dictionary<ActionText.ActionKind, Brush>()
            {
                { ActionText.ActionKind.None, Brushes.Gray},
                { ActionText.ActionKind.Builds, Brushes.Sienna},
                { ActionText.ActionKind.Cancels, Brushes.Red},
                { ActionText.ActionKind.Heroes, Brushes.Blue},
                { ActionText.ActionKind.MinimapClicks, Brushes.LightPink},
                { ActionText.ActionKind.Resources, Brushes.Goldenrod},
                { ActionText.ActionKind.Skills, Brushes.SkyBlue},
                { ActionText.ActionKind.Units, Brushes.CadetBlue },
                { ActionText.ActionKind.Upgrades, Brushes.Orange},
                { ActionText.ActionKind.Groups, Brushes.MediumTurquoise},
                { ActionText.ActionKind.Debug, Brushes.SlateGray},
                { ActionText.ActionKind.Items, Brushes.Green},
                { ActionText.ActionKind.Pause, Brushes.DarkRed},
                { ActionText.ActionKind.ActiveAction, Brushes.Black},
                { ActionText.ActionKind.Selections, Brushes.SteelBlue}
            };

            /// <summary>
            /// Палитра цветов для красных кружков
            /// </summary>
            private Dictionary<ActionText.ActionKind, Brush> specialcolors = new Dictionary<ActionText.ActionKind, Brush>()
            {
                { ActionText.ActionKind.None, Brushes.Gray},
                { ActionText.ActionKind.Builds, Brushes.Sienna},
                { ActionText.ActionKind.Cancels, Brushes.Red},
                { ActionText.ActionKind.Heroes, Brushes.Blue},
                { ActionText.ActionKind.MinimapClicks, Brushes.LightPink},
                { ActionText.ActionKind.Resources, Brushes.Goldenrod},
                { ActionText.ActionKind.Skills, Brushes.SkyBlue},
                { ActionText.ActionKind.Units, Brushes.CadetBlue },
                { ActionText.ActionKind.Upgrades, Brushes.Orange},
                { ActionText.ActionKind.Debug, Brushes.SlateGray},
                { ActionText.ActionKind.Groups, Brushes.MediumTurquoise},
                { ActionText.ActionKind.Items, Brushes.Green},
                { ActionText.ActionKind.Pause, Brushes.DarkRed},
                { ActionText.ActionKind.ActiveAction, Brushes.Black},
                { ActionText.ActionKind.Selections, Brushes.SteelBlue},
            };

            public User(byte id, int slotNum, string Name)
            {
                // Starts with an empty list, so actions can be added right after construction.
                actions = new List<Action>();
                this.id = id;
                this.slotNum = slotNum;
                this.Name = Name;
            }
        }
        #endregion

        #region Действие
        public class Action
        {
            public ActionText text { get; set; }
            public ActionText.ActionKind type { get; set; }
            public bool isRedCircle { get; set; }
            /// <summary>
            /// type drives the filter in GetActionsControl, while text supplies the parts and the
            /// kind used for colour.
            /// </summary>
            public Action(ActionText.ActionKind type, ActionText text, bool isRedCircle)
            {
                this.type = type;
                this.text = text;
                this.isRedCircle = isRedCircle;
            }
        }
        #endregion
        #endregion

        private TimeSpan _timeline;
        public string timeline { get; private set; }
        public Dictionary<byte, User> users { get; set; } 
        /// <summary>
        /// timeline is a length in milliseconds; for example, 90000 becomes a TimeSpan of 1 minute
        /// 30 seconds. Its string form is produced once, here, by Converters.TimeSpanToString.
        /// </summary>
        public ActionsHistory(int timeline, Dictionary<byte, User> users)
        {
            // The dictionary is stored as passed, keyed by user id.
            this.users = users;
            _timeline = TimeSpan.FromMilliseconds(timeline);
            this.timeline = Converters.TimeSpanToString(_timeline);
        }
    }
}
