/*
 * One removable entry in a list of watched folders. Each entry gets a new guid and wraps a
 * FolderWatcher<T> in WatcherMode.All, whose path and content callbacks both just call
 * updateListFiles. The remove command hands the guid to the removeItem callback. It is enabled
 * only when the list from getExistingFolders has no case-insensitive match for the current path,
 * and the constructor disables the watcher when the starting path is already in that list.
 */
using SyriZa.Model.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Views.Controls {
    public class FolderWatcherItem : FolderWatcherItem<object> {
        public FolderWatcherItem( string dialogTitle, string folderPath,
            SetGuid removeItem, GetObject getExistingFolders, DoSmth updateListFiles ) :
            base( dialogTitle, folderPath, removeItem, getExistingFolders, updateListFiles, null ) {
        }
    }
    public class FolderWatcherItem<T> : OnPropertyChange {
        /// <summary>
        /// Identifies this entry to the removeItem callback.
        /// </summary>
        public Guid guid { get; private set; }

        GetObject getExistingFolders;
        DoSmth updateListFiles;
        SetGuid removeItem;

        public WizardCommand IRemoveFolder {
            get {
                return new WizardCommand(
                    () => {
                        removeItem?.Invoke( guid );
                    }, () => {
                        // Matching uses ToLower on both sides, so an existing "C:\Maps" matched
                        // against path "c:\maps" gives a count of 1 and disables removal; a null
                        // callback or a result that is not a List<string> gives 0 and keeps it
                        // enabled.
                        return ( ( getExistingFolders?.Invoke() as List<string> )?.Count( c => c.ToLower() == ( folderWatcher?.path?.ToLower() ) ) ?? 0 ) == 0;
                    } );
            }
        }
        public FolderWatcher<T> folderWatcher { get; private set; }
        public FolderWatcherItem( string dialogTitle,
            string folderPath, SetGuid removeItem, GetObject getExistingFolders, DoSmth updateListFiles = null, T custom = default ) {
            this.guid = Guid.NewGuid();
            this.removeItem = removeItem;
            this.getExistingFolders = getExistingFolders;
            this.updateListFiles = updateListFiles;
            // Both callbacks go to OnPathSelect, and the null filter leaves the watcher
            // unfiltered.
            this.folderWatcher = new FolderWatcher<T>( dialogTitle, folderPath, p => OnPathSelect( p ), WatcherMode.All, p => OnPathSelect( p ), custom, null );
            // A null or non-list result makes the lifted comparison false, so the watcher stays
            // enabled.
            if ( ( getExistingFolders?.Invoke() as List<string> )?.Count( c => c.ToLower() == ( folderPath?.ToLower() ) ) > 0 ) {
                folderWatcher.isEnabled = false;
            }
        }
        /// <summary>
        /// The path argument is ignored; the listener is only told to rebuild its file list.
        /// </summary>
        private void OnPathSelect( string path ) {
            updateListFiles?.Invoke();
        }
        /// <summary>
        /// Holds one bindable option, whether subfolders are included, and raises a change
        /// notification whenever it is set.
        /// </summary>
        public class FolderWatcherItem_Extention : OnPropertyChange {
            bool _IncludeSubFolders;
            public bool IncludeSubFolders { get { return _IncludeSubFolders; } set { _IncludeSubFolders = value; OnPropertyChanged( nameof( IncludeSubFolders ) ); } }
        }
    }
}
