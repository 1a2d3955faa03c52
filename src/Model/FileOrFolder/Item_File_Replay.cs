/*
 * Base for local replay files. It hashes the file with SHA-1 on first request. At construction it
 * searches the opening bytes for either of two replay signatures. The item is marked NotReplayFile
 * if neither appears, or Error with the exception message if reading throws.
 */
using SyriZa.Model.Helpers;
using EvmeRa;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;

namespace SyriZa.Model.FileOrFolder
{
    public abstract class Item_File_Replay : Item_File_Local
    {
        [JsonIgnore]
        private string _hash;
        public override string hash
        {
            get
            {
                // Computes and caches the SHA-1 on first read; a non-blank value supplied through
                // the setter is kept and the file is not read.
                if (string.IsNullOrWhiteSpace(_hash))
                    _hash = FileDirectoryFunctions.Get_SHA1(filePath);
                return _hash;
            }
            set
            {
                _hash = value;
            }
        }

        [JsonConstructor]
        protected Item_File_Replay() { }
        protected Item_File_Replay(string path, string path_relative) : base(path, path_relative)
        {
            try
            {
                byte[] bytes;
                // Long paths are read in full, while shorter ones supply only the first 1024
                // bytes. The buffer's unread tail stays zero when the file is smaller.
                if (filePath.Length > 255)
                    bytes = FileDirectoryFunctions.ReadAllBytes(filePath);
                else using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, 65536))
                    {
                        bytes = new byte[1024];
                        fs.Read(bytes, 0, 1024);
                    }

                byte[] W3G_BYTE = Encoding.UTF8.GetBytes("Warcraft III recorded game");
                byte[] GRBN_BYTE = Encoding.UTF8.GetBytes("GRBN");

                int W3G_indx = ByteFunctions.IndexOf(bytes, W3G_BYTE, 0);
                int GRBN_indx = ByteFunctions.IndexOf(bytes, GRBN_BYTE, 0);

                // A file is accepted if either signature occurs anywhere in the bytes read.
                if (W3G_indx < 0 && GRBN_indx < 0)
                {
                    this.fileStatus = FileStatus.NotReplayFile;
                }
            }
            catch (Exception ex)
            {
                ExceptionFunctions.Catch(ex, "Item_File_Replay");
                this.parsing_error = ex.Message;
                this.fileStatus = FileStatus.Error;
            }
        }
    }
}
