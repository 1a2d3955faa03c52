using System.Linq;
using EvmeRa.Actions;
using EvmeRa.Model.Data;
using Xunit;
using static ReplayWriter;

/// <summary>What the replay information tabs read from the library beyond the parse: the Timing tab's action lines, the heat map's points.</summary>
public class InfoTabTests
{
    [Fact]
    public void TimingLinesAndHeatMapPoints()
    {
        // Alice plays slot 1 and Bob slot 2. Only Alice gives orders: a train at 100 ms, a build
        // at a point at 1100 ms and a hero at 2100 ms. Bob leaves at 2100 ms and Alice at 2600 ms.
        var r = new Replay(new ReplayWriter().Player(1, "Alice", 0, 0, 1).Player(2, "Bob", 1, 1, 2)
            .Slot(100, (1, Order(0x40, "hpea"))).Slot(1000, (1, Order(0x04, "halt", 1000, -500))).Slot(1000, (1, Order(0x42, "Hamg")))
            .Leave(2, 1, 7).Slot(500).Leave(1, 12, 9).ToBytes());
        // This fills r.replayObjects, which the next line hands to every action view, so it has to
        // run first.
        r.FormReplayObjectsData();
        // The view looks players up through this list, so it holds everyone, observers included
        // (true).
        var param = new ActionBlockParams() { players = r.GetPlayers(true).Select(p => new player(p.ID, p.slotNumber, p.Name, p.gameResult)).ToList(), objects = r.replayObjects };
        var actions = r.timeslots.Where(t => t.playerId == 1).SelectMany(t => t.actions).ToList();
        // The expected text is the view parts joined by spaces and trimmed, so a change in part
        // spacing breaks only the join, not the wording.
        Assert.Equal(new[] { (ActionText.ActionKind.Units, "(16) Train unit Peasant"), (ActionText.ActionKind.Builds, "(17) Build Altar of Kings at [1000:-500]"), (ActionText.ActionKind.Heroes, "(16) Order hero Archmage") },
            actions.Select(a => a.GenerateActionView(param)).Select(t => (t.actionKind, string.Join(" ", t.parts.Select(p => p.text)).Trim())));
        // Only the build has a point, so it is the only action that gives route data. The train
        // and hero orders give null.
        Assert.Equal(new[] { (1000f, -500f) }, actions.Select(a => a.GenerateRouteData()).Where(d => d != null).Select(d => (d.x, d.y)));
    }
}
