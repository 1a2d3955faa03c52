/*
 * Folder version of WatcherBase. It tests that the watched path exists as a directory, opens it
 * through the shell, makes the dialog a folder picker, and can narrow the file system watcher with
 * a name filter. The non-generic class fixes the custom content type to object and passes null for
 * it. Only the longer constructors start watching; the short one just passes its settings to the
 * base.
 */
using SyriZa.Model.Helpers;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.IO;
using System.Security.Permissions;

namespace SyriZa.Model.Views.Controls {
    public class FolderWatcher : FolderWatcher<object> {
        public FolderWatcher( string dialogTitle, string path_folder, SetString pathChangedEvent ) :
            base( dialogTitle, path_folder, pathChangedEvent, null ) {

        }
        public FolderWatcher( string dialogTitle, string path_folder, SetString pathChangedEvent,
            WatcherMode watch_mode, SetString objectChangedEvent,
            string file_filter = null ) :
            base( dialogTitle, path_folder, pathChangedEvent, watch_mode, objectChangedEvent, null, file_filter ) {
        }
    }
    public class FolderWatcher<T> : WatcherBase<T> {
        string file_filter;
        /// <summary>
        /// This constructor does not call Watch() and leaves file_filter null.
        /// </summary>
        public FolderWatcher(string dialogTitle, string path_folder, SetString pathChangedEvent, T customContentVM)
            : base(dialogTitle, path_folder, pathChangedEvent, customContentVM) {
        }
        public FolderWatcher(string dialogTitle, string path_folder, SetString pathChangedEvent,
            WatcherMode watch_mode, SetString objectChangedEvent, T customContentVM,
            string file_filter = null )
            : base( dialogTitle, path_folder, pathChangedEvent, watch_mode, objectChangedEvent, customContentVM ) {
            // file_filter is stored before Watch() so that it is already set when watching starts.
            this.file_filter = file_filter;
            Watch();
        }

        protected override bool ObjectExists {
            get {
                return FileDirectoryFunctions.DirectoryExists( path );
            }
        }


        protected override void Open() {
            // Process.Start on a folder path opens it with the shell's default handler.
            System.Diagnostics.Process.Start(path);
        }


        protected override void PrepareCommonOpenFileDialog( CommonOpenFileDialog ofd ) {
            ofd.IsFolderPicker = true;
        }
        /// <summary>
        /// A null or blank filter leaves the watcher's own Filter as it is; otherwise the filter
        /// passes through GetFileName first.
        /// </summary>
        protected override void SetWatcherFilter( FileSystemWatcher watcher ) {
            if ( !string.IsNullOrWhiteSpace( file_filter ) ) {
                watcher.Filter = FileDirectoryFunctions.GetFileName( file_filter );
            }
        }
    }
}
