/*
 * Attached properties that let bindings scroll a DataGrid: one brings a given item into view, and
 * the other two move the grid's scroll viewer to a vertical or horizontal offset. Each property's
 * change callback does the work, so it runs only when the bound value actually changes, and each
 * callback ignores null values and targets that are not a DataGrid. The offset callbacks reach the
 * ScrollViewer by taking the grid's first visual child as a Decorator and reading its Child, so
 * they do nothing until the template has been applied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SyriZa.Model.Helpers
{
    public static class ListBoxScrollToItem
    {
        /// <summary>
        /// Registered under the name ScrollToValue, which is what the Set and Get accessors and
        /// XAML use.
        /// </summary>
        public static readonly DependencyProperty SelectedValueProperty = DependencyProperty.RegisterAttached(
         "ScrollToValue", typeof(object), typeof(ListBoxScrollToItem), new PropertyMetadata
         {
             PropertyChangedCallback = OnScrollToValue
         });

        public static void SetScrollToValue(DependencyObject source, object value)
        {
            source.SetValue(SelectedValueProperty, value);
        }
        public static object GetScrollToValue(DependencyObject source)
        {
            return source.GetValue(SelectedValueProperty);
        }
        private static void OnScrollToValue(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var list = d as DataGrid;
            if (e.NewValue != null)
            {
                // Scrolls the row holding this item into view.
                list?.ScrollIntoView(e.NewValue);
            }
        }

        public static readonly DependencyProperty ScrollToVerticalOffsetProperty = DependencyProperty.RegisterAttached(
        "ScrollToVerticalOffset", typeof(object), typeof(ListBoxScrollToItem), new PropertyMetadata
        {
            PropertyChangedCallback = OnScrollToVerticalOffset
        });

        public static void SetScrollToVerticalOffset(DependencyObject source, object value)
        {
            source.SetValue(ScrollToVerticalOffsetProperty, value);
        }
        public static object GetScrollToVerticalOffset(DependencyObject source)
        {
            return source.GetValue(ScrollToVerticalOffsetProperty);
        }
        private static void OnScrollToVerticalOffset(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dg = d as DataGrid;
            if (dg != null && e.NewValue != null && VisualTreeHelper.GetChildrenCount(dg) > 0)
            {
                var border = VisualTreeHelper.GetChild(dg, 0) as Decorator;
                if (border != null)
                {
                    var scrollViewer = border.Child as ScrollViewer;
                    if (scrollViewer != null)
                    {
                        // The viewer is sent to the bottom first and then to the requested offset.
                        // The new value must be a boxed double, otherwise the cast throws.
                        scrollViewer.ScrollToBottom();
                        scrollViewer.ScrollToVerticalOffset((double)e.NewValue);
                    }
                }
            }
        }

        public static readonly DependencyProperty ScrollToHorizontalOffsetProperty = DependencyProperty.RegisterAttached(
        "ScrollToHorizontalOffset", typeof(object), typeof(ListBoxScrollToItem), new PropertyMetadata
        {
            PropertyChangedCallback = OnScrollToHorizontalOffset
        });

        public static void SetScrollToHorizontalOffset(DependencyObject source, object value)
        {
            source.SetValue(ScrollToHorizontalOffsetProperty, value);
        }
        public static object GetScrollToHorizontalOffset(DependencyObject source)
        {
            return source.GetValue(ScrollToHorizontalOffsetProperty);
        }
        private static void OnScrollToHorizontalOffset(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dg = d as DataGrid;
            if (dg != null && e.NewValue != null && VisualTreeHelper.GetChildrenCount(dg) > 0)
            {
                var border = VisualTreeHelper.GetChild(dg, 0) as Decorator;
                if (border != null)
                {
                    var scrollViewer = border.Child as ScrollViewer;
                    if (scrollViewer != null)
                    {
                        // Uses the same lookup as the vertical case, and also scrolls to the
                        // bottom before applying the horizontal offset.
                        scrollViewer.ScrollToBottom();
                        scrollViewer.ScrollToHorizontalOffset((double)e.NewValue);
                    }
                }
            }
        }
    }
}
