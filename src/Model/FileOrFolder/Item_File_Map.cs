/*
 * Base for map files. It hashes the file with SHA-256 on first request. At construction it
 * searches the file's opening bytes for any of three signature strings. The item is flagged
 * NotMapFile when none appears, or Error with the exception message when reading throws. Filtering
 * matches on the name and the hash.
 */
using SyriZa.Model.Helpers;
using EvmeRa;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;

namespace SyriZa.Model.FileOrFolder
{
    abstract class Item_File_Map : Item_File_Local
    {
        public override string filterSource
        {
            get
            {
                // Reading hash here computes the SHA-256 if it is not cached yet, so filtering can
                // cause file reads.
                return fileName + " " + hash;
            }
        }
        [JsonIgnore]
        private string _hash;
        public override string hash
        {
            get
            {
                // A null, empty or whitespace hash counts as not computed; a value set through the
                // setter, for example from JSON, is reused.
                if (string.IsNullOrWhiteSpace(_hash))
                    _hash = FileDirectoryFunctions.Get_SHA256(filePath);
                return _hash;
            }
            set
            {
                _hash = value;
            }
        }

        [JsonConstructor]
        protected Item_File_Map() { }
        protected Item_File_Map(string path, string path_relative) : base(path, path_relative)
        {
            try
            {
                byte[] bytes;
                // Paths longer than 255 characters are read whole through the helper, while
                // shorter paths supply only their first 1024 bytes.
                if (filePath.Length > 255)
                    bytes = FileDirectoryFunctions.ReadAllBytes(filePath);
                else using (var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read, 65536))
                    {
                        bytes = new byte[1024];
                        fs.Read(bytes, 0, 1024);
                    }

                byte[] MPQ_BYTE = Encoding.UTF8.GetBytes("MPQ");
                byte[] HM3W_BYTE = Encoding.UTF8.GetBytes("HM3W");
                byte[] NGIS_BYTE = Encoding.UTF8.GetBytes("NGIS");

                int MPQ_indx = ByteFunctions.IndexOf(bytes, MPQ_BYTE, 0);
                int HM3W_indx = ByteFunctions.IndexOf(bytes, HM3W_BYTE, 0);
                int NGIS_indx = ByteFunctions.IndexOf(bytes, NGIS_BYTE, 0);

                // A signature found at any offset in those bytes counts; a file is marked
                // NotMapFile only when all three searches return -1.
                if (MPQ_indx < 0 && HM3W_indx < 0 && NGIS_indx < 0)
                {
                    this.fileStatus = FileStatus.NotMapFile;
                }
            }
            catch (Exception ex)
            {
                ExceptionFunctions.Catch(ex, "Item_File_Map");
                this.parsing_error = ex.Message;
                this.fileStatus = FileStatus.Error;
            }
        }        
    }
}
