using System.Windows;
using System.Windows.Controls;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabTiming
{
    /// <summary>The Timing table's DataGrid: each generated column headed by its DataColumn caption (the player's name) and showing the TextBlock its cells hold, a moved column passed to Statistics.ReorderColumns.</summary>
    public static class TimingGrid
    {
        /// <summary>
        /// Setting Statistics on a DataGrid wires up the column handlers. On any other element the
        /// value is only stored.
        /// </summary>
        public static readonly DependencyProperty StatisticsProperty = DependencyProperty.RegisterAttached("Statistics", typeof(Statistics), typeof(TimingGrid), new PropertyMetadata(null, OnStatistics));

        public static void SetStatistics(DependencyObject d, Statistics value) => d.SetValue(StatisticsProperty, value);

        public static Statistics GetStatistics(DependencyObject d) => (Statistics)d.GetValue(StatisticsProperty);

        static void OnStatistics(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is DataGrid grid)) return;
            // Removing before adding keeps a single subscription each time the value changes
            // again.
            grid.AutoGeneratingColumn -= OnColumn;
            grid.AutoGeneratingColumn += OnColumn;
            grid.ColumnReordered -= OnReordered;
            grid.ColumnReordered += OnReordered;
        }

        static void OnColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            var cell = new FrameworkElementFactory(typeof(ContentPresenter));
            // A "(0)" path with the PropertyDescriptor as its parameter binds to that column
            // directly, so a column name containing dots or brackets is not parsed as a path.
            cell.SetBinding(ContentPresenter.ContentProperty, new System.Windows.Data.Binding() { Path = new PropertyPath("(0)", e.PropertyDescriptor) });
            e.Column = new DataGridTemplateColumn()
            {
                Header = GetStatistics((DataGrid)sender)?.data?.Columns[e.PropertyName]?.Caption ?? e.PropertyName,
                SortMemberPath = e.PropertyName,
                CellTemplate = new DataTemplate() { VisualTree = cell }
            };
        }

        /// <summary>
        /// Passes the header text, which is the caption when one was found and otherwise the
        /// property name. Nothing happens when Statistics is unset.
        /// </summary>
        static void OnReordered(object sender, DataGridColumnEventArgs e)
            => GetStatistics((DataGrid)sender)?.ReorderColumns(e.Column.Header?.ToString(), e.Column.DisplayIndex);
    }
}
