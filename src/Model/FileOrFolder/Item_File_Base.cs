/*
 * Base for file items, local or remote, that adds a file-type value and the dotted extension
 * derived from it; each subclass supplies the type and its own filter text.
 */
using SyriZa.Model.Helpers;
using Newtonsoft.Json;

namespace SyriZa.Model.FileOrFolder
{
    public abstract class Item_File_Base : Item_Base
    {
        public enum FileExt
        {
            none, w3g, nwg, w3m, w3x
        }

        [JsonIgnore]
        public string fileExtStr
        {
            get
            {
                // none gives an empty string, and any other value gets a leading dot: w3g gives
                // ".w3g".
                return this.fileExt == FileExt.none ? string.Empty : "." + this.fileExt.ToString();
            }
        }

        public abstract string filterSource { get; }

        [JsonIgnore]
        public abstract FileExt fileExt { get; }

        [JsonConstructor]
        protected Item_File_Base() { }
        protected Item_File_Base(string fileName, string filePath, string path_relative) : base(fileName, filePath, path_relative, false)
        {

        }
    }
}
