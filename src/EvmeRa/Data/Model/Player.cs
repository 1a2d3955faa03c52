/*
 * Presents one replay slot as a player by combining its player record, optional sub-record, slot
 * record, leave data and the time slots carrying its slot's player id. Most properties are
 * computed on read from those records, with defaults when a record is missing. The constructor
 * fixes observer status, team, played time, the player's own time slots, whether it owned the
 * game's last time slot and, for Random race, a guessed race. IsSaver stays false until Update
 * runs with the saver's id, which also lets the leave data settle its game result.
 * GetFirstHeroAndFirstHeroSkill filters players by their opening hero and skill.
 */
using EvmeRa.Actions;
using EvmeRa.Model.Data;
using EvmeRa.PatchVer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvmeRa.Data.Model
{
    public class Player
    {
        private PlayerRecordSubData recordsub;
        private PlayerRecord record;
        private SlotRecord slot;
        private TimeSlot lastaction;
        public LeaveData ld { get; private set; }



        
        
        /// <summary>
        /// Prefers the sub-record's name and falls back to the main record when that is null or
        /// blank; the result is null when neither has a name.
        /// </summary>
        public string Name
        {
            get
            {
                string name =   recordsub?.playerName;
                if (string.IsNullOrWhiteSpace(name)) name = record?.playerName;

                return name;
            }
        }

        
        /// <summary>
        /// Gives 100 when there is no player record, which is the same case in which IsPC is true.
        /// </summary>
        public byte ID
        {
            get
            {
                return record != null ? record.playerID : (byte)100;
            }
        }




        
        /// <summary>
        /// Maps colour indices 0 to 23 to six-digit hex colour strings; a missing slot or any other
        /// index gives white, FFFFFF.
        /// </summary>
        public string ColorCode
        {
            get
            {
                var val = slot?.color;

                if (val.HasValue)
                {
                    switch (val.Value)
                    {
                        case 0: return "FF0202";
                        case 1: return "0041FF";
                        case 2: return "19BF9A";
                        case 3: return "530080";
                        case 4: return "D9BF13";
                        case 5: return "FE890D";
                        case 6: return "1FBF00";
                        case 7: return "E45AAA";
                        case 8: return "949596";
                        case 9: return "7DBEF1";
                        case 10: return "0F6145";
                        case 11: return "4D2903";
                        case 12: return "9B0000";
                        case 13: return "0000C3";
                        case 14: return "04C7D8";
                        case 15: return "BE00FE";
                        case 16: return "D0B67A";
                        case 17: return "E0947E";
                        case 18: return "9BCD69";
                        case 19: return "C2A5CE";
                        case 20: return "282828";
                        case 21: return "CAD0E0";
                        case 22: return "00781E";
                        case 23: return "A46F33";
                    }
                }
                return "FFFFFF";
            }
        }



        
        /// <summary>
        /// One-based, so slot record number 0 gives 1. This reads slot directly, unlike the
        /// properties that use slot?.
        /// </summary>
        public int slotNumber
        {
            get
            {
                return slot.slotNumber + 1;
            }
        }

        
        /// <summary>
        /// Observers report no race; otherwise the slot's race is returned as is.
        /// </summary>
        public Race? race
        {
            get
            {
             return   !IsObs ?(Race?) slot.race : null;
            }
        }

        private Race? _randomrace;

        
        public Race? randomrace
        {
            get
            {
                return !IsObs ?_randomrace : null;
            }
            set { _randomrace = value; }
        }

        
        public byte slot_status
        {
            get
            {
                return slot.slot_status;
            }
        }

        
        /// <summary>
        /// Only 50, 60, 70, 80, 90 and 100 pass through; any other value, or no slot, gives 0.
        /// </summary>
        public int handicap
        {
            get
            {
                var val = slot?.handicap;
                if (val.HasValue)
                {
                    switch (val.Value)
                    {
                        case 50: return 50;
                        case 60: return 60;
                        case 70: return 70;
                        case 80: return 80;
                        case 90: return 90;
                        case 100: return 100;
                    }
                }
                return 0;
            }
        }

        
        public TimeSpan? playedTime { private set; get; }

        
        /// <summary>
        /// None when there is no leave data.
        /// </summary>
        public GameResult gameResult
        {
            get
            {
                return ld?.gameResult ?? GameResult.None;
            }
        }

        
        /// <summary>
        /// Counts every action in this player's time slots, including those not flagged for APM.
        /// </summary>
        public int actions
        {
            get
            {
                if (timeslots != null)
                {
                    
                   return timeslots.Sum(s => s.actions.Count);
                }

                return 0;
            }
        }

        
        /// <summary>
        /// Each slot contributes its APM-flagged actions times 60000 divided by the played
        /// milliseconds, so the sum is flagged actions per minute of played time: 300 flagged
        /// actions over 600000 ms give 30. A missing or zero played time gives 0.
        /// </summary>
        public double APM
        {
            get
            {
                if (timeslots != null)
                {
                    
                    return timeslots.Sum(s => {
                        var pa = s.actions.Count(w => w.isAPM);
                        if (playedTime == null || playedTime.Value.TotalMilliseconds == 0 || pa == 0) return 0;
                        return (double)(pa * 1000d * 60d / playedTime?.TotalMilliseconds);
                    });


                }

                return 0;
            }
        }

        public bool IsPC
        {
            get
            {
                return record == null;
            }
        }

        
        /// <summary>
        /// -1 when there is no leave data.
        /// </summary>
        public int leaveOrder
        {
            get
            {
                return ld != null ? ld.leaveOrder : -1;
            }
        }

        public bool IsSaver
        {
            get;private set;

        }

        public bool IsObs
        {
            get;
            private set;
        }

        public enum PCStrengthType : byte
        {
            None = 0,
            Easy = 1,
            Normal = 2,
            Hard = 3
        }

        /// <summary>
        /// The slot value is shifted by one because None takes 0 in the enum: 0 gives Easy, 1 gives
        /// Normal and 2 gives Hard, while anything else or no slot gives None.
        /// </summary>
        public PCStrengthType PC_strength
        {
            get
            {
                var val = slot?.comp_strength;
                if (val.HasValue)
                {
                    switch (val.Value)
                    {
                        case 0: return PCStrengthType.Easy;
                        case 1: return PCStrengthType.Normal;
                        case 2: return PCStrengthType.Hard;
                    }
                }

                return PCStrengthType.None;
            }
        }

        public List<TimeSlot> timeslots { get; private set; }
        public bool IsLastActionOwner { get; private set; }

        internal Player(Header header, PlayerRecord record, PlayerRecordSubData recordsub, SlotRecord slot, List<TimeSlot> timeslots, LeaveData ld)
        {
            this.record = record;
            this.recordsub = recordsub;
            this.slot = slot;
            this.ld = ld;
            // Team 24 always marks an observer; team 12 does so only when the header version
            // number is below 29.
            IsObs = (header.verNumber < 29 && slot.team_number == 12) || (slot.team_number == 24);
            team = slot.team_number;
            // Keeps only the slots whose playerId equals this slot's playerId; the unfiltered list
            // is still used just below.
            this.timeslots = timeslots.Where(w => w.playerId == slot.playerId).ToList();
            // Here timeslots is the constructor argument, so this is the last slot of the whole
            // game, and ID is compared against its playerId.
            lastaction = timeslots != null ? timeslots.LastOrDefault(): null;
            IsLastActionOwner = lastaction != null && lastaction.playerId == ID;

            // Leave time is used when present, otherwise the whole game length.
            if (ld != null)
            {
                playedTime = TimeSpan.FromMilliseconds(ld.time);
            }
            else
            {
                playedTime = TimeSpan.FromMilliseconds(header.gameLength);
            }

            if (race == Race.Random)
            {

                // Looks at this player's slots with a timeline under 60*3*1000 and keeps hero,
                // build, train and upgrade orders whose race is a concrete one. It then picks the
                // race with the most such orders. GroupBy keeps first-seen order and
                // OrderByDescending is stable, so a tie goes to the race whose first order came
                // earlier.
                randomrace = this.timeslots.Where(w => w.timeline < (60 * 3 * 1000)).SelectMany(s => s.actions).Select(s => s.data).Where(w =>
                   {
                       if (w == null) return false;
                       if(w.actType==ActionData.ActionType.OrderHero ||w.actType==ActionData.ActionType.StartBuild||
                           w.actType==ActionData.ActionType.StartTrainUnit||w.actType==ActionData.ActionType.StartUpgrade||
                           w.actType==ActionData.ActionType.StartUpgrade|| w.actType == ActionData.ActionType.StartUpgradeTo)
                       {

                           if (w.race != Race.Unknown && w.race != Race.Neutral && w.race != Race.Daemon && w.race !=Race.Selectable && w.race !=Race.Random)
                           return true;
                    }
                    return false;
                   }).GroupBy(g => g.race).Select(o =>new KeyValuePair<Race, int>(o.Key, o.Count())).OrderByDescending(o => o.Value).Select(s => s.Key).FirstOrDefault();
            }
        }


        /// <summary>
        /// Marks the player as saver when saverId equals ID. The leave data then settles its result
        /// from maxUnknown, the saver and observer flags and the shared list passed by ref. Players
        /// without leave data only get IsSaver set.
        /// </summary>
        internal void Update(byte saverId, uint maxUnknown, ref List<GameResult> saver_gameResult)
        {
            IsSaver = saverId==ID;
            if (ld != null)
            {
                ld.SetGameResult(maxUnknown, IsSaver, IsObs, ref saver_gameResult);
            }
        }
        public int team { get; private set; }

        public override string ToString()
        {
            return string.Format("{0}({1}) {2}",ID, slotNumber, Name);
        }


        /// <summary>
        /// Returns true only when the opening hero and its first chosen skill contain the given
        /// texts, compared case-insensitively. A blank argument is not checked, so both blank gives
        /// true, and a player with no time slots gives false.
        /// </summary>
        public bool GetFirstHeroAndFirstHeroSkill(string hero,string skill)
        {
            if (timeslots == null) return false;
           

            if (string.IsNullOrWhiteSpace(hero) && string.IsNullOrWhiteSpace(skill))
                return true;

            // Hero orders are id 0x10 actions with OrderHero data, sorted by their own timeline.
            var actHERO = timeslots.SelectMany(s => s.actions.Where(wa => wa.id == 0x10 && wa.data != null && wa.data.actType == ActionData.ActionType.OrderHero).ToList()).OrderBy(o=>o.timeline).ToList();
            string _hero = string.Empty;
            if (actHERO != null && actHERO.Count > 0)
            {
                _hero = actHERO.FirstOrDefault().data.hero;
                // Later hero orders within 50000 of the first replace it, and the scan stops at
                // the first one that is not within that gap. For example, orders at 10000, 40000
                // and 70000 pick the one at 40000.
                if (actHERO.Count > 1)
                {
                    for (int i = 1; i < actHERO.Count; i++)
                    {
                        if (actHERO[i].timeline - actHERO[0].timeline < 50000)
                            _hero = actHERO[i].data.hero;
                        else break;

                    }
                }
            }

            string _skill = string.Empty;
            
            // Earliest ChooseHeroSkill for the chosen hero; when no hero was found, _hero stays
            // empty and only skill actions whose hero equals it can match.
            var actSKILL= timeslots.SelectMany(s =>s.actions.Where(wa => wa.id == 0x10 
                        && wa.data != null && wa.data.actType == ActionData.ActionType.ChooseHeroSkill && wa.data.hero==_hero).ToList())
                .OrderBy(o => o.timeline).FirstOrDefault();


            

            

            if (actSKILL != null)
            {
                _skill = actSKILL.data.itemName;
            }


            if (!string.IsNullOrWhiteSpace(hero))
            {
                // An empty _hero contains no non-blank text, so a hero filter fails when no hero
                // was ordered.
                if (!_hero.ToLower().Contains(hero.ToLower())) return false;
            }

            if (!string.IsNullOrWhiteSpace(skill))
            {
                if (!_skill.ToLower().Contains(skill.ToLower())) return false;
            }

            return true;
        }
    }
}
