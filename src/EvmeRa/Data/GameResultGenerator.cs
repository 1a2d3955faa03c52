/*
 * Reconstructs each replay's roster and, in save mode, decides which team won. The constructor
 * first finds the saving player's ID from record and leave data, then builds a Player for each
 * occupied slot. Every player's Update receives the saver ID, maxUnknown and the shared
 * saver_gameResult list. GetWinTeam then tries several steps in turn: the saver's own result,
 * leave-record results, loser analysis, leave order and the last action owner. GetTeamGameResult
 * turns the chosen team code into a per-team result, and it depends on state that only a save-mode
 * construction sets.
 */
using EvmeRa.Data.Model;
using EvmeRa.Model.Data;
using System;
using System.Collections.Generic;
using System.Linq;


namespace EvmeRa.Data
{
    class GameResultGenerator
    {
        /// <summary>
        /// Zero unless the leave records carry more than one distinct unknownParamOfLeaveAction, in
        /// which case it is their maximum: values {3,3} give 0, while {1,4} give 4.
        /// </summary>
        uint maxUnknown;
        /// <summary>
        /// Passed by ref into every Player.Update, so all players share one variable that Update
        /// may fill or replace, and GetWinTeam later reads the result.
        /// </summary>
        List<GameResult> saver_gameResult;
        Player saver;
        int team_count;

        public List<Player> players { get; private set; }
        public List<Player> players_noObs { get; private set; }
        /// <summary>
        /// Holds a team number, -1 when no winner could be determined, or -100 for a tie; it stays
        /// -1 outside save mode.
        /// </summary>
        public int win_team { get; private set; } = -1;

        public GameResultGenerator(PatchVer.Header header, List<PlayerRecord> playerRecords, List<PlayerRecordSub> playerRecordsSub, List<SlotRecord> slotsRecords, List<LeaveData> l_LeaveData, List<TimeSlot> timeslots, Replay.Mode mode)
        {
            //GameResult 알아내려면 
            //유저 다 확보된 이후에 파악 가능함

            byte saverId = 100;
            if (mode == Replay.Mode.Save)
            {

                // The Distinct count check means identical values across all leaves are treated as
                // carrying no information.
                maxUnknown = l_LeaveData.Count == 0 ? 0: l_LeaveData.Select(s => s.unknownParamOfLeaveAction).Distinct().Count() > 1 ? l_LeaveData.Max(o => o.unknownParamOfLeaveAction) : 0;
                // The saver must be known before GetPlayers runs, because each Player.Update
                // receives saverId; 100 serves as the "not found" sentinel.
                saverId = this.GetSaverId(header, playerRecords, l_LeaveData, timeslots);
                if (saverId == 100)
                {
                    throw new Exception("Can't identify saver");
                }
            }
            this.players = GetPlayers(header, playerRecords, playerRecordsSub, slotsRecords, l_LeaveData, timeslots, saverId);
            this.players_noObs = players.Where(w => !w.IsObs).ToList();

            // Counts distinct teams among non-observers only, so observer slots never make a game
            // look like it has more sides.
            team_count = players_noObs.GroupBy(g => g.team).Count();

            if (mode == Replay.Mode.Save)
            {
                this.win_team = GetWinTeam();
            }
        }

        private byte GetSaverId(PatchVer.Header header, List<PlayerRecord> playerRecords, List<LeaveData> l_LeaveData, List<TimeSlot> timeslots)
        {
            byte saverId = 100;

            // The candidate list p and the single match s use the same filter; s only says whether
            // any record exists, and p.Count decides whether that match is unique.
            var p = playerRecords.Where(f => f != null && f.addData.Count == 2).ToList();
            var s = playerRecords.Find(f => f != null && f.addData.Count == 2);
            if (s == null)
            {
                // Records with two addData entries take priority, and single-entry records are
                // tried only when no two-entry record exists at all.
                p = playerRecords.Where(f => f != null && f.addData.Count == 1).ToList();
                s = playerRecords.Find(f => f != null && f.addData.Count == 1);
            }
            // If several records match, the record data is treated as ambiguous and the saver is
            // inferred from leave or timeslot data instead.
            if (s != null && p.Count == 1)
            {
                //savers
                saverId = s.playerID;
            }
            else
            {
                if (l_LeaveData?.Count > 0)
                {
                    //나감이 존재 

                    if (header.verNumber < 30)
                    {
                        // For older headers, the saver is the user with the highest leaveOrder,
                        // the last to leave.
                        saverId = l_LeaveData.OrderBy(o => o.leaveOrder).Select(s => s.userId).LastOrDefault();
                    }
                    else
                    {
                        var leave = l_LeaveData.LastOrDefault();
                        if (leave != null)
                        {
                            // Among leaves at the same time as the final one, the first
                            // result/reason combination held by exactly one player picks the
                            // saver. For example, with A-x, A-x and B-y, the B-y player is chosen.
                            var target = l_LeaveData.Where(w => w.time == leave.time).GroupBy(g => string.Format("{0}-{1}", g.result, g.live_reason)).Where(w => w.Count() == 1).FirstOrDefault();
                            if (target == null)
                            {
                                // When every combination is shared, the saver falls back to the
                                // final leave record's user.
                                saverId = leave.userId;
                            }
                            else
                            {
                                saverId = target.Select(s => s.userId).FirstOrDefault();
                            }
                        }
                        else
                        {
                            saverId = 100;
                        }
                    }
                    
                }
                else
                {
                    //나감이 없음

                    if (timeslots != null)
                    {
                        var last = timeslots.LastOrDefault();
                        if (last != null)
                        {
                            // With no leave data, the owner of the last timeslot is assumed to be
                            // the saver.
                            saverId = last.playerId;
                        }
                    }
                }
            }

            return saverId;
        }

        private List<Player> GetPlayers(PatchVer.Header header, List<PlayerRecord> playerRecords, List<PlayerRecordSub> playerRecordsSub, List<SlotRecord> slotsRecords, List<LeaveData> l_LeaveData, List<TimeSlot> timeslots, byte saverId)
        {
            List<Player> _players = new List<Player>();
            foreach (var slotRecord in slotsRecords)
            {
                // Only slots with status 0x02 produce players, so the roster's order follows
                // slotsRecords.
                if (slotRecord.slot_status == 0x02)
                {   //slot_status 가 2인애는 실제 유저들.
                    // Sub-data from all sub records is flattened and the first match by player ID
                    // is taken, and the leave record is matched by user ID; either may be absent.
                    var p = new Player(header, playerRecords.FirstOrDefault(w => w.playerID == slotRecord.playerId), playerRecordsSub?.SelectMany(s => s.playersSubData)?.Where(w => w != null && w.playerID == slotRecord.playerId)?.FirstOrDefault(), slotRecord, timeslots, l_LeaveData.Find(f => f.userId == slotRecord.playerId));
                    p.Update(saverId,this.maxUnknown, ref saver_gameResult);
                    _players.Add(p); //유저 리스트
                }
            }
            return _players;
        }

        private int GetWinTeam()
        {
            saver = players.Find(f => f.IsSaver);
            if (saver == null)
            {
                throw new Exception("saver was not found");
            }

            if (saver.IsObs)
            {
                // An observer saver who left before every player can't have seen the ending, so no
                // winner is reported.
                if (saver.leaveOrder < players_noObs.Min(m => m.leaveOrder))
                {
                    return -1;
                }
                else
                {
                    // An observer's save can only settle a 1v1 when every player shows the same
                    // played time. In that case the winner is the last action owner's team.
                    // Unequal times fall through to the leave-record analysis below.
                    if (players_noObs.GroupBy(g => g.playedTime).Count() == 1)
                    {
                        if (this.team_count == 2  && this.players_noObs.Count == 2)
                        {
                            // 옵저버 2명 & 유저 2명일때로 생각
                            return players_noObs.Where(o => o.IsLastActionOwner).Select(s => s.team).FirstOrDefault();
                        }
                        return -1;
                    }
                }
            }
            else
            {
                // True only when the saver is alone on their team and exactly two teams exist, as
                // in a 1v1 or a 1vN game, so the other team's result can be inferred from the
                // saver's.
                var isTeam = players_noObs.Count(c => c.team == saver.team) == 1 && players_noObs.Select(s => s.team).Distinct().Count() == 2;
                var st = saver.gameResult;
                //타입1
                switch (st)
                {
                    case GameResult.None:
                    case GameResult.WinOrLostBuilds:
                        // An unclear saver result is replaced by the first distinct non-None value
                        // gathered in saver_gameResult during the Update calls.
                        if (saver_gameResult?.Count > 0)
                        {
                            st = saver_gameResult?.Distinct().Where(w => w != GameResult.None).FirstOrDefault() ?? st;
                        }
                        break;
                }
                switch (st)
                {

                    // A saver who disconnected or left can't report the outcome.
                    case GameResult.Disconnected:
                    case GameResult.LeftLost:
                    case GameResult.LeftNone:
                        return -1;
                    case GameResult.Lose:
                    case GameResult.LostBuildings:
                    case GameResult.LoseButStay:
                        if (isTeam)
                        {
                            var target = players_noObs.Where(c => c.team != saver.team).FirstOrDefault();
                            if (target != null)
                            {
                                return target.team;
                            }
                        }
                        break;
                    case GameResult.Left:
                        if (isTeam)
                        {
                            var target = players_noObs.Where(c => c.team != saver.team).FirstOrDefault();
                            if (target != null)
                            {
                                return target.team;
                            }
                        }
                        break;
                    // When the saver either won or lost buildings, the opponent's result decides:
                    // if the opponent lost, the saver's team won; any other opponent result gives
                    // the win to the opponent.
                    case GameResult.WinOrLostBuilds:
                        if (isTeam)
                        {
                            var target = players_noObs.Where(c => c.team != saver.team).FirstOrDefault();
                            if (target != null)
                            {
                                switch (target.gameResult)
                                {
                                    case GameResult.Lose:
                                    case GameResult.LostBuildings:
                                    case GameResult.LeftLost:
                                        return saver.team;
                                    case GameResult.LeftNone:
                                        return target.team;
                                    default:
                                        return target.team;
                                }
                            }
                            return -1;
                        }
                        break;
                    case GameResult.Win:
                        return saver.team;

                    // -100 is the tie code, which GetTeamGameResult maps to Tie.
                    case GameResult.Tie:
                        return -100;
                }
            }

            //타입2
            #region 타입2
            var d = players_noObs.GroupBy(g => (int?)g.team).ToDictionary(grp => grp.Key, grp => grp.Where(w => w.ld != null).Select(s => s.ld.gameResult).ToList());
            // Groups the leave-record results by team, with nullable keys so that FirstOrDefault
            // below yields null when no team has a Lose entry.
            var ties = d.Where(w => w.Value.Contains(GameResult.Tie)).Count();
            if (ties > 0)
            {
                return -100;
            }
            else
            {

                var wins = d.Where(w => w.Value.Contains(GameResult.Win)).Select(s => s.Key).ToList();
                if (wins?.Count > 0)
                {
                    if (wins?.Count > 1)
                    {
                        // When several teams claim a Win, the team of the last action owner among
                        // them is chosen; if that player isn't on one of those teams, the code
                        // falls through.
                        var tar = players.Where(w => w.IsLastActionOwner && wins.Contains(w.team)).FirstOrDefault();
                        if (tar != null)
                        {
                            return tar.team;
                        }
                    }
                    else
                    {
                        return wins.Select(s => s.Value).FirstOrDefault();
                    }
                }
            }

            var loseTeam = d.Where(w => w.Value.Contains(GameResult.Lose)).Select(s => s.Key).FirstOrDefault();
            // With exactly two teams and one of them losing, the other team is the winner.
            if (loseTeam != null && d.Count == 2)
            {
                //이중 한 팀은 단순 팀일테니
                return d.Where(w => w.Key != loseTeam).Select(s => s.Key.Value).FirstOrDefault();
            }
            #endregion

            // Keeps non-observers whose result isn't None, Disconnected, Left or LeftNone.
            var losers = players_noObs.Where(w => w.gameResult != EvmeRa.Model.Data.GameResult.None
            && w.gameResult != GameResult.Disconnected
            && w.gameResult != GameResult.Left
            && w.gameResult != GameResult.LeftNone)
            .ToList();

            // AIS gathers the teams with a losing result. The saver also counts when they showed
            // WinOrLostBuilds but saver_gameResult recorded LostBuildings.
            var AIS = losers.Where(w => w.gameResult == GameResult.LoseButStay
            || w.gameResult == GameResult.LostBuildings
            || w.gameResult == GameResult.LeftLost
            || (w.IsSaver && saver_gameResult.Contains(GameResult.LostBuildings) && w.gameResult == GameResult.WinOrLostBuilds))
            .Select(s => s.team).Distinct().ToList();

            var GOOD = losers.Where(w => !w.IsObs && !AIS.Contains(w.team)).Select(s => s.team).Distinct().ToList();

            // A single recorded team with no losing result is taken as the winner.
            if (GOOD.Count > 0 && GOOD.Count == 1)
            {
                return GOOD.FirstOrDefault();
            }

            if (AIS.Count > 0 && AIS.Count == 1)
            {
                // With exactly one losing team, a single other team still present (not
                // disconnected or left) is taken as the winner.
                var ch = players_noObs.Where(w => w.team != AIS.FirstOrDefault() && w.gameResult != GameResult.Disconnected && w.gameResult != GameResult.Left && w.gameResult != GameResult.LeftNone).Select(s => s.team).Distinct().ToList();

                if (ch.Count == 1)
                {
                    return ch.FirstOrDefault();
                }
            }

            // Falls back to the player with the highest leaveOrder. For example, orders {-1, 3, 5}
            // pick the player at 5, while an all -1 set skips this step.
            var maxLO = players_noObs.Max(o => o.leaveOrder);
            var ww = players_noObs.Where(w => w.leaveOrder == maxLO).FirstOrDefault();
            if (ww != null && ww.leaveOrder != -1)
            {
                return ww.team;
            }

            // As a last resort, the team still acting at the end is assumed to be the winner.
            var lastAction = players_noObs.Find(f => f.IsLastActionOwner);
            if (lastAction != null)
            {
                //마지막까지 조작중이었으니 저게임엔 승리자, 혹은 패배자가 존재하기 때문에 기존의 방법으로는 질벅질벅할 수 없다. 
                return lastAction.team;
            }

            return -1;
        }

        public GameResult GetTeamGameResult(int team, bool isObs)
        {
            if (isObs)
            {
                return GameResult.None;
            }

            // Reads saver, which only GetWinTeam assigns, so this method depends on a save-mode
            // construction.
            switch (win_team)
            {
                case -1:
                    if (saver.team == team)
                    {
                        return GameResult.Lose;
                    }
                    else
                    {
                        // With no winner found, a non-saver team is credited with a Win only in a
                        // two-team game with a playing saver; otherwise its result is unknown.
                        if (team_count == 2 && !saver.IsObs)
                        {
                            return GameResult.Win;
                        }
                        else
                        {
                            return GameResult.None;
                        }
                    }
                case -100:
                    return GameResult.Tie;
                default:
                    if (team == win_team)
                    {
                        return GameResult.Win;

                    }
                    else
                    {
                        return GameResult.Lose;
                    }
            }
        }
    }
}
