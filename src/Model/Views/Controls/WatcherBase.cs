using SyriZa.Model.Helpers;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.IO;
using System.Windows;

namespace SyriZa.Model.Views.Controls {
    /// <summary>
    /// Only one mode exists; passing any mode turns watching on.
    /// </summary>
    public enum WatcherMode { All }

    /// <summary>A path chosen through a dialog, opened on request and, with a watch mode, watched for changes.</summary>
    public abstract class WatcherBase<T> : OnPropertyChange, IDisposable {
        private readonly string dialogTitle;
        private readonly SetString pathChangedEvent;
        private readonly SetString objectChangedEvent;
        /// <summary>
        /// Null means the path is never watched; only the second constructor sets it.
        /// </summary>
        private readonly WatcherMode? watchMode;
        private FileSystemWatcher watcher;
        private bool includeSubfolders;

        public T customContentVM { get; private set; }

        private string _path;
        public string path {
            get { return _path; }
            set {
                _path = value;
                OnPropertyChanged( "path" );
                // The watcher is moved to the new path before pathChangedEvent runs.
                Watch();
                pathChangedEvent?.Invoke( value );
            }
        }

        private bool _isEnabled = true;
        public bool isEnabled {
            get { return _isEnabled; }
            set { _isEnabled = value; OnPropertyChanged( "isEnabled" ); }
        }

        public WizardCommand ISelect => new WizardCommand( () => {
            using ( var ofd = new CommonOpenFileDialog( dialogTitle ) ) {
                if ( ObjectExists ) {
                    // A folder path opens the dialog inside itself; a file path opens it in the
                    // file's parent folder.
                    ofd.InitialDirectory = FileDirectoryFunctions.DirectoryExists( path ) ? path : FileDirectoryFunctions.GetDirectoryName( path );
                }
                PrepareCommonOpenFileDialog( ofd );
                // Cancelling leaves path unchanged.
                if ( ofd.ShowDialog() == CommonFileDialogResult.Ok ) {
                    path = ofd.FileName;
                }
            }
        }, () => isEnabled );

        public WizardCommand IOpen => new WizardCommand( () => Open(), () => ObjectExists );

        protected WatcherBase( string dialogTitle, string path, SetString pathChangedEvent, T customContentVM ) {
            this.dialogTitle = dialogTitle;
            this.pathChangedEvent = pathChangedEvent;
            this.customContentVM = customContentVM;
            // The field is set directly so construction neither watches nor raises
            // pathChangedEvent.
            _path = path;
        }

        protected WatcherBase( string dialogTitle, string path, SetString pathChangedEvent,
            WatcherMode watchMode, SetString objectChangedEvent, T customContentVM )
            : this( dialogTitle, path, pathChangedEvent, customContentVM ) {
            this.watchMode = watchMode;
            this.objectChangedEvent = objectChangedEvent;
            // This runs inside the base constructor, before a derived class's own fields are
            // assigned, so a derived SetWatcherFilter sees them unset.
            Watch();
        }

        protected abstract bool ObjectExists { get; }
        protected abstract void Open();
        protected abstract void PrepareCommonOpenFileDialog( CommonOpenFileDialog ofd );
        protected abstract void SetWatcherFilter( FileSystemWatcher watcher );

        public void UpdateSubfolders( bool includeSubfolders ) {
            // Stored so a watcher rebuilt by Watch keeps the setting.
            this.includeSubfolders = includeSubfolders;
            if ( watcher != null ) {
                watcher.IncludeSubdirectories = includeSubfolders;
            }
        }

        protected void Watch() {
            // The old watcher is always dropped first. A missing path or no watch mode leaves
            // none.
            watcher?.Dispose();
            watcher = null;
            if ( watchMode == null || !ObjectExists ) {
                return;
            }
            string folder = FileDirectoryFunctions.DirectoryExists( path ) ? path : FileDirectoryFunctions.GetDirectoryName( path );
            watcher = new FileSystemWatcher( folder ) { IncludeSubdirectories = includeSubfolders };
            SetWatcherFilter( watcher );
            // Watcher events arrive on pool threads and are posted to the UI dispatcher. They
            // report the watched path, not the changed entry's name. With no application nothing
            // is raised.
            FileSystemEventHandler changed = ( s, e ) => Application.Current?.Dispatcher.BeginInvoke( new Action( () => objectChangedEvent?.Invoke( path ) ) );
            watcher.Created += changed;
            watcher.Changed += changed;
            watcher.Deleted += changed;
            // Renamed has its own handler type, so it is wrapped.
            watcher.Renamed += ( s, e ) => changed( s, e );
            // Enabled last, after all handlers are attached.
            watcher.EnableRaisingEvents = true;
        }

        public void Dispose() {
            watcher?.Dispose();
            watcher = null;
        }
    }
}
