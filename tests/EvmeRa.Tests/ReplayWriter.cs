using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using EvmeRa;
using EvmeRa.Model.Data;

/// <summary>Writes small, well-formed replays in the layout the library reads (src/EvmeRa/Model/Data/Replay.cs and the records it calls).</summary>
public class ReplayWriter
{
    /// <summary>
    /// With V0 the header is 64 bytes and Version is written as a u16 (see ToBytes).
    /// </summary>
    public bool V0;                      // the 64-byte header of the first versions (u16 version) instead of the 68-byte "PX3W" one
    public uint Version = 26;
    public ushort Build = 6059;
    public string GameName = "Test game", Map = "Maps\\FrozenThrone\\(2)EchoIsles.w3x", Creator = "Alice";
    public byte[] PlayerSubRecords = new byte[0]; // 0x39 blocks written after the player records
    public int Time { get; private set; }
    readonly List<byte[]> slots = new List<byte[]>();
    readonly List<string> names = new List<string>();
    readonly MemoryStream records = new MemoryStream();
    readonly BinaryWriter rec;

    public ReplayWriter()
    {
        rec = new BinaryWriter(records);
        // The 0x1A, 0x1B and 0x1C records each carry a u32 and come before any record that Slot,
        // Chat or Leave adds.
        foreach (byte id in new byte[] { 0x1A, 0x1B, 0x1C }) { rec.Write(id); rec.Write(id == 0x1C ? 0u : 1u); }
    }

    /// <summary>A player's slot (status 2: used); the first one is the host. Race bytes: 1 Human, 2 Orc, 4 Night Elf, 8 Undead, 0x20 Random.</summary>
    public ReplayWriter Player(byte id, string name, byte team, byte color, byte race)
    {
        // Each slot record is 9 bytes. ToBytes relies on this in the 0x19 length, 7 + 9 per slot.
        slots.Add(new byte[] { id, 100, 2, 0, team, color, race, 1, 100 });
        names.Add(name);
        return this;
    }

    /// <summary>A 0x1F time slot lasting ms, with each player's command block.</summary>
    public ReplayWriter Slot(ushort ms, params (byte player, byte[] actions)[] commands)
    {
        // Time adds up the slot lengths and becomes the header's game length.
        Time += ms;
        // The length counts the 2-byte ms field plus, for each command, its player byte, u16
        // length and actions. One command of 10 bytes gives 2+3+10 = 15.
        rec.Write((byte)0x1F); rec.Write((ushort)(2 + commands.Sum(c => 3 + c.actions.Length))); rec.Write(ms);
        foreach (var (p, a) in commands) { rec.Write(p); rec.Write((ushort)a.Length); rec.Write(a); }
        return this;
    }

    /// <summary>A 0x20 chat line (mode 0 all, 1 allies, 2 observers, 3+ private).</summary>
    public ReplayWriter Chat(byte player, string text, uint mode = 0)
    {
        byte[] t = Encoding.UTF8.GetBytes(text + "\0");
        // The length counts the flag byte and u32 mode (5) plus the text and its terminator. "hi"
        // gives 5+3 = 8.
        rec.Write((byte)0x20); rec.Write(player); rec.Write((ushort)(5 + t.Length)); rec.Write((byte)0x20); rec.Write(mode); rec.Write(t);
        return this;
    }

    /// <summary>A 0x17 leave record.</summary>
    public ReplayWriter Leave(byte player, uint reason, uint result, uint unknown = 1)
    {
        rec.Write((byte)0x17); rec.Write(reason); rec.Write(player); rec.Write(result); rec.Write(unknown);
        return this;
    }

    /// <summary>
    /// Disposing the writer flushes it before ToArray, which a MemoryStream still allows after
    /// disposal.
    /// </summary>
    public static byte[] Bytes(Action<BinaryWriter> write) { var m = new MemoryStream(); using (var w = new BinaryWriter(m)) write(w); return m.ToArray(); }

    /// <summary>The item id of an object code ("hpea") or command code ("0x03000D00"), as the replay stores it.</summary>
    public static uint Id(string code) => code.StartsWith("0x") ? BitConverter.ToUInt32(Convert.FromHexString(code[2..])) : BitConverter.ToUInt32(Encoding.ASCII.GetBytes(code).Reverse().ToArray());

    /// <summary>An order (versions 1.13+): x10 without a point, x11 at a point, x12 at a point on an object.</summary>
    public static byte[] Order(ushort flags, string code, float? x = null, float y = 0, uint on = 0) => Bytes(w =>
    {
        w.Write((byte)(x == null ? 0x10 : on == 0 ? 0x11 : 0x12)); w.Write(flags); w.Write(Id(code)); w.Write(uint.MaxValue); w.Write(uint.MaxValue);
        if (x != null) { w.Write(x.Value); w.Write(y); }
        // Each object id is written twice, as two u32s, in Select and Subgroup as well.
        if (on != 0) { w.Write(on); w.Write(on); }
    });

    /// <summary>x16: select (mode 1) or deselect (mode 2) objects.</summary>
    public static byte[] Select(byte mode, params uint[] objects) => Bytes(w => { w.Write((byte)0x16); w.Write(mode); w.Write((ushort)objects.Length); foreach (var o in objects) { w.Write(o); w.Write(o); } });

    /// <summary>x19: select a subgroup (versions after 1.14).</summary>
    public static byte[] Subgroup(string code, uint obj) => Bytes(w => { w.Write((byte)0x19); w.Write(Id(code)); w.Write(obj); w.Write(obj); });

    public byte[] ToBytes()
    {
        byte[] data = Bytes(w =>
        {
            w.Write(0x110u);
            w.Write((byte)0); w.Write(slots[0][0]); w.Write(Encoding.UTF8.GetBytes(names[0] + "\0")); w.Write((byte)1); w.Write((byte)0); // host record
            w.Write(Encoding.UTF8.GetBytes(GameName + "\0")); w.Write((byte)0);
            // The settings block goes through GetEncodedString, so it must hold the same layout
            // the reader decodes.
            w.Write(ByteFunctions.GetEncodedString(Bytes(s =>
            {
                s.Write(new byte[] { 2, 0x49, 6, 0x40, 7, 0, 0x74, 0, 0x80 }); s.Write(0x1234ABCDu); // settings, map checksum
                s.Write(Encoding.UTF8.GetBytes(Map + "\0" + Creator + "\0\0")); s.Write(new byte[20]); // map, creator, map SHA-1
            })));
            w.Write((uint)slots.Count); w.Write(1u); w.Write(0u); // player count, game type (custom), language
            for (int i = 1; i < slots.Count; i++) { w.Write((byte)0x16); w.Write(slots[i][0]); w.Write(Encoding.UTF8.GetBytes(names[i] + "\0")); w.Write((byte)1); w.Write((byte)0); w.Write(0u); }
            w.Write(PlayerSubRecords);
            // 7 counts the slot count byte, the 4-byte seed, the select mode and start spots. Two
            // players give 7+18 = 25.
            w.Write((byte)0x19); w.Write((ushort)(7 + 9 * slots.Count)); w.Write((byte)slots.Count);
            slots.ForEach(w.Write);
            w.Write(0xCAFEu); w.Write((byte)0); w.Write((byte)slots.Count); // random seed, select mode, start spots
            w.Write(records.ToArray());
        });
        uint blocks = 0;
        byte[] compressed = Bytes(w =>
        {
            // Every block holds exactly 8192 bytes. The last one is padded with zeros, which keeps
            // the header's decompressed size equal to blocks * 8192.
            for (int i = 0; i < data.Length; i += 8192, blocks++)
            {
                byte[] block = new byte[8192];
                Array.Copy(data, i, block, 0, Math.Min(8192, data.Length - i));
                byte[] z = Functions.CompressData(block);
                w.Write((ushort)z.Length); w.Write((ushort)8192); w.Write(0u); w.Write(z); // sizes, checksum (not checked by the reader), zlib data
            }
        });
        uint size = V0 ? 64u : 68u;
        return Bytes(w =>
        {
            w.Write(Encoding.ASCII.GetBytes("Warcraft III recorded game\x1A\0"));
            // The second field is the whole file size, header plus compressed blocks.
            w.Write(size); w.Write(size + (uint)compressed.Length); w.Write(V0 ? 0u : 1u); w.Write(blocks * 8192); w.Write(blocks);
            // In the first layout Version is cut to a u16, so it must stay below 65536.
            if (V0) { w.Write((ushort)0); w.Write((ushort)Version); } else { w.Write(Encoding.ASCII.GetBytes("PX3W")); w.Write(Version); }
            w.Write(Build); w.Write((ushort)0x8000); w.Write((uint)Time); w.Write(0u);
            w.Write(compressed);
        });
    }

    /// <summary>Writes the replay to EvmeRa-{name}.w3g in the temp folder (by default named after the calling test) and returns its path.</summary>
    public string Save([CallerMemberName] string name = null)
    {
        // Tests that save under the same name write to the same file.
        string path = Path.Combine(Path.GetTempPath(), "EvmeRa-" + name + ".w3g");
        File.WriteAllBytes(path, ToBytes());
        return path;
    }
}
