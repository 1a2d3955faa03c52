// Prints what the replay tool shows about each .w3g/.nwg file given on the command line, read with the EvmeRa library.
using System;
using System.Linq;
using EvmeRa.Model.Data;

// Formats a millisecond count as hours, minutes and seconds; for example 3725000 ms gives
// 01:02:05. A span of a day or more loses its days, because the format has no day field.
static string Time(double ms) => TimeSpan.FromMilliseconds(ms).ToString(@"hh\:mm\:ss");

foreach (string path in args)
{
    Console.WriteLine("== " + path);
    try
    {
        // Any failure while reading this file, in the constructor or later, lands in the catch
        // below, so the loop goes on with the next path.
        var r = new Replay(path);
        var g = r.generalInfo;
        Console.WriteLine($"Version 1.{r.header.verNumber}.{r.header.buildNum}, length {Time(r.header.gameLength)}, map {g.Map}");
        Console.WriteLine($"Game \"{g.gameName}\" created by {g.CreatorName}, type {r.gameType}");
        // Chat lines and time slots carry only a player ID, so this list supplies the names; an ID
        // with no match prints an empty name.
        var players = r.GetPlayers(true);
        foreach (var t in r.teams)
        {
            // The stored team number is shown plus one, so team 0 prints as Team 1.
            Console.WriteLine(t.IsObs ? "Observers" : $"Team {t.team + 1}: {t.gameResult}");
            foreach (var p in t.players)
                Console.WriteLine($"  {p.Name}: {(p.race == Race.Random ? $"Random ({p.randomrace})" : p.race?.ToString() ?? "observer")}, colour #{p.ColorCode}, APM {p.APM:0}, "
                    + $"{(p.ld != null ? "left at" : "played")} {Time(p.playedTime?.TotalMilliseconds ?? 0)}, {p.gameResult}");
        }
        Console.WriteLine("Chat:");
        // Modes 0, 1 and 2 are named; every other value is printed as private.
        foreach (var c in r.GetChatData())
            Console.WriteLine($"  [{Time(c.time)}] {players.FirstOrDefault(p => p.ID == c.PlayerID)?.Name} ({(c.chatMode switch { 0 => "all", 1 => "allies", 2 => "observers", _ => "private" })}): {c.message}");
        Console.WriteLine("Named actions:");
        // Only actions whose data has a non-empty item name are listed, and the player comes from
        // the time slot, not from the action.
        foreach (var t in r.timeslots)
            foreach (var a in t.actions.Where(a => !string.IsNullOrEmpty(a.data?.itemName)))
                Console.WriteLine($"  [{Time(a.timeline)}] {players.FirstOrDefault(p => p.ID == t.playerId)?.Name}: {a.data.ability} {a.data.itemName} ({a.data.race})");
        Console.WriteLine("Map-hack check: " + (r.CheckRedCircle() ? "red circle found (an enemy building selected unseen)" : "nothing found"));
    }
    catch (Exception e)
    {
        // Only the message and one level of inner exception are printed.
        Console.WriteLine(e.Message + (e.InnerException != null ? ": " + e.InnerException.Message : ""));
    }
}
