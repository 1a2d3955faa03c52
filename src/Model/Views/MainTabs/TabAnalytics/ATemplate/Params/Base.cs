/*
 * Defines the template parameters: Comparation only selects the comparison layout, while Personal
 * also narrows the replays to those involving the filter's accounts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.Params
{
    internal abstract class Base : ICheckBoxTemplate
    {
        public String display_text { get; }
        public EParamsType type { get; }
        protected Base(EParamsType type, String display_text)
        {
            this.type = type;
            this.display_text = display_text;
        }
    }

    internal class Comparation : Base
    {
        public Comparation() :
            base(EParamsType.Comparation,
                Properties.Resources.atemplate_ComparisonTable)
        { }
    }

    internal class Personal : Base
    {
        public Personal() : base(
            EParamsType.Personal,
            Properties.Resources.PersonalStat
            )
        { }

        public static List<Replay_PreData> Calculate(Filter filter, List<Replay_PreData> data)
        {
            // Keeps a replay if any player on any team matches one of filter.player_accounts,
            // comparing both names after lower-casing.
            return data.Where(w => w.teams.Count(f =>
                                        f.players.Count(c => filter.player_accounts.Find(ff => ff.ToLower() == c.name.ToLower()) != null) > 0) > 0).ToList();
        }
    }
}
