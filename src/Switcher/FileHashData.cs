/*
 * Holds a file hash and relative path; ToString returns only the path.
 */
namespace SyriZa.Switcher
{
    public class FileHashData
    {
        public string hash { get; set; }
        public string rpath { get; set; }

        public override string ToString()
        {
            return rpath;
        }
    }
}
