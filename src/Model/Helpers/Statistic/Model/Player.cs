/*
 * Holds one player from a replay: name, selected and actual race, the heroes they ordered and
 * whether they saved the replay. The constructor builds two hero keys from the hero list in pick
 * order. ReplayStatisticInfo groups players by these keys and by team. The getters take isFact to
 * choose between the actual race and the selected race, returning it as a value, text, short code
 * or icon.
 */
using SyriZa.Settings.Global;
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace SyriZa.Model.Helpers.Statistic.Model
{
    public class Player
    {
        public string name;
        private Race race_fact;
        private Race race_selected;
        public List<HeroData> heroes;
        public bool replayOwner;
        public string key_race;
        public string key_hero;
        public string h_key_codes { get; private set; }
        public string h_key { get; private set; }

        /// <summary>
        /// isFact true gives the actual race and false gives the race picked in the lobby; the
        /// other race getters follow the same switch.
        /// </summary>
        internal Race GetRace(bool isFact)
        {
            return isFact ? race_fact : race_selected;
        }
        internal string GetRaceText(bool isFact)
        {
            return (isFact ? race_fact : race_selected).ToString();
        }
        internal string GetRaceCode(bool isFact)
        {
            return Converters.GetRaceShortName(isFact ? race_fact : race_selected);
        }
        internal string GetHeroText()
        {
            return string.Join(", ", heroes.Select(s => s.name));
        }
        internal string GetHeroCode()
        {
            return string.Join(", ", heroes.Select(s => s.code));
        }
        internal ImageSource GetRaceIcon(bool isFact)
        {
            // The race is used as a key into the global race icon table.
            return GlobalSettings.Instance.races[isFact ? race_fact : race_selected];
        }
        internal ImageSource GetHeroIcons() // Все используемые герои
        {
            return ImageHelper.DrawHorizontalImage(heroes.Select(s => new ImageHelper.DrawObject(ImageHelper.GetIconImg(s.code), 0)).ToArray());
        }

        internal Player(string name, bool replayOwner, Race race_selected, Race race_fact, List<HeroData> heroes)
        {
            this.name = name;
            this.replayOwner = replayOwner;
            this.race_selected = race_selected;
            // The actual race is only taken from the replay when Random was selected; otherwise it
            // is the selected race.
            this.race_fact = race_selected == Race.Random ? race_fact : race_selected;
            this.heroes = heroes;
            // Heroes are sorted by pick order before joining, so heroes picked A then B give
            // "A,B"; with a null or empty list the key is an empty string.
            this.h_key = (heroes?.Count ?? 0) > 0 ? string.Join(",", heroes.OrderBy(o => o.order).Select(s => s.name)) : string.Empty;
            // The same ordering is used with codes joined by "_", so the two keys list the heroes
            // in the same order.
            this.h_key_codes = (heroes?.Count ?? 0) > 0 ? string.Join("_", heroes.OrderBy(o => o.order).Select(s => s.code)) : string.Empty;
        }
    }
}
