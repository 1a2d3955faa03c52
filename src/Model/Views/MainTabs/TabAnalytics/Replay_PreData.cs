/*
 * Turns a replay file into a small two-team summary and builds the matchup key used to group
 * replays. Create first reads base info and rejects a game that is too short, of another type or
 * without exactly two non-observer teams. It then opens the file again in another mode to build
 * the teams and players. The key methods also store the chosen sides in lteam and rteam.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Helpers.Statistic.Model;
using SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate;
using VSType = SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.VSType;
using EvmeRa.Actions;
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics
{
    public class Replay_PreData
    {
        public static readonly string delimeter_vs = "_";
        public static readonly string delimeter_player = "!";
        public static readonly string delimeter_player_hero = "|";

        public string replayPath { get; private set; }
        public string map { get; private set; }
        public List<Team> teams { get; private set; }
        public Team lteam { get; private set; }
        public Team rteam { get; private set; }
        /// <summary>
        /// The left team is the first team, or in personal mode the first team with a player whose
        /// name matches a filter account, ignoring case. The right team is the first team with a
        /// different teamId. Each side uses its actual or selected race key, depending on
        /// race_fact, and Hero mode replaces it with the hero key. For example, "A" and "B" give
        /// "A_B".
        /// </summary>
        public string key(VSType.EVSType vs_left, VSType.EVSType vs_right, Filter filter, bool personal = false)
        {
            lteam = teams[0];
            if (personal)
                lteam = teams.FirstOrDefault(f => f.players.Count(c => filter.player_accounts.Find(ff => ff.ToLower() == c.name.ToLower()) != null) > 0);

            string w = filter.race_fact ? lteam.key_race_fact : lteam.key_race_selected;
            if (vs_left == VSType.EVSType.Hero)
                w = lteam.key_hero;
            rteam = teams.FirstOrDefault(f => f.teamId != lteam.teamId);
            string l = filter.race_fact ? rteam.key_race_fact : rteam.key_race_selected; //Race
            if (vs_right == VSType.EVSType.Hero)
                l = rteam.key_hero;

            return w + delimeter_vs + l;
        }
        /// <summary>
        /// Returns the same value and sets the same lteam and rteam as key; the two bodies are
        /// identical.
        /// </summary>
        public string key_hero(VSType.EVSType vs_left, VSType.EVSType vs_right, Filter filter, bool personal)
        {
            lteam = teams[0];
            if (personal)
                lteam = teams.FirstOrDefault(f => f.players.Count(c => filter.player_accounts.Find(ff => ff.ToLower() == c.name.ToLower()) != null) > 0);

            string w = filter.race_fact ? lteam.key_race_fact : lteam.key_race_selected;
            if (vs_left == VSType.EVSType.Hero)
                w = lteam.key_hero;
            rteam = teams.FirstOrDefault(f => f.teamId != lteam.teamId);
            string l = filter.race_fact ? rteam.key_race_fact : rteam.key_race_selected; //Race
            if (vs_right == VSType.EVSType.Hero)
                l = rteam.key_hero;

            return w + delimeter_vs + l;
        }
        internal static Replay_PreData Create(string file, Filter filter)
        {
            try
            {
                Replay replay = new Replay(file, Replay.Mode.BaseInfo);
                // For example, a header length of 45000 gives 45, which is below the default 60,
                // so the replay is rejected.
                if ((float)replay.header.gameLength / 1000f < filter.gameLength) return null;
                if (filter.game_type != replay.gameType) return null;
                if (replay.teams.Where(w => !w.IsObs).Count() != 2) return null;

                replay = new Replay(file, Replay.Mode.None);
                // Observers and PC players are dropped; a missing race or random race becomes its
                // default value, and a team counts as a winner only when its result is Win.
                var teams = replay.teams?.Where(w => !w.IsObs).Select(s => new Team(s.gameResult == GameResult.Win, s.players.Where(w => !w.IsObs && !w.IsPC).Select(s1 => new Player(s1.Name, s1.IsSaver, s1.race.GetValueOrDefault(), s1.randomrace.GetValueOrDefault(),
                    GetHeroes(s1.timeslots)
                )).ToList())).ToList();
                // The count is checked again because this second read builds its own teams list.
                if (teams == null || teams.Count != 2) return null;
                return new Replay_PreData() { replayPath = file, map = replay.generalInfo.Map, teams = teams };
            }
            catch (Exception e)
            {
                // Any failure is reported and then treated like a rejected replay, so the caller
                // gets null.
                ExceptionFunctions.Catch(e, "Replay_PreData.Create()");
            }
            return null;
        }

        /// <summary>
        /// Lists a player's heroes in the order they were first ordered; null timeslots give a null
        /// list.
        /// </summary>
        private static List<HeroData> GetHeroes(List<TimeSlot> timeslots)
        {
            int h_order = 0;
            if (timeslots == null) return null;
            // Only hero order actions count, and for each hero code only the earliest one is kept.
            // For example, X at 100, Y at 50 and X again at 300 give Y as order 1 and X as order
            // 2. h_order is a local, so numbering restarts at 1 on each call.
            return timeslots.SelectMany(s => s.actions).Where(w => w.data != null && w.data.itemType == ActionData.ItemType.Hero && w.data.actType == ActionData.ActionType.OrderHero).GroupBy(g => g.data.code).Select(d => d.OrderBy(o => o.timeline).FirstOrDefault()).OrderBy(o => o.timeline).Select(s => new HeroData(s.data.code, s.data.itemName, (HeroData.HeroOrder)(++h_order))).ToList();
        }
    }
}
