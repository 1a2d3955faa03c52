using System;
using System.IO;
using System.Linq;
using EvmeRa.Helper;
using EvmeRa.Model.Data;
using Xunit;
using static ReplayWriter;

/// <summary>The library's jobs, each as the program calls it.</summary>
public class JobTests
{
    /// <summary>1v1 with an observer between the two slots: Alice (Human) beats Bob (Random, plays Orc) and saves the replay.</summary>
    public static ReplayWriter Sample() => new ReplayWriter()
        .Player(1, "Alice", 0, 0, 1).Player(3, "Obs", 12, 12, 0x20).Player(2, "Bob", 1, 1, 0x20)
        .Slot(100, (1, Select(1, 10).Concat(Select(1, 11)).Concat(Order(0x40, "hpea")).ToArray()), (2, Order(0x40, "opeo")))
        .Slot(1000, (1, Order(0x04, "halt", 1000, 1000)), (2, Order(0x42, "Obla")))
        .Chat(1, "glhf").Chat(2, "gl", 1)
        .Slot(30000, (1, Order(0x42, "Hamg")), (2, Order(0x42, "AOwk")))
        .Slot(60000, (1, Order(0x42, "AHbz").Concat(Order(0x46, "Rhde")).Concat(Order(0x40, "hslv")).ToArray()))
        .Leave(2, 1, 7).Leave(3, 1, 1).Slot(500).Leave(1, 12, 9);

    /// <summary>
    /// The expected numbers follow from Sample. The game lasts 100+1000+30000+60000+500 = 91600 ms.
    /// Bob leaves before the last 500 ms slot and so plays 91100 ms.
    /// </summary>
    [Fact]
    public void FullParse()
    {
        var r = new Replay(Sample().Save("sample"));
        var p = r.GetPlayers(true);
        Assert.Equal(new[] { "Alice", "Obs", "Bob" }, p.Select(x => x.Name));
        Assert.Equal(new Race?[] { Race.Human, null, Race.Random }, p.Select(x => x.race));
        Assert.Equal(Race.Orc, p[2].randomrace);
        // The observer's leave (reason 1, result 1) reads as LeftObs. Bob's leave code 7 reads as
        // LeftLost, and Alice's code 9 as saver reads as Win.
        Assert.Equal(new[] { GameResult.Win, GameResult.LeftObs, GameResult.LeftLost }, p.Select(x => x.gameResult));
        // The observer's team 12 gets None, not a loss.
        Assert.Equal(new[] { (0, GameResult.Win), (12, GameResult.None), (1, GameResult.Lose) }, r.teams.Select(t => (t.team, t.gameResult.Value)));
        Assert.Equal(new[] { false, true, false }, p.Select(x => x.IsObs));
        Assert.Equal(ReplayGameType.Solo, r.gameType);
        // Both chat lines follow the first two slots, so they carry time 100+1000 = 1100. Their
        // modes are 0 (all) and 1 (allies).
        Assert.Equal(new[] { (1, "glhf", 0u, 1100), (2, "gl", 1u, 1100) }, r.GetChatData().Select(c => ((int)c.PlayerID, c.message, c.chatMode, c.time)));
        // Alice's 8 actions are two selections plus six orders. Her APM counts 7 of them, because
        // the first selection is not counted (see RepeatedSelectionsAndSubgroupsCountForApm).
        Assert.Equal(new[] { 8, 0, 3 }, p.Select(x => x.actions));
        Assert.Equal(TimeSpan.FromMilliseconds(91600), p[0].playedTime);
        // 7 actions over 91600 ms comes to about 4.585 APM.
        Assert.Equal(7 * 60000 / 91600.0, p[0].APM, 6);
        // Bob's 3 actions count over his own 91100 ms, not the game length.
        Assert.Equal(3 * 60000 / 91100.0, p[2].APM, 6);
    }

    [Fact]
    public void BaseInfoReadsHeaderAndGeneralInfoOnly()
    {
        // BaseInfo stops after the header and the general info. The asserts below check that
        // players are still named while actions, chat and results stay empty.
        var r = new Replay(Sample().Save(), Replay.Mode.BaseInfo);
        // 91600 is the sum of the slot lengths that ReplayWriter writes into the header.
        Assert.Equal((26u, (ushort)6059, 91600u), (r.header.verNumber, r.header.buildNum, r.header.gameLength));
        Assert.Equal(("Test game", "Maps\\FrozenThrone\\(2)EchoIsles.w3x", "Alice"), (r.generalInfo.gameName, r.generalInfo.Map, r.generalInfo.CreatorName));
        Assert.Equal(new[] { "Alice", "Obs", "Bob" }, r.GetPlayers(true).Select(x => x.Name));
        Assert.Empty(r.l_ReplayData);
        Assert.Empty(r.GetChatData());
        Assert.All(r.teams, t => Assert.Equal(GameResult.Unknown, t.gameResult));
    }

    /// <summary>
    /// This joins everything a conversion must keep: player and team results, APM, chat and each
    /// slot's time and action count. One string comparison then covers it all.
    /// </summary>
    public static string Summary(Replay r) => string.Join("|", r.GetPlayers(true).Select(p => $"{p.Name} {p.race} {p.randomrace} {p.team} {p.gameResult} {p.actions} {p.APM}"))
        + string.Join("|", r.teams.Select(t => t.gameResult)) + r.gameType + r.generalInfo.gameName + r.header.gameLength
        + string.Join("|", r.GetChatData().Select(c => c.message + c.time)) + string.Join("|", r.timeslots.Select(t => t.timeline + ":" + t.actions.Count));

    [Fact]
    public void ConvertKeepsTheDataWithTheNewMapPath()
    {
        string path = Sample().Save();
        var converted = new Replay(Replay.Convert(path, "Maps\\Download\\EchoIsles.w3x"));
        Assert.Equal("Maps\\Download\\EchoIsles.w3x", converted.generalInfo.Map);
        Assert.Equal(Summary(new Replay(path)), Summary(converted));
    }

    [Theory]
    [InlineData("C:\\Replays\\Replay_2023_05_17_2130.w3g", "2023-05-17")]
    [InlineData("LastReplay.w3g", null)]
    public void CreationDateFromFileName(string path, string date)
    {
        // The date comes from the Replay_ pattern in the file name and has no time of day. A name
        // without that pattern gives null.
        Assert.Equal(date == null ? null : DateTime.Parse(date), Replay.GetCreationDate(path));
    }

    [Fact]
    public void NotAReplay()
    {
        string path = Path.Combine(Path.GetTempPath(), "EvmeRa-not-a-replay.w3g");
        File.WriteAllText(path, "just some text, not a replay");
        // Plain text has no replay header, so the constructor throws instead of returning a
        // partial replay.
        Assert.Throws<NotReplayException>(() => new Replay(path));
    }
}
