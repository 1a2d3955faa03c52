/*
 * The outcome kinds a player's game can have; None is 0, the default value.
 */
namespace EvmeRa.Model.Data
{
    public enum GameResult
    {
        None,
        Unknown,
        Win,
        Lose,
        Tie,
        Left,
        LeftLost,
        LeftNone,
        LeftObs,
        Disconnected,
        LostBuildings,
        LoseButStay,
        WinOrLostBuilds
    }
}
