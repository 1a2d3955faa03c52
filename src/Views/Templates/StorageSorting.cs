/*
 * An attached property that, once set on a DataGrid, takes over its header-click sorting and asks
 * the grid's StorageContentVM to sort instead.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace SyriZa.Model.Views.MainTabs.TabStorage
{
    /// <summary>Hands a click on a storage grid's column header to StorageContentVM.SortingEvent: the rows come ordered from the database.</summary>
    public static class StorageSorting
    {
        public static readonly DependencyProperty EnabledProperty = DependencyProperty.RegisterAttached("Enabled", typeof(bool), typeof(StorageSorting),
            new PropertyMetadata(false, (d, e) => ((DataGrid)d).Sorting += OnSorting));

        public static bool GetEnabled(DependencyObject d) => (bool)d.GetValue(EnabledProperty);
        public static void SetEnabled(DependencyObject d, bool value) => d.SetValue(EnabledProperty, value);

        static void OnSorting(object sender, DataGridSortingEventArgs e)
        {
            // Marking the event handled stops the grid's own sort of the rows it has already
            // loaded.
            e.Handled = true;
            // A click on the column already sorted ascending gives descending, and any other click
            // gives ascending. So a new column X starts ascending, and a second click on X turns
            // it descending.
            if ((sender as DataGrid)?.DataContext is StorageContentVM vm)
                vm.SortingEvent(vm.dg_colName == e.Column.SortMemberPath && vm.dg_sortdirection == ListSortDirection.Ascending
                    ? ListSortDirection.Descending : ListSortDirection.Ascending, e.Column.SortMemberPath);
        }
    }
}
