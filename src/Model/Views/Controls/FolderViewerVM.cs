using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace SyriZa.Model.Views.Controls {
    /// <summary>The list of folders and files (local or found) beside the replay information: choosing a file shows it, opening a folder browses it.</summary>
    public class FolderViewerVM : OnPropertyChange {
        public enum Mode { View, Search, History }
        public enum Type { None, Local, Remote, History }

        private readonly DisplayReplayData displayReplayData;
        private readonly SetString searchPathChanged;
        private string scrollTo;

        private Mode _mode;
        /// <summary>
        /// Set only through SetItems, together with type and items.
        /// </summary>
        public Mode mode { get { return _mode; } private set { _mode = value; OnPropertyChanged( "mode" ); } }
        private Type _type;
        public Type type { get { return _type; } private set { _type = value; OnPropertyChanged( "type" ); } }

        private ObservableCollection<Item_Base> _items;
        public ObservableCollection<Item_Base> items {
            get { return _items; }
            // isLoading is derived from items, so it is raised here too.
            private set { _items = value; OnPropertyChanged( "items" ); OnPropertyChanged( "isLoading" ); }
        }
        /// <summary>
        /// A null list means the items are still being gathered; the constructor starts with an
        /// empty list, so a new view is not loading.
        /// </summary>
        public bool isLoading => items == null;

        private Item_Base _selectedItem;
        public Item_Base selectedItem {
            get { return _selectedItem; }
            set {
                _selectedItem = value;
                OnPropertyChanged( "selectedItem" );
                RefreshSelectedReplayData();
            }
        }

        /// <summary>
        /// Opening a folder only reports its path; the owner is expected to load it through
        /// SetItems.
        /// </summary>
        public WizardCommand<Item_Base> IOpenFolder => new WizardCommand<Item_Base>( item => searchPathChanged?.Invoke( item.filePath ), item => item is Item_Folder );
        public WizardCommand<Item_Base> IRename => new WizardCommand<Item_Base>( item => item.IsEditMode = true, item => item != null && mode == Mode.View );

        public FolderViewerVM( DisplayReplayData displayReplayData, SetString searchPathChanged ) {
            this.displayReplayData = displayReplayData;
            this.searchPathChanged = searchPathChanged;
            items = new ObservableCollection<Item_Base>();
        }

        public void SetItems( Mode mode, Type type, List<Item_Base> items ) {
            Action set = () => {
                this.mode = mode;
                this.type = type;
                // Passing null items marks the view as loading; a given list is copied into a new
                // collection.
                this.items = items == null ? null : new ObservableCollection<Item_Base>( items );
                // A path requested before its item was listed is selected once a non-null list
                // arrives.
                if ( scrollTo != null && items != null ) {
                    ScrollToReplay( scrollTo );
                }
            };
            var dispatcher = Application.Current?.Dispatcher;
            // With no WPF application there is no dispatcher and the update runs inline. Otherwise
            // it is marshalled to the UI thread because the collection is bound there.
            if ( dispatcher == null || dispatcher.CheckAccess() ) set();
            else dispatcher.Invoke( set );
        }

        public void ScrollToReplay( string filePath ) {
            // Paths are matched ignoring case.
            var item = items?.FirstOrDefault( f => string.Equals( f.filePath, filePath, StringComparison.OrdinalIgnoreCase ) );
            // The path is kept only while no item matches it; a match clears the pending request.
            scrollTo = item == null ? filePath : null;
            if ( item != null ) {
                selectedItem = item;
            }
        }

        public void RefreshSelectedReplayData() {
            // Folders are opened rather than displayed, so selecting one shows no replay data.
            if ( selectedItem != null && !( selectedItem is Item_Folder ) ) {
                displayReplayData?.Invoke( selectedItem );
            }
        }
    }
}
