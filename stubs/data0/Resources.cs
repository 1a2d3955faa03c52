// Stand-in for data0.dll, the program's icon resource assembly (not available): every icon it is asked for,
// by name or by object code, is the same blank placeholder picture.
using System.Drawing;
using System.Globalization;

namespace data0.Properties
{
    public class Resources
    {
        class BlankResourceManager : System.Resources.ResourceManager
        {
            public override object GetObject(string name, CultureInfo culture) => new Bitmap(32, 32);
        }

        public static System.Resources.ResourceManager ResourceManager { get; } = new BlankResourceManager();

        public static Bitmap selectheroon => (Bitmap)ResourceManager.GetObject(nameof(selectheroon));
    }
}
