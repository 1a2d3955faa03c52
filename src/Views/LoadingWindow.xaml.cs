/*
 * A plain WPF window that only loads its markup.
 */
using System.Windows;

namespace SyriZa
{
    public partial class LoadingWindow : Window
    {
        public LoadingWindow()
        {
            InitializeComponent();
        }
    }
}
