using SyriZa.Model.Helpers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SyriZa.View.Controls
{
    /// <summary>The two token lists of a NameConcatControlVM, joined to its drag and drop methods.</summary>
    public partial class NameConcatControl : UserControl
    {
        public NameConcatControl() { InitializeComponent(); }

        NameConcatControlVM vm => DataContext as NameConcatControlVM;

        static NameConcatControlVM.RenameItem Dragged(DragEventArgs e) => e.Data.GetData(typeof(NameConcatControlVM.RenameItem)) as NameConcatControlVM.RenameItem;

        void Token_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e) => vm?.PreviewMouseLeftButtonDown((sender as FrameworkElement)?.DataContext as NameConcatControlVM.RenameItem);

        void Token_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed) vm?.MouseMove(sender as DependencyObject);
        }

        void Name_PreviewDragEnter(object sender, DragEventArgs e)
        {
            var item = Dragged(e);
            if (item != null) vm?.ScrollViewer_PreviewDragEnter(item);
        }

        // Dropped on a token of the template: placed before or after it, by the half it was dropped on; elsewhere: placed last.
        void Name_Drop(object sender, DragEventArgs e)
        {
            var item = Dragged(e);
            var target = e.OriginalSource as FrameworkElement;
            var itemTo = target?.DataContext as NameConcatControlVM.RenameItem;
            if (item != null && item != itemTo) vm?.AddNew(item, itemTo, itemTo == null || e.GetPosition(target).X > target.ActualWidth / 2);
            e.Handled = true;
        }

        void Tags_Drop(object sender, DragEventArgs e)
        {
            var item = Dragged(e);
            if (item != null) vm?.AddBack(item);
            e.Handled = true;
        }
    }
}
