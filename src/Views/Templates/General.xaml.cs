using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Views.Controls;
using SyriZa.Model.Views.MainTabs.TabGeneral.Search;
using System.Windows;
using System.Windows.Input;

namespace SyriZa.Views.Templates
{
    /// <summary>The events of the General views that have no command: files dropped on the search tabs, leaving a name being edited, double-clicking a folder.</summary>
    public partial class General : ResourceDictionary
    {
        private void Tabs_Drop(object sender, DragEventArgs e)
        {
            if (e.Data.GetData(DataFormats.FileDrop) is string[] files)
                ((sender as FrameworkElement)?.DataContext as SearchLocalVM)?.OpenDroppedFile(files);
        }

        private void Rename_LostFocus(object sender, RoutedEventArgs e)
        {
            ((sender as FrameworkElement)?.DataContext as Item_Base)?.ILostFocus.Execute(null);
        }

        private void Items_DoubleClick(object sender, MouseButtonEventArgs e)
        {
            var viewer = (sender as FrameworkElement)?.DataContext as FolderViewerVM;
            if (viewer != null && viewer.IOpenFolder.CanExecute(viewer.selectedItem))
                viewer.IOpenFolder.Execute(viewer.selectedItem);
        }
    }
}
