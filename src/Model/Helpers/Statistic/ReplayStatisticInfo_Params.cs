/*
 * Carries a replay game type and a game length that defaults to 60.
 */
namespace SyriZa.Model.Helpers.Statistic
{
    public class ReplayStatisticInfo_Params
    {
        public EvmeRa.Model.Data.ReplayGameType game_type { get; set; }
        public int gameLength { get; set; } = 60;
    }
}
