/*
 * Thin managed wrappers over native handles exported by Helper.Interop.dll. A Parser owns a native
 * parser created in its constructor. It loads an archive from a path, from a copy of a file or
 * from bytes in memory, opens or adds named entries, and reads or sets a maximum file count.
 * OpenEntry hands back an Entry around a native entry handle, Entry.Read hands back a Data around
 * a native data handle, and Data.Read copies its bytes into a managed array. Each wrapper releases
 * its own handle in Dispose, so callers dispose Data, Entry and Parser separately.
 */
using System;
using System.Runtime.InteropServices;

namespace SyriZa.Model.Helpers
{
    /// <summary>
    /// Owns one native data handle, released by Dispose.
    /// </summary>
    class Data : IDisposable
    {
        protected IntPtr data;

        [DllImport("Helper.Interop.dll", CharSet = CharSet.Unicode)]
        static extern void DestroyData(IntPtr data);

        public void Dispose()
        {
            DestroyData(data);
        }

        [DllImport("Helper.Interop.dll", CharSet = CharSet.Unicode)]
        static extern uint GetDataSize(IntPtr data);
        [DllImport("Helper.Interop.dll", CharSet = CharSet.Unicode)]
        static extern bool GetData(IntPtr data, byte[] pBuf, uint bufSize);

        public Data(IntPtr data)
        {
            this.data = data;
        }

        /// <summary>
        /// Makes two calls: the size is queried first so the managed buffer can be allocated at
        /// exactly that size, then the library fills it.
        /// </summary>
        public byte[] Read()
        {
            uint data_size = GetDataSize(data);
            byte[] buf = new byte[data_size];
            GetData(data, buf, data_size);
            return buf;
        }
    }
    class Entry : IDisposable
    {
        protected IntPtr entry;

        [DllImport("Helper.Interop.dll", CharSet = CharSet.Unicode)]
        static extern void DestroyEntry(IntPtr entry);

        public void Dispose()
        {
            DestroyEntry(entry);
        }

        [DllImport("Helper.Interop.dll", CharSet = CharSet.Unicode)]
        static extern IntPtr ReadEntry(IntPtr entry);

        public Entry(IntPtr entry)
        {
            this.entry = entry;
        }

        public Data Read()
        {
            // A zero handle gives null instead of a Data wrapper.
            if (entry == IntPtr.Zero) return null;
            return new Data(ReadEntry(entry));
        }
    }
    class Parser : IDisposable
    {
        protected IntPtr parser;

        [DllImport("Helper.Interop.dll", CharSet = CharSet.Unicode)]
        static extern IntPtr CreateParser();

        [DllImport("Helper.Interop.dll", CharSet = CharSet.Unicode)]
        static extern void DestroyParser(IntPtr parser);

        public Parser()
        {
            parser = CreateParser();
        }

        public void Dispose()
        {
            DestroyParser(parser);
        }

        /// <summary>
        /// Archive paths are marshalled as UTF-16 strings, while the entry names below use
        /// CharSet.Ansi.
        /// </summary>
        [DllImport("Helper.Interop.dll", CharSet = CharSet.Unicode)]
        static extern bool LoadArchive(IntPtr parser, string filename);

        [DllImport("Helper.Interop.dll", CharSet = CharSet.Unicode)]
        static extern bool LoadCopyArchive(IntPtr parser, string sourceFilename, string destinationFilename);

        [DllImport("Helper.Interop.dll", CharSet = CharSet.Unicode)]
        static extern bool LoadArchiveFromMemory(IntPtr parser, byte[] mpqData, uint mpqSize);

        public bool LoadArchive(string filename)
        {
            return LoadArchive(parser, filename);
        }
        public bool LoadCopyArchive(string sourceFilename, string destinationFilaname)
        {
            return LoadCopyArchive(parser, sourceFilename, destinationFilaname);
        }
        public bool LoadArchiveFromMemory(byte[] mpqData)
        {
            // The length passed is the array length, so the whole array is handed over; a null
            // array throws here.
            return LoadArchiveFromMemory(parser, mpqData, (uint)mpqData.Length);
        }

        [DllImport("Helper.Interop.dll", CharSet = CharSet.Ansi)]
        static extern IntPtr OpenEntry(IntPtr parser, string filename);

        [DllImport("Helper.Interop.dll", CharSet = CharSet.Ansi)]
        static extern bool AddEntry(IntPtr parser, string filename, byte[] data, uint size);

        public Entry OpenEntry(string filename)
        {
            // Always returns a wrapper, even for a zero handle; Read on that wrapper then returns
            // null.
            return new Entry(OpenEntry(parser, filename));
        }
        public bool AddEntry(string filename, byte[] data)
        {
            return AddEntry(parser, filename, data, (uint)data.Length);
        }

        [DllImport("Helper.Interop.dll", CharSet = CharSet.Ansi)]
        static extern uint GetMaxFileCount(IntPtr parser);
        [DllImport("Helper.Interop.dll", CharSet = CharSet.Ansi)]
        static extern bool SetMaxFileCount(IntPtr parser, uint maxFiles);

        public uint GetMaxFileCount()
        {
            return GetMaxFileCount(parser);
        }
        public bool SetMaxFileCount(uint maxFiles)
        {
            return SetMaxFileCount(parser, maxFiles);
        }
    }
}
