using System.Linq;
using EvmeRa.Model.Data;
using Xunit;
using static ReplayWriter;

/// <summary>What the library reports through the object table (src/EvmeRa/Actions/Parser.Objects.cs).</summary>
public class ObjectTableTests
{
    [Fact]
    public void OrdersAreNamedWithTheirRace()
    {
        var r = new Replay(JobTests.Sample().ToBytes());
        // Flags pick the order kind: 0x40 train or buy, 0x04 build, 0x42 hero or skill, 0x46
        // upgrade. An item keeps Neutral as its race whoever buys it.
        Assert.Equal(new[] { ("Train unit", "Peasant", Race.Human), ("Build", "Altar of Kings", Race.Human), ("Order hero", "Archmage", Race.Human),
            ("Archmage skill", "Blizzard", Race.Human), ("Upgrade", "Defend", Race.Human), ("Buy", "Healing Salve", Race.Neutral) },
            r.timeslots.Where(t => t.playerId == 1).SelectMany(t => t.actions).Where(a => a.data != null).Select(a => (a.data.ability, a.data.itemName, a.data.race)));
        r.FormReplayObjectsData();
        // player_objects is keyed by player id, not by list position.
        var alice = r.replayObjects.player_objects[1];
        Assert.Equal(("Peasant", "Altar of Kings", "Defend", "Healing Salve"), (alice.units["hpea"].name, alice.builds["halt"].name, alice.upgrades["Rhde"].name, alice.items["hslv"].name));
        Assert.Equal(("Archmage", "Blizzard"), (alice.heroes["Hamg"].hero, alice.heroes["Hamg"].skills["AHbz"].name));
    }

    [Theory]
    [InlineData("opeo", Race.Orc)]
    [InlineData("Npbm Hamg", Race.Human)]               // a tavern hero is Neutral: not counted
    [InlineData("hpea opeo ogru", Race.Orc)]            // the most frequent race
    [InlineData("opeo 60000: 60000: 60000:hpea hpea", Race.Orc)] // orders after the first 3 minutes are not counted
    [InlineData("hslv", Race.Unknown)]                  // buying an item is not counted
    public void RandomRaceFromEarlyOrders(string orders, Race expected)
    {
        var w = new ReplayWriter().Player(1, "Alice", 0, 0, 1).Player(2, "Bob", 1, 1, 0x20);
        // A token "ms:code" sets the slot length, and a bare code uses 1000 ms. An empty code
        // gives an empty slot. An upper-case code is sent with flags 0x42 and a lower-case one
        // with 0x40. In the fourth case hpea falls at 1000+3*60000 = 181000 ms, past the 180000 ms
        // limit.
        foreach (var o in orders.Split(' ').Select(s => s.Split(':')))
            w.Slot(o.Length > 1 ? ushort.Parse(o[0]) : (ushort)1000, o[^1] == "" ? new (byte, byte[])[0] : new[] { ((byte)2, Order(char.IsUpper(o[^1][0]) ? (ushort)0x42 : (ushort)0x40, o[^1])) });
        // Index 1 is Bob here because the list has no observer.
        var bob = new Replay(w.Leave(2, 1, 7).Leave(1, 12, 9).ToBytes()).GetPlayers(false)[1];
        Assert.Equal(expected, bob.randomrace);
    }

    /// <summary>Bob selects Alice's altar (object 77 at 1000,1000) while his last orders were far away: a red circle unless he revealed the place first.</summary>
    [Theory]
    [InlineData(null, true, true)]
    [InlineData(null, false, false)]           // no selection of an enemy building
    [InlineData("Afla", true, false)]          // a flare at the building first
    [InlineData("Xfla", true, false)]
    [InlineData("0x5C000D00", true, false)]
    [InlineData("AHbz", true, true)]           // another ability there reveals nothing
    public void RedCircle(string reveal, bool select, bool expected)
    {
        // Alice's altar is at 1000,1000 and her order on it at 1000,1000 ties it to object 77.
        // Bob's order at 21000 ms is at -3000,-3000, far from it.
        var w = new ReplayWriter().Player(1, "Alice", 0, 0, 1).Player(2, "Bob", 1, 1, 2)
            .Slot(1000, (1, Order(0x04, "halt", 1000, 1000)))
            .Slot(1000, (1, Order(0, "0x03000D00", 1000, 1000, 77)))
            .Slot(20000, (2, Order(0, "0x03000D00", -3000, -3000, 55)));
        // The reveal, if any, is written before the selection. The order of these two slots is
        // what the test checks.
        if (reveal != null) w.Slot(1000, (2, Order(0, reveal, 1000, 1000)));
        if (select) w.Slot(1000, (2, Select(1, 77)));
        Assert.Equal(expected, new Replay(w.Slot(1000).Leave(2, 1, 7).Leave(1, 12, 9).ToBytes()).CheckRedCircle());
    }

    [Fact]
    public void FirstHeroIsNotALaterOne()
    {
        // Archmage comes at 1000 ms and Blizzard at 2000 ms. Mountain King comes only at 122000
        // ms, after two empty minutes.
        var w = new ReplayWriter().Player(1, "Alice", 0, 0, 1).Player(2, "Bob", 1, 1, 2)
            .Slot(1000, (1, Order(0x42, "Hamg"))).Slot(1000, (1, Order(0x42, "AHbz")))
            .Slot(60000).Slot(60000, (1, Order(0x42, "Hmkg"))).Slot(1000, (1, Order(0x42, "AHtb")));
        var alice = new Replay(w.Leave(2, 1, 7).Leave(1, 12, 9).ToBytes()).GetPlayers(false)[0];
        Assert.True(alice.GetFirstHeroAndFirstHeroSkill("Archmage", "Blizzard"));
        Assert.False(alice.GetFirstHeroAndFirstHeroSkill("Mountain King", null));
    }
}
