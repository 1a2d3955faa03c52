/*
 * Builds the data behind the APM graph from a parsed replay, all of it once in the constructor.
 * Players that are not computers become colored entries. Each of their timeslots becomes a point
 * holding the slot's timeline, its time increment and its count of actions flagged as APM, and the
 * points are grouped by player id. The constructor also records each player's latest timeslot and
 * the replay's latest timeslot and passes both to the drawing helper it creates. GetGraphData then
 * returns all series, or only those of checked players.
 */
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabAPM {
    public class GraphicsView_Logic {
        public List<PlayerColoring> playersList { get; private set; }
        Dictionary<byte, List<GraphicData>> graphData { get; set; }
        public Dictionary<byte, double> maxPlayerTime { get; private set; }
        public GraphicsView_DrawGraphic graphics { get; private set; }

        public int maxReplayTime { get; private set; }


        public GraphicsView_Logic(EvmeRa.Model.Data.Replay replay)
        {
            // Only players flagged IsPC are left out; observers stay in, and GetColorBrush
            // receives IsObs so it can choose their brush.
            this.playersList = replay.GetPlayers(false).Where(w => !w.IsPC).Select(s => new PlayerColoring(SyriZa.Model.Helpers.Converters.GetColorBrush(s.ColorCode, s.IsObs), s.timeslots) { ID = s.ID, Name = s.Name }).ToList();
            // There is one point per timeslot, and the APM count (an int) is stored as a double.
            // The dictionary is keyed by each slot's own playerId, not by the owning player's ID,
            // so a player with no timeslots gets no key.
            this.graphData = playersList.SelectMany(sm => sm.timeslots.Select(s => new GraphicData(s.playerId, s.timeline, s.time_increment, s.actions.Count(w => w.isAPM)))).GroupBy(g => g.playerId).ToDictionary(d => d.Key, d => d.ToList());

            // Grouping by ID first keeps ToDictionary from throwing on a repeated ID, and the
            // larger maximum of the group wins. A player with no timeslots counts as 0.
            this.maxPlayerTime = playersList.GroupBy(g => g.ID).ToDictionary(d => d.Key, d => d.Max(m => {
                if (m.timeslots.Count == 0)
                    return 0d;

                return m.timeslots.Max(mm => (double)mm.timeline);
            }));
            // This is 0 when the replay has no timeslots, so Max is never called on an empty
            // sequence.
            this.maxReplayTime = replay.timeslots.Count > 0 ? replay.timeslots.Max(m => m.timeline) : 0;

            this.graphics = new GraphicsView_DrawGraphic(this.maxPlayerTime, this.maxReplayTime);
        }


        /// <summary>
        /// A null list means no filter, and the stored dictionary itself is returned. Otherwise a
        /// new dictionary keeps only the keys that match a checked entry's userId. For example,
        /// keys 1 and 2 with only user 2 checked give a dictionary holding key 2 alone.
        /// </summary>
        public Dictionary<byte, List<GraphicData>> GetGraphData(List<CheckBoxData> players)
        {
            if(players == null)
                return graphData;

            return graphData.Where(w => players.FirstOrDefault(ff => ff.isCheck && ff.userId == w.Key) != null).ToDictionary(d => d.Key, d => d.Value);
        }


        public class GraphicData {

            public byte playerId { get; set; }

            public int timeLine { get; set; }

            public int timeRange { get; set; }

            public double actionsCount { get; set; }


            public GraphicData(byte playerId, int timeLine, int timeRange, double actionsCount)
            {
                this.playerId = playerId;
                this.timeLine = timeLine;
                this.timeRange = timeRange;
                this.actionsCount = actionsCount;
            }
        }
    }
}
