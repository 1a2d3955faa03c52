using EvmeRa.Model.Data;

namespace SyriZa.Model.Helpers.Statistic.Model
{
    /// <summary>
    /// Check filters: the required game type and the minimum length in seconds.
    /// </summary>
    public class ReplayStatisticInfo_Params
    {
        public ReplayGameType game_type;
        public int gameLength;
    }
}
