/*
 * Describes a replay search entered by the user and turns it into two forms: a readable summary
 * through the ToString overrides, and regular-expression fragments through the pattern properties.
 * GetTag is the shared builder that wraps a value in an opening and closing tag, by default with
 * lazy wildcards on both sides. hero and unit patterns nest inside player.pattern, whose tag order
 * mirrors the lowercase template strings of SPlayerData, SHeroData and SUnitData, so each
 * criterion becomes a substring match on its tag. Criteria left blank add nothing to either form.
 */
using SyriZa.Properties;
using EvmeRa.Model.Data;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SyriZa.Model.Helpers.Search
{
    public class searchParameters
    {
        /// <summary>
        /// One player criterion; each instance gets its own guid in the constructor.
        /// </summary>
        public class player
        {
            public Guid guid { get; }

            public string name { get; set; }

            public string race { get; set; }

            public string team { get; set; }
            public List<hero> heroes { get; set; }

            public List<unit> units { get; set; }
            public player()
            {
                guid = Guid.NewGuid();
                heroes = new List<hero>();
                units = new List<unit>();
            }

            /// <summary>
            /// Builds a lowercase regex for one &lt;p&gt; block of a player template. Criteria are
            /// added in the order name, observer flag, race, heroes, units, which is the order of
            /// the tags in the template, and joined by lazy wildcards so tags in between, such as
            /// p_t, are skipped. E.g. name "Bob" and race "Human" give
            /// &lt;p&gt;.*?&lt;p_guid&gt;(.*?)&lt;\/p_guid&gt;.*?&lt;p_n&gt;.*?bob.*?&lt;\/p_n&gt;.*?&lt;p_r&gt;.*?human.*?&lt;\/p_r&gt;.*?&lt;\/p&gt;.
            /// </summary>
            public string pattern
            {
                get
                {
                    List<string> param = new List<string>();

                    if (!string.IsNullOrWhiteSpace(name))
                        param.Add(searchParameters.GetTag("p_n", Regex.Escape(name)));

                    // Team filters only in the "Observer" case; any other team value is left out
                    // of the pattern.
                    if (!string.IsNullOrWhiteSpace(team) && team == "Observer")
                        param.Add(searchParameters.GetTag("p_o", "1"));

                    if (!string.IsNullOrWhiteSpace(race))
                        param.Add(searchParameters.GetTag("p_r", race));

                    if ((heroes?.Count ?? 0) > 0)
                    {
                        // Sorted by name like the template, so the hero sub-patterns line up with
                        // the hero tags in sequence.
                        string hs = string.Join("", heroes.OrderBy(o => o.name).Select(s => s.pattern));
                        // When the only hero has no criteria its pattern is already ".*?", so no
                        // extra wildcards are wrapped around it.
                        param.Add(searchParameters.GetTag("p_h", hs, hs != ".*?"));
                    }

                    if ((units?.Count ?? 0) > 0)
                    {
                        string us = string.Join("", units.OrderBy(o => o.name).Select(s => s.pattern));
                        param.Add(searchParameters.GetTag("p_u", us, us != ".*?"));
                    }

                    // No criteria: the player matches anything.
                    if (param.Count == 0)
                        return ".*?";

                    // The unstarred p_guid tag holds a capture group that yields the guid of the
                    // matched player block.
                    return searchParameters.GetTag("p", searchParameters.GetTag("p_guid", @"(.*?)", false) + ".*?" + string.Join(".*?", param), true).ToLower();
                }
            }

            public override string ToString()
            {
                List<string> param = new List<string>();

                if (!string.IsNullOrWhiteSpace(name))
                    param.Add("    " + Resources.Player_Name + ": " + this.name);

                if (!string.IsNullOrWhiteSpace(race))
                    param.Add("    " + Resources.Race + ": " + this.race);

                if (!string.IsNullOrWhiteSpace(team))
                    param.Add("    " + Resources.Team + ": " + this.team);

                if ((heroes?.Count ?? 0) > 0)
                    param.Add("    " + Resources.Heroes + ":" + Environment.NewLine + string.Join(Environment.NewLine, heroes));

                if ((units?.Count ?? 0) > 0)
                    param.Add("    " + Resources.Units + ":" + Environment.NewLine + string.Join(Environment.NewLine, units));
                return string.Join(Environment.NewLine, param);
            }

            public class hero
            {
                public string name { get; set; }

                public string skill { get; set; }

                public string slot { get; set; }

                public string lvl { get; set; }

                /// <summary>
                /// Numeric minimum level; 0 when lvl is empty or not a whole number. lvl takes no
                /// part in pattern.
                /// </summary>
                public int lvl_int
                {
                    get
                    {
                        int val = 0;
                        int.TryParse(this.lvl, out val);
                        return val;
                    }
                }

                public override string ToString()
                {
                    List<string> param = new List<string>();

                    if (!string.IsNullOrWhiteSpace(name))
                        param.Add("        " + Resources.Hero + ": " + this.name);

                    if (!string.IsNullOrWhiteSpace(skill))
                        param.Add("        " + Resources.HeroFirstSkill + ": " + this.skill);

                    if (!string.IsNullOrWhiteSpace(lvl))
                        param.Add("        " + Resources.Minimum_lvl + ": " + this.lvl);

                    if (!string.IsNullOrWhiteSpace(slot))
                        param.Add("        " + Resources.Slot + ": " + this.slot);

                    return string.Join(Environment.NewLine, param);
                }

                /// <summary>
                /// Matches one &lt;h&gt; block; fields are joined by lazy wildcards in the template
                /// order name, skill, slot, and each is a substring match.
                /// </summary>
                public string pattern
                {
                    get
                    {
                        List<string> param = new List<string>();

                        if (!string.IsNullOrWhiteSpace(name))
                            param.Add(searchParameters.GetTag("h_n", name));

                        if (!string.IsNullOrWhiteSpace(skill))
                            param.Add(searchParameters.GetTag("h_s", skill));

                        if (!string.IsNullOrWhiteSpace(slot))
                            param.Add(searchParameters.GetTag("h_sl", slot));

                        if (param.Count == 0)
                            return ".*?";

                        return searchParameters.GetTag("h", string.Join(".*?", param));
                    }
                }
            }

            public class unit
            {
                public string name { get; set; }

                public int? count { get; set; }

                public override string ToString()
                {
                    List<string> param = new List<string>();

                    if (!string.IsNullOrWhiteSpace(name))
                        param.Add("        " + Resources.Unit + ": " + this.name);

                    // A null count compares as false, so the line appears only when count is set
                    // and positive.
                    if (count > 0)
                        param.Add($"        {Resources.Minimum_cnt}: {this.count}");

                    return string.Join(Environment.NewLine, param);
                }

                /// <summary>
                /// Only the name is matched; count is not part of the pattern.
                /// </summary>
                public string pattern
                {
                    get
                    {
                        List<string> param = new List<string>();

                        if (!string.IsNullOrWhiteSpace(name))
                            param.Add(searchParameters.GetTag("u_n", name));

                        if (param.Count == 0)
                            return ".*?";

                        return searchParameters.GetTag("u", string.Join(".*?", param));
                    }
                }
            }
        }

        public string src { get; set; }

        /// <summary>
        /// Nullable flags: only true adds a line to the summary, so null and false are treated
        /// alike.
        /// </summary>
        public bool? nwg { get; set; }
        public bool? w3g { get; set; }
        public bool? top { get; set; }
        public bool? obs { get; set; }
        public bool? red { get; set; }

        public DateTime? date_from { get; set; }
        public DateTime? date_to { get; set; }
        public string game_type { get; set; }
        public string version { get; set; }
        public string category { get; set; }
        public string tag { get; set; }
        public string server { get; set; }
        public string map { get; set; }
        /// <summary>
        /// Serialized under the JSON name "event".
        /// </summary>
        [JsonProperty("event")]
        public string event_name { get; set; }
        public string creator { get; set; }
        public string uploader { get; set; }
        public int? duration_from { get; set; }
        public int? duration_to { get; set; }
        public string chat_message { get; set; }
        public List<player> players { get; set; }

        public searchParameters() : base()
        {
            players = new List<player>();
        }

        /// <summary>
        /// Readable summary with one localized line per filled criterion, followed by the indented
        /// player criteria.
        /// </summary>
        public override string ToString()
        {
            List<string> str = new List<string>();

            if (!string.IsNullOrWhiteSpace(src))
                str.Add(src);

            if (nwg == true)
                str.Add(Resources.FileType + ": .nwg");

            if (w3g == true)
                str.Add(Resources.FileType + ": .w3g");

            if (top == true)
                str.Add(Resources.TopReplays + ": true");

            if (obs == true)
                str.Add(Resources.Observers + ": true");

            if (red == true)
                str.Add(Resources.Red_Circles + ": true");

            if (date_from.HasValue)
                str.Add(Resources.From + ": " + Converters.DateTimeToString(date_from, true));

            if (date_to.HasValue)
                str.Add(Resources.To + ": " + Converters.DateTimeToString(date_to, true));

            if (!string.IsNullOrWhiteSpace(game_type))
                str.Add(Resources.Game_Type + ": " + game_type);

            if (!string.IsNullOrWhiteSpace(version))
                str.Add(Resources.Version + ": " + version);

            if (!string.IsNullOrWhiteSpace(category))
                str.Add(Resources.Category + ": " + category);

            if (!string.IsNullOrWhiteSpace(tag))
                str.Add(Resources.Tag + ": " + tag);

            if (!string.IsNullOrWhiteSpace(server))
                str.Add(Resources.Server + ": " + server);

            if (!string.IsNullOrWhiteSpace(map))
                str.Add(Resources.Map + ": " + map);

            if (!string.IsNullOrWhiteSpace(event_name))
                str.Add(Resources.Event + ": " + event_name);

            if (!string.IsNullOrWhiteSpace(creator))
                str.Add(Resources.Creator + ": " + creator);

            if (!string.IsNullOrWhiteSpace(uploader))
                str.Add(Resources.Uploader + ": " + uploader);

            if (!string.IsNullOrWhiteSpace(chat_message))
                str.Add(Resources.Chat_Message + ": " + chat_message);

            if ((duration_from ?? 0) > 0)
                str.Add($"{Resources.Duration} {Resources.From}: {duration_from}");

            // The upper duration is listed only between 1 and 5999; a null value compares as false
            // and is skipped.
            if (duration_to > 0 && duration_to < 6000)
                str.Add($"{Resources.Duration} {Resources.To}: {duration_to}");

            // Each player renders through its own ToString, which in turn lists its heroes and
            // units.
            if ((players?.Count ?? 0) > 0)
                str.Add(Resources.Players_Observers + ":" + Environment.NewLine + string.Join(Environment.NewLine, players));

            return string.Join(Environment.NewLine, str);
        }

        /// <summary>
        /// Wraps value in an opening tag and an escaped closing tag; with star the value is padded
        /// with lazy wildcards. E.g. GetTag("h_n", "abc") gives &lt;h_n&gt;.*?abc.*?&lt;\/h_n&gt;,
        /// while star false keeps the value bare, as for the p_guid capture group.
        /// </summary>
        public static string GetTag(string tag, string value, bool star = true)
        {
            return "<" + tag + ">" + (star ? ".*?" : "") + value + (star ? ".*?" : "") + @"<\/" + tag + ">";
        }
    }
}
