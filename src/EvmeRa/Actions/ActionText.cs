/*
 * Models the display text for one action as a list of parts, each with text, an optional code and
 * a bold flag. A fixed kind sorts it into a category.
 */
using EvmeRa.Model.Data;
using System.Collections.Generic;

namespace EvmeRa.Actions
{
    public class ActionTextPart
    {
        public string code;
        public string text;
        public bool isBold;

        /// <summary>
        /// Code defaults to an empty string and bold to false, so plain text needs only the first
        /// argument.
        /// </summary>
        public ActionTextPart(string text, string code = "", bool isBold = false)
        {
            this.text = text;
            this.code = code;
            this.isBold = isBold;
        }
    }
    public class ActionText 
    {
        public enum ActionKind
        {
            None,
            Builds,
            Upgrades,
            Heroes,
            Skills,
            Units,
            Cancels,
            Resources,
            MinimapClicks,
            Groups,
            Items,
            Pause,
            ActiveAction,
            Selections,
            Debug
        }

        public ActionKind actionKind { get; private set; }

        /// <summary>
        /// Starts null because the constructor does not create the list, so callers must assign it
        /// before adding parts.
        /// </summary>
        public List<ActionTextPart> parts;
        public string debugInfo { get; set; }
        /// <summary>
        /// Internal, so only this assembly can create instances, and the kind cannot change
        /// afterwards.
        /// </summary>
        internal ActionText(ActionKind actionKind)
        {
            this.actionKind = actionKind;
        }
        
    }
}
