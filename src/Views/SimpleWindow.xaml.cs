using SyriZa.Model.Window;
using System.Linq;
using System.Windows;

namespace SyriZa
{
    /// <summary>A window that shows one view-model alone (a replay's information, a storage row's details).</summary>
    public partial class SimpleWindow : Window
    {
        public SimpleWindow(string title, ISimpleWindow content)
        {
            InitializeComponent();
            DataContext = new SimpleWindowVM(title, content);
            Closed += (s, e) => { if (!Application.Current.Windows.OfType<Window>().Any(w => w != this)) Application.Current.Shutdown(); };
        }
    }
}
