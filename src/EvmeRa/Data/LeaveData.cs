using System.Collections.Generic;
using EvmeRa.Model.Data;

namespace EvmeRa.Data
{
    /// <summary>
    /// One player's leave action from the replay. gameResult is not set by the constructor; it is
    /// derived later through SetGameResult.
    /// </summary>
    public class LeaveData
    {

        public byte userId { get; private set; }
        public int leaveOrder { get; private set; }

        /// <summary>
        /// 탈주에 대한 추가 정보입니다.
        /// 
        /// 패배, 전쟁방해등이 생겼지만 도중에 tab p(refresh panel)으로 해결했을 경우
        /// 10000001 -> 전쟁방해 창조건
        /// 10000002
        /// 10000080 -> 건물파괴
        /// 10000081 -> 건물파괴후 재건.
        /// 10000082 -> 건물파괴창조건
        /// 
        /// 로비에서의 탈주
        /// 10000000
        /// 
        /// 지고있는 상황에서 게임을 나갈시
        /// 10000001
        /// 10000003
        /// 10000007
        /// 10000103 -> 지고있는상태에서 소멸 후 탈출.
        /// 
        /// 이김
        /// 10000001
        /// 10000003
        /// 10000009
        /// 
        /// 졌지만 게임 안나가고 게임완료까지함.
        /// 10000001
        /// 10000003
        /// 10000009
        /// 10000190
        ///
        /// 옵저버일때 탈주
        /// 10000001
        /// 10000011
        ///
        /// 옵저버일때 졌을 경우 탈주
        /// 10000001
        /// 10000007
        /// 10000009?
        /// 
        /// 저장레플 생성자중 1명이 이겼지만 game이 게임에 머물 경우
        /// 10000001 -> 저장레플생성자의 아이디
        /// 10000003
        /// 10000009
        /// 10000109 -> game도 10000009를 만났지만 게임에 머물기에 0x1 -> 0x2
        ///
        /// 저장레플 생성자중 1명이 저렸으나 게임에 머물 경우
        /// 10000009
        /// 10000103
        /// 10000109 -> game도 10000009를 만났지만 게임에 머물기에 0x1 -> 0x2
        /// 
        /// 만약 저장레플 생성자가 AI와 함께 할 경우 AI가 이기고 졌을 경우
        /// 10000010
        /// 다른사람이 졌을때 -> AI가 이김 -> 10000009
        /// </summary>
        public uint unknownParamOfLeaveAction { get; private set; }

        /// <summary>
        /// Live.ini의 [Tag-43] Reason 참조
        /// 
        /// IDS_EXIT_GAME                     2082 | {LOCALIZE:2082}
        /// IDS_LOST_CONNECTION               2110 | {LOCALIZE:2110}
        /// IDS_PLAYER_LEFT_GAME              2109 | {LOCALIZE:2109}
        /// IDS_YOU_WERE_DETECTED_AS_A_CHEATER         | {LOCALIZE:IDS_YOU_WERE_DETECTED_AS_A_CHEATER}
        /// </summary>
        public uint live_reason { get; private set; }

        /// <summary>
        /// Live.ini의 losereasonstrings 참조
        /// 승/패의 경우 졌는게 아니라 leave로 인식되는 상황이 있다.
        /// StartLocationX:X
        ///
        /// 인간 유저가 1명이고 옵저가 있을때
        /// * 1: 연결 끊김 (IDS_LOSEREASON_PLAYER_LEFT_2095) -> LeftObs 혹은 Disconnected 분류
        /// 
        /// [저장하고 나간경우 옵저버 대상 제외]
        /// * 7: 게임종료 후 나감 (IDS_LOSEREASON_LEAVE_2075) -> 패배 (저장하고 나간 경우 너 이외에 건물을 파괴한 사람이 있는 지 확인해보자.)
        /// * 8: 건물을 짓고 나감 (IDS_LOSEREASON_BUILD_2076) -> 무조건 없음
        /// * 9: 상대편 나감.    (IDS_LOSEREASON_ALLY_2077)   -> 승리
        /// * 10: 동시에 게임종료. (IDS_LOSEREASON_IMMOBILE_2078) -> 무승부
        /// * 11: 게임에 머무름 (IDS_LOSEREASON_OTHERLEFT_2079) -> 패배이나 게임에 머물음
        /// * 13: 전사. (IDS_LOSEREASON_EXITED_2080) -> 승/패와 무관하게 종료됨.
        /// 
        /// [저장 안하고 나간경우]
        /// * 1: 연결 끊김 -> (IDS_LOSEREASON_PLAYER_LEFT_2095) -> LeftObs 혹은 Disconnected 분류
        /// * 8: 건물을 지음 -> 패배
        /// * 9: 상대편 나감 -> 승리
        /// * 10: 동시에 게임종료. (IDS_LOSEREASON_IMMOBILE_2078) -> 무승부
        /// * 11: 그 동맹 게임에 머무름 (IDS_LOSEREASON_OTHERLEFT_2079) -> 패배이나 게임에 머물음
        /// 
        /// INDEX 14
        /// 1: 지고있을때 나감 == LosserLeaved
        /// 7: 이겼을때 leave가 남아있음. 하지만 60을 보고 winner처리하면됨?
        /// </summary>
        public uint result { get; private set; }
        public int time { get; private set; }


        /// <summary>
        /// Holds the enum's default value until SetGameResult runs.
        /// </summary>
        public GameResult gameResult { get; private set; }

        public LeaveData(byte userId, int leaveOrder, uint unknownParamOfLeaveAction, uint live_reason, uint result, int time)
        {
            this.userId = userId;
            this.leaveOrder = leaveOrder;
            this.unknownParamOfLeaveAction = unknownParamOfLeaveAction;
            this.live_reason = live_reason;
            this.result = result;
            this.time = time;
        }

        public override string ToString()
        {
            // With time 1200, userId 2, leaveOrder 1, live_reason 12, result 9 and param 5 this
            // gives "(1200) id:2 order:1 reason:[12-9] param:5".
            return string.Format("({0}) id:{1} order:{2} reason:[{3}-{4}] param:{5}", time, userId, leaveOrder, live_reason, result, unknownParamOfLeaveAction);
        }

        /// <summary>
        /// saver is passed by ref because GetResult may replace a null list. Callers should keep
        /// the returned reference so that outcomes from later records go into the same list.
        /// </summary>
        public void SetGameResult(uint maxUnknown, bool IsSaver, bool IsObs, ref List<GameResult> saver)
        {
            gameResult = GetResult(maxUnknown, IsSaver, IsObs, ref saver);
        }

        /// <summary>
        /// 저장된 레플이 아닌 경우 게임을 가장 나중까지 머물러있는 사람이 
        /// 레플 저장을 하며 저장을 한 순간 사용자의 info 데이터에는 게임 결과
        /// 승/무/패 같은것이 저장된다 (저장된 레플에서는 게임 리더보드에 등록된다).
        /// 예를 들어 5명중 4명이 패배 선언을 하고 1명이 안하면 안한 한명만 승리하고 저장하는 기능이 있다고 보면된다.
        /// </summary>
        GameResult GetResult(uint maxUnknown, bool IsSaver, bool IsObs, ref List<GameResult> saver)
        {
            // Writing the new list back through ref lets the first call create the shared list
            // that later calls append to.
            if (saver == null)
            {
                saver = new List<GameResult>();
            }

            // Only a record whose param equals maxUnknown counts as the latest leave. If several
            // records share that maximum, each of them counts.
            bool isRecentLeave = unknownParamOfLeaveAction == maxUnknown;
            // Only live_reason 1, 14 and 12 are mapped. Any other value, or an unlisted result
            // under these, falls through to None at the end.
            switch (live_reason)
            {
                //labor leaved
                case 1:
                    switch (result)
                    {
                        // IsObs only changes the outcome here and in the result 11 branches.
                        case 1: //옵저버가 나갔을때... 나가도(연결 끊김) losereason이 배정되지 않기 때문에
                            if (IsObs)
                                return GameResult.LeftObs;
                            return GameResult.Disconnected;
                        case 7: //게임종료후 나감.
                            return GameResult.LeftLost;
                        case 8: //건물을 파괴하며 나감
                            return GameResult.LostBuildings;
                        case 9: //이겼을때 나감
                            return GameResult.Win;
                        case 10: //동시에
                            return GameResult.Tie;
                        case 11: //그 동맹 게임에 머무름?
                            return GameResult.Left;
                        case 13: //전사
                            return GameResult.LeftNone;
                    }
                    break;
                //game leave
                case 14:
                    // Under 14 only results 1, 7 and 11 are mapped.
                    switch (result)
                    {
                        case 1:
                        case 7:
                            return GameResult.Left;
                        case 11: //그 동맹 게임에 머무름?
                            return GameResult.LeftObs;
                    }
                    break;
                //leave.game
                case 12:
                    // The saver's record decides its own outcome. A non-saver record returns its
                    // own outcome and adds the outcome it implies for the saver to the list.
                    if (IsSaver)
                    {
                        switch (result)
                        {
                            //나감 또는 이김
                            case 1:
                                return GameResult.Disconnected;
                            case 7:
                                // The same result 7 is a win only for the latest leaver and a loss
                                // for everyone else.
                                if (isRecentLeave)
                                    return GameResult.Win;
                                return GameResult.Lose;
                            case 8:
                                return GameResult.LostBuildings;
                            case 9:
                                return GameResult.Win;
                            case 10:
                                // This breaks out of the switch, so the saver gets None for 10
                                // while a non-saver gets Tie.
                                break;
                            case 11:
                                // A latest leaver who stays in the game is reported as
                                // WinOrLostBuilds before the observer check.
                                if (isRecentLeave)
                                    return GameResult.WinOrLostBuilds;
                                //상대방은 there are no ally... 등의 에러코드를 보며 게임에 머물지 않고 게임을 종료
                                if (IsObs)
                                    return GameResult.LeftObs;
                                return GameResult.LoseButStay;
                        }
                    }
                    else
                    {
                        switch (result)
                        {
                            // Observer records return LeftObs and never add to the list.
                            case 1:
                                if (IsObs)
                                    return GameResult.LeftObs;
                                saver.Add(GameResult.Disconnected);
                                return GameResult.None;
                            // Result 7 adds nothing for the saver.
                            case 7:
                                return GameResult.None;
                            case 8:
                                saver.Add(GameResult.LostBuildings);
                                return GameResult.None;
                            case 9:
                                // The saver is credited with the win and this player gets
                                // LostBuildings.
                                saver.Add(GameResult.Win);
                                return GameResult.LostBuildings;
                            case 10:
                                return GameResult.Tie; //저장된 레플에서는 이렇게 보이지 않고 일부 잘못 Win으로 처리됨.
                            case 11:
                                if (IsObs)
                                    return GameResult.LeftObs;
                                saver.Add(GameResult.LoseButStay);
                                return GameResult.None;
                        }
                    }
                    break;
            }
           
            // Fallback for every unmapped reason/result pair.
            return GameResult.None;
        }
    }
}
