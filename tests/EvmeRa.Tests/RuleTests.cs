/*
 * Exercises replay rules through xUnit tests: leave codes mapped to game results, the encoded
 * string round trip, APM flags on actions, header conversion, team results and player sub-record
 * blocks. Most tests build a replay in memory with ReplayWriter, adding players, then timeslots,
 * then leave records in that order. They parse the bytes with Replay, sometimes after
 * Replay.Convert, and compare what it reports. OneVsOne gives the shared two-player setup.
 */
using System.Collections.Generic;
using System.Linq;
using EvmeRa;
using EvmeRa.Data;
using EvmeRa.Model.Data;
using Xunit;
using static ReplayWriter;

/// <summary>The rules behind the jobs: leave codes, the encoded string, and the slips mended in the library.</summary>
public class RuleTests
{
    /// <summary>
    /// Each row gives the leave reason, the result code, whether the leaver is the saver, whether
    /// it is an observer, and the expected result; the rows with reason 12 cover the saver's own
    /// leave.
    /// </summary>
    [Theory]
    [InlineData(1u, 1u, false, false, GameResult.Disconnected)]
    [InlineData(1u, 1u, false, true, GameResult.LeftObs)]
    [InlineData(1u, 7u, false, false, GameResult.LeftLost)]
    [InlineData(1u, 8u, false, false, GameResult.LostBuildings)]
    [InlineData(1u, 9u, false, false, GameResult.Win)]
    [InlineData(1u, 10u, false, false, GameResult.Tie)]
    [InlineData(1u, 11u, false, false, GameResult.Left)]
    [InlineData(1u, 13u, false, false, GameResult.LeftNone)]
    [InlineData(14u, 7u, false, false, GameResult.Left)]
    [InlineData(14u, 11u, false, false, GameResult.LeftObs)]
    [InlineData(12u, 7u, true, false, GameResult.Win)]          // the saver leaving last (highest unknown) after the end
    [InlineData(12u, 11u, true, false, GameResult.WinOrLostBuilds)]
    [InlineData(12u, 9u, false, false, GameResult.LostBuildings)] // another player "won" before the saver: the saver won
    [InlineData(12u, 10u, false, false, GameResult.Tie)]
    [InlineData(12u, 11u, false, true, GameResult.LeftObs)]
    [InlineData(2u, 9u, false, false, GameResult.None)]
    public void LeaveCodesGiveTheResult(uint reason, uint result, bool saver, bool obs, GameResult expected)
    {
        var leave = new LeaveData(1, 1, 5, reason, result, 1000);
        List<GameResult> saverResults = null;
        leave.SetGameResult(5, saver, obs, ref saverResults);
        Assert.Equal(expected, leave.gameResult);
    }

    [Fact]
    public void EncodedStringRoundTrip()
    {
        // The inputs cover empty data, a zero and 0xFF, every byte value once, and fourteen zero
        // bytes.
        foreach (byte[] data in new[] { new byte[0], new byte[] { 0, 1, 2, 0xFF }, Enumerable.Range(0, 256).Select(i => (byte)i).ToArray(), new byte[14] })
        {
            byte[] encoded = ByteFunctions.GetEncodedString(data);
            // The first zero byte must sit at the last index, so the encoded form holds exactly
            // one zero and it ends the string.
            Assert.Equal(encoded.Length - 1, System.Array.IndexOf(encoded, (byte)0));
            Assert.Equal(data, ByteFunctions.GetDecodedString(encoded));
        }
    }

    static ReplayWriter OneVsOne() => new ReplayWriter().Player(1, "Alice", 0, 0, 1).Player(2, "Bob", 1, 1, 2);

    [Fact]
    public void RepeatedSelectionsAndSubgroupsCountForApm()
    {
        // The expected flags mark the first selection and the first subgroup as not counting,
        // while the repeated selection, the repeated subgroup and the later selection all count.
        var slot = new[] { Select(1, 7), Select(1, 8), Subgroup("hpea", 7), Subgroup("hpea", 7), Select(2, 7) }.SelectMany(a => a).ToArray();
        var r = new Replay(OneVsOne().Slot(100, (1, slot)).Leave(2, 1, 7).Leave(1, 12, 9).ToBytes());
        Assert.Equal(new[] { false, true, false, true, true }, r.timeslots[0].actions.Select(a => a.isAPM));
    }

    [Fact]
    public void FirstVersionHeaderConvertsBack()
    {
        var w = OneVsOne().Chat(1, "hi").Slot(1000).Leave(2, 1, 7).Leave(1, 12, 9);
        // The replay is written with these header settings, and after Convert it must read back
        // with the same version number, chat line and player names.
        w.V0 = true; w.Version = 6;
        var r = new Replay(Replay.Convert(w.Save()));
        Assert.Equal((6u, "hi", "Bob"), (r.header.verNumber, r.GetChatData().Single().message, r.GetPlayers(false)[1].Name));
    }

    [Fact]
    public void SaverLosingWithObserverBetweenGivesTheOtherTeamTheWin()
    {
        // Player order puts the observer on team 12 between the two teams, and its leave comes
        // first. The teams must keep that order, with Alice losing, Bob winning and the observer
        // team getting None.
        var r = new Replay(new ReplayWriter().Player(1, "Alice", 0, 0, 1).Player(3, "Obs", 12, 12, 0x20).Player(2, "Bob", 1, 1, 2)
            .Slot(1000).Leave(3, 1, 1).Leave(1, 12, 8).ToBytes());
        Assert.Equal(new[] { (0, GameResult.Lose), (12, GameResult.None), (1, GameResult.Win) }, r.teams.Select(t => (t.team, t.gameResult.Value)));
    }

    [Fact]
    public void BetaReplayConvertsWithItsPlayerSubRecords()
    {
        var w = OneVsOne().Slot(1000).Leave(2, 1, 7).Leave(1, 12, 9);
        w.Version = 10032; w.Build = 6100;
        var r = new Replay(Replay.Convert(w.Save(), "Maps\\x.w3x"));
        // The build is written as 6100 but read back as 6105, so Convert rewrites it, and the map
        // path passed to Convert shows up in the general info.
        Assert.Equal(((ushort)6105, "Maps\\x.w3x"), (r.header.buildNum, r.generalInfo.Map));
        Assert.Equal(new[] { "Alice", "Bob" }, r.GetPlayers(true).Select(p => p.Name));
    }

    [Fact]
    public void EmptyPlayerSubRecordBlockLoads()
    {
        var w = OneVsOne().Slot(1000).Leave(2, 1, 7).Leave(1, 12, 9);
        // The sub-record block is set as raw bytes with no records after its fixed part, and both
        // players must still load in order.
        w.PlayerSubRecords = new byte[] { 0x39, 0x03, 0, 0, 0, 0 };
        Assert.Equal(new[] { "Alice", "Bob" }, new Replay(w.ToBytes()).GetPlayers(true).Select(p => p.Name));
    }

    [Fact]
    public void ChatItemFromTextSerializesAsAChatLine()
    {
        // The expected bytes end with the text gg and a terminating zero after eight leading
        // bytes.
        Assert.Equal(new byte[] { 0, 8, 0, 0x20, 0, 0, 0, 0, (byte)'g', (byte)'g', 0 }, new ChatItem("gg").Serialize());
    }
}
