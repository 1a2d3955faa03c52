/*
 * Replay game kinds; Unknown is 0, the default of unset fields.
 */
namespace EvmeRa.Model.Data
{
    public enum ReplayGameType
    {
        Unknown,
        Solo,
        v2,
        v3,
        v4,
        FFA
    }
}
