/*
 * Represents one side of a match: a player list and a win flag. The constructor builds lookup keys
 * once, joining sorted race values and sorted hero codes, and packs hero codes with each player's
 * hero lists into a HeroesGroupData. Later calls read players again to build race keys sorted by
 * numeric race value, display strings in player order, and composite icon images. The keys are
 * computed only at construction, so changing players afterwards leaves them stale.
 */
using SyriZa.Model.Views.MainTabs;
using TabAnalytics = SyriZa.Model.Views.MainTabs.TabAnalytics;
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace SyriZa.Model.Helpers.Statistic.Model
{
    public class Team
    {
        public List<Player> players;
        public bool win;
        public string key_race_selected;
        public string key_race_fact;
        public string key_hero;
        /// <summary>
        /// A new Guid for each instance, so two teams with identical players and keys still have
        /// different identities.
        /// </summary>
        public Guid teamId { get; private set; }
        internal Team(bool win, List<Player> players)
        {
            teamId = Guid.NewGuid();
            this.win = win;
            this.players = players;
            // Sorting before joining makes the key independent of player order: races B,A and A,B
            // give the same string.
            this.key_race_selected = string.Join(TabAnalytics.Replay_PreData.delimeter_player, from s in players select s.GetRace(false) into o orderby o select o);
            this.key_race_fact = string.Join(TabAnalytics.Replay_PreData.delimeter_player, from s in players select s.GetRace(true) into o orderby o select o);
            // Each player's underscores become delimeter_player_hero before sorting, so this key
            // differs from h_key.key, which joins the codes unchanged.
            this.key_hero = string.Join(TabAnalytics.Replay_PreData.delimeter_player, from s in players select s.h_key_codes.Replace("_", TabAnalytics.Replay_PreData.delimeter_player_hero) into o orderby o select o);
            // The key and the hero lists are both ordered by h_key_codes, so heroes[i] belongs to
            // the i-th code in key; an empty player list yields null.
            this.h_key = (players?.Count ?? 0) > 0 ?
                new HeroesGroupData(string.Join(TabAnalytics.Replay_PreData.delimeter_player_hero,
                    (from s1 in players select s1.h_key_codes into o orderby o select o).ToList()),
                    (from o in (from s in players select s).OrderBy(s => s.h_key_codes)  select o.heroes).ToList(),
                    win) : null;
        }
        public HeroesGroupData h_key { get; private set; }
        public class HeroesGroupData
        {
            public string key { get; private set; }
            public List<List<HeroData>> heroes { get; private set; } 
            public bool win { get; private set; }
            internal HeroesGroupData(string key, List<List<HeroData>> heroes, bool win)
            {
                this.key = key;
                this.heroes = heroes;
                this.win = win;
            }
        }
        /// <summary>
        /// Unlike the key_race fields, this sorts by the race's numeric value, joins with "|", and
        /// is recomputed on every call.
        /// </summary>
        internal string r_key(bool isFact)
        {
            return string.Join("|", from s in players select s.GetRace(isFact) into o orderby (int)o select o);
        }
        internal List<Race> races(bool isFact)
        {
            return (from s in players select s.GetRace(isFact) into o orderby (int)o select o).ToList();
        }
        internal string GetRaceText(bool isFact)
        {
            // These strings follow the players list order and are not sorted.
            return string.Join("; ", from s in players select s.GetRaceText(isFact));
        }
        internal string GetRaceCode(bool isFact)
        {
            return string.Join("; ", from s in players select s.GetRaceCode(isFact));
        }
        internal string GetHeroText()
        {
            return string.Join("; ", from s in players select s.GetHeroText());
        }
        internal string GetHeroCode()
        {
            return string.Join("; ", from s in players select s.GetHeroCode());
        }
        internal ImageSource GetRaceIcons(bool isFact)
        {
            // Draws one icon per player side by side; GetHeroIcons stacks them vertically with the
            // given alignment.
            return ImageHelper.DrawHorizontalImage((from s in players select new ImageHelper.DrawObject(s.GetRaceIcon(isFact), 0d)).ToArray());
        }
        internal ImageSource GetHeroIcons(AlignmentX align)
        {
            return ImageHelper.DrawVerticalImage(align, (from s in players select new ImageHelper.DrawObject(s.GetHeroIcons(), 0d)).ToArray());
        }
    }
}
