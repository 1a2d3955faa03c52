using SyriZa.Model.Helpers;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Collections.Generic;
using System.IO;

namespace SyriZa.Model.Views.Controls {
    /// <summary>
    /// A single file picked through the dialog and opened by selecting it in Explorer.
    /// </summary>
    public class FileWatcher : WatcherBase<object> {
        List<CommonFileDialogFilter> filters;
        /// <summary>
        /// This overload never watches, because no watch mode reaches the base.
        /// </summary>
        public FileWatcher( string dialogTitle, string path_file, List<CommonFileDialogFilter> filters, SetString pathChangedEvent )
            : base( dialogTitle, path_file, pathChangedEvent, null ) {
            this.filters = filters;
        }
        public FileWatcher( string dialogTitle, string path_file, List<CommonFileDialogFilter> filters, SetString pathChangedEvent,
            WatcherMode watch_mode, SetString objectChangedEvent )
            : base( dialogTitle, path_file, pathChangedEvent, watch_mode, objectChangedEvent, null ) {
            this.filters = filters;
        }

        protected override bool ObjectExists {
            get {
                return FileDirectoryFunctions.FileExists( path );
            }
        }

        protected override void Open() {
            // "/select," opens the containing folder with the file highlighted; the quotes keep a
            // path with spaces as one argument.
            System.Diagnostics.Process.Start( "explorer.exe", "/select,\"" + path + "\"" );
        }

        protected override void PrepareCommonOpenFileDialog( CommonOpenFileDialog ofd ) {
            ofd.IsFolderPicker = false;
            if ( filters != null ) {
                foreach ( var filter in filters ) {
                    ofd.Filters.Add( filter );
                }
            }
        }

        protected override void SetWatcherFilter( FileSystemWatcher watcher ) {
            // The watcher sits on the file's folder (see WatcherBase.Watch), so filtering on the
            // file name limits events to this file.
            watcher.Filter = FileDirectoryFunctions.GetFileName( path );
        }
    }
}
