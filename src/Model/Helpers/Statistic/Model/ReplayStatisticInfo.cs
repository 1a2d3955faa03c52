/*
 * Turns a parsed replay into the data the statistics need: file path, map and teams of players
 * with their ordered heroes. Check is the entry point. It rejects replays that have no timeslots,
 * that are shorter than the requested length or of another game type, and, in Solo games, any
 * replay where a player's race is unknown. It returns null for rejected replays and after logging
 * an exception. Accepted replays keep only non-observer teams and human, non-observer players. The
 * race and hero keys sort their team keys, so the order of teams does not change them.
 */
using EvmeRa.Actions;
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Helpers.Statistic.Model
{
    public class ReplayStatisticInfo
    {
        public string replayPath { get; private set; }
        public string map { get; private set; }
        public List<Team> teams { get; private set; }
        /// <summary>
        /// One heroes group per team, in team order; HeroContainer compares their key and win flag.
        /// </summary>
        public List<Team.HeroesGroupData> GetHeroesGroups { get; private set; }
        public string r_key(bool isFact)
        {
            // Sorting the team keys before joining makes the key independent of team order, so
            // teams keyed "X" and "Y" give "X_Y" either way.
            return string.Join("_", teams.Select(s => s.r_key(isFact)).OrderBy(o => o));
        }
        public string h_key()
        {
            return string.Join("_", GetHeroesGroups.Select(s => s.key).OrderBy(o => o));
        }
        public List<Player> GetPlayers()
        {
            return teams.SelectMany(s => s.players).ToList();
        }

        public ReplayStatisticInfo(string replayPath, string map, List<Team> teams)
        {
            this.replayPath = replayPath;
            this.map = map;
            this.teams = teams;
            this.GetHeroesGroups = teams.Select(s => s.h_key).ToList();
        }

        public static ReplayStatisticInfo Check(Replay replay, ReplayStatisticInfo_Params searchParams)
        {
            try
            {
                if (replay.timeslots == null || replay.timeslots.Count == 0)
                {
                    return null;
                }

                // The header length is in milliseconds; 600000 becomes 600 seconds for comparison
                // with gameLength.
                var game_time = (float)replay.header.gameLength / 1000f;
                // If searchParams is null the lifted comparison is false, so no length limit is
                // applied.
                if (game_time < searchParams?.gameLength)
                {
                    return null;
                }

                if (searchParams?.game_type != replay.gameType)
                {
                    return null;
                }

                var players = replay.GetPlayers(false);
                if (searchParams?.game_type == ReplayGameType.Solo)
                {
                    // A player counts as unknown when the race is Unknown, or when it is Random
                    // and the race rolled is Unknown.
                    if (players.Count(c => c.race == Race.Unknown || (c.race != null && c.race == Race.Random && c.randomrace == Race.Unknown)) > 0) // В соло нужно, чтобы всем выбранным расам было указано
                    {
                        return null;
                    }
                }

                // Observer teams are dropped, and inside each team only human, non-observer
                // players are kept.
                return new ReplayStatisticInfo(
                    replay.filePath,
                    replay.generalInfo.Map,
                    replay.teams?
                        .Where(w => !w.IsObs)?
                        .Select(s => new Team(
                            s.gameResult == GameResult.Win,
                            s.players
                            .Where(w => !w.IsObs && !w.IsPC)
                            .Select(s1 => new Player(
                                s1.Name,
                                s1.IsSaver,
                                s1.race.GetValueOrDefault(),
                                s1.randomrace.GetValueOrDefault(),
                                GetHeroes(s1.timeslots)
                                )).ToList()
                        )).ToList());
            }
            catch (Exception e)
            {
                ExceptionFunctions.Catch(e, "ReplayStatisticInfo.Check");
                return null;
            }
        }

        /// <summary>
        /// Null timeslots give a null hero list, which Player turns into empty hero keys.
        /// </summary>
        private static List<HeroData> GetHeroes(List<TimeSlot> timeslots)
        {
            int heroOrder = 0;
            if (timeslots == null) return null;

            // Only hero order actions are kept, and each hero code keeps its earliest action.
            // Heroes are then ranked by that time, so X ordered at 10 and 50 and Y at 30 give X
            // First and Y Second. The counter is captured by the lambda, which is why the single
            // ToList run numbers them 1, 2, 3.
            return timeslots.SelectMany(s => s.actions).
                Where(w => w.data != null && w.data.itemType == ActionData.ItemType.Hero && w.data.actType == ActionData.ActionType.OrderHero).// Все герои
                GroupBy(g => g.data.code).
                    ToDictionary(d => d.Key, d => d.OrderBy(o => o.timeline).FirstOrDefault()).// Все герои были выбраны, соединяем их в группы по 1 элементу и проверяем, на каком тайм-линии он впервые появился 
                    OrderBy(o => o.Value.timeline). // Сортируем по тайм-линии для получения очередности выбора героев
                    Select(s => new HeroData(s.Value.data.code, s.Value.data.itemName, (HeroData.HeroOrder)(++heroOrder))).ToList();
        }
    }
}
