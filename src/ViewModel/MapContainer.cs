/*
 * View-model wrapper for one map referenced by a replay, holding its hash and an optional local
 * path. Three commands act on it: download the file by hash from the provider's map storage,
 * browse for a local copy, or show the file in Explorer. Setting path raises change notifications
 * for both path and mapInfo, so bindings refresh together. progressValue and inProgress drive the
 * download UI while a background worker fetches the file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using SyriZa.Model;
using SyriZa.Model.Helpers;
using SyriZa.Model.Views;
using SyriZa.Modules.Module_Provider.Providers;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace SyriZa.ViewModel
{
    public class MapContainer : OnPropertyChange
    {
        public MapItem map { get; set; }
        public string hash { get; set; }
        private string _path;
        public string path
        {
            get { return _path; }
            set
            {
                _path = value;
                OnPropertyChanged("path");
                OnPropertyChanged("mapInfo");
            }
        }
        public string mapInfo
        {
            // Shows the path when one is set, otherwise the first 30 characters of the hash.
            get { return !string.IsNullOrWhiteSpace(path) ? path : hash?.Substring(0, 30); }
        }

        private bool canBeBrowse = true;
        private string mapNameFromReplay;
        private string mapDirPathFromReplay;
        private bool canBeDownloaded;

        public MapContainer(MapItem map, string path, string mapNameFromReplay, bool canBeDownloaded)
        {
            // The map is copied, and its paths list is replaced with just the given path, so edits
            // here do not touch the caller's MapItem.
            this.map = map.Copy();
            this.map.paths = new List<string>() { path };
            this.path = path;
            this.canBeDownloaded = canBeDownloaded;
            if (!string.IsNullOrWhiteSpace(path))
            {
                // Browsing is allowed only for containers created without a path.
                canBeBrowse = false;
            }
            var mapPath = mapNameFromReplay.clearMapPath();
            // A rooted cleaned name is used directly; otherwise it is placed under
            // Documents\Warcraft III. Its directory becomes the default folder for the dialogs.
            // Example: a cleaned name Maps\Download\x.w3x gives Documents\Warcraft
            // III\Maps\Download.
            mapDirPathFromReplay = (mapPath.IsPathRooted() ? mapPath : Environment.GetFolderPath(Environment.SpecialFolder.Personal).PathCombine("Warcraft III", mapPath)).GetDirectoryName();
            this.mapNameFromReplay = mapNameFromReplay.parseMapPath();
            hash = map?.hash;
        }
        private int _progressValue;
        public int progressValue
        {
            get { return _progressValue; }
            set
            {
                _progressValue = value;
                OnPropertyChanged("progressValue");
            }
        }
        private bool _inProgress;
        public bool inProgress
        {
            get { return _inProgress; }
            set
            {
                _inProgress = value;
                OnPropertyChanged("inProgress");
            }
        }

        /// <summary>
        /// Each read builds a new WizardCommand, so the completion handler's CanExecute calls act
        /// on fresh instances.
        /// </summary>
        public WizardCommand IDownload
        {
            get
            {
                return new WizardCommand(() =>
                {
                    inProgress = true;
                    progressValue = 0;

                    // The replay's map folder is created so the dialog can open in it.
                    if (!mapDirPathFromReplay.DirectoryExists())
                    {
                        mapDirPathFromReplay.CreateDirectory();
                    }

                    var ofd = new CommonOpenFileDialog(Resources.SelectDnldMapDestFolder)
                    {
                        DefaultFileName = mapNameFromReplay,
                        InitialDirectory = mapDirPathFromReplay,
                    };

                    try
                    {
                        if (ofd.ShowDialog() == CommonFileDialogResult.Ok)
                        {
                            // Only an OK result with a non-blank file name starts the download;
                            // otherwise inProgress is reset below.
                            if (!string.IsNullOrWhiteSpace(ofd.FileName))
                            {
                                BackgroundWorker bw = new BackgroundWorker() { WorkerReportsProgress = true };
                                try
                                {
                                    bw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler((s, e) =>
                                    {
                                        progressValue = e.ProgressPercentage;
                                    });

                                    SyriZa.Model.Helpers.SetReportProgress bw_ReportProgress = null;
                                    var downloaded = new List<Provider.DownloadFileInfo>();
                                    bw.DoWork += new DoWorkEventHandler((ss, e) =>
                                    {
                                        try
                                        {
                                            var prov = GlobalSettings.Instance.modules.provider.map_storage;
                                            // The progress delegate is created on first use and
                                            // cached in bw_ReportProgress. It forwards to
                                            // bw.ReportProgress, which raises ProgressChanged to
                                            // update progressValue.
                                            var progress = bw_ReportProgress ?? (bw_ReportProgress = (s, ee) => { bw.ReportProgress(s, ee); });
                                            // Any exception from the provider is logged by Catch,
                                            // leaving downloaded as the initial empty list, which
                                            // the completion handler treats as failure.
                                            downloaded = prov.DownloadMap(hash, ofd.FileName, progress);
                                        }
                                        catch (Exception eee)
                                        {
                                            eee.Catch("IDownload");
                                        }
                                    });

                                    bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler((s, e) =>
                                    {
                                        // A non-empty result sets path and map.paths to the chosen
                                        // file; an empty result shows a message box instead.
                                        if (downloaded.Count > 0)
                                        {
                                            path = ofd.FileName;
                                            map.paths = new List<string>() { path };
                                        }
                                        else
                                        {
                                            System.Windows.MessageBox.Show("File was not downloaded. Contact to developer");
                                        }
                                        inProgress = false;
                                        //call update binding cmd methods
                                        IDownload?.CanExecute(null);
                                        IBrowse?.CanExecute(null);
                                        IOpenInFolder?.CanExecute(null);
                                    });

                                    // RunWorkerAsync returns immediately, and the finally block
                                    // then disposes the worker object.
                                    bw.RunWorkerAsync();
                                    return;
                                }
                                finally
                                {
                                    if (bw != null)
                                        bw.Dispose();
                                }

                            }
                            inProgress = false;
                        }
                        else
                        {
                            inProgress = false;
                        }
                    }
                    finally
                    {
                        if (ofd != null)
                            ofd.Dispose();
                    }
                }, () =>
                {
                    // Enabled only while the file is absent and downloads are allowed. FileExists
                    // also clears path when the file is gone.
                    return !FileExists(path) && canBeDownloaded;
                });
            }
        }
        public WizardCommand IBrowse
        {
            get
            {
                return new WizardCommand(() =>
                {
                    using (var ofd = new CommonOpenFileDialog(Resources.SelectDnldMapDestFolder))
                    {
                        if (mapDirPathFromReplay.DirectoryExists())
                        {
                            ofd.InitialDirectory = mapDirPathFromReplay;
                        }
                        // Only .w3x and .w3m files are offered.
                        ofd.Filters.Add(new CommonFileDialogFilter("w3x", ".w3x"));
                        ofd.Filters.Add(new CommonFileDialogFilter("w3m", ".w3m"));
                        if (ofd.ShowDialog() == CommonFileDialogResult.Ok)
                        {
                            if (!string.IsNullOrWhiteSpace(ofd.FileName))
                            {
                                // A chosen file replaces both the displayed path and the map's
                                // single path entry.
                                path = ofd.FileName;
                                map.paths = new List<string>() { path };
                            }
                        }
                    }
                }, () => { return canBeBrowse; });
            }
        }

        public WizardCommand IOpenInFolder
        {
            get
            {
                return new WizardCommand(() =>
                {
                    // Explorer opens with the file selected; the command is enabled only while the
                    // file exists.
                    Process.Start("explorer.exe", "/select, \"" + path + "\"");
                }, () => { return path.FileExists(); });
            }
        }

        private bool FileExists(string path)
        {
            // A blank path counts as missing.
            var res = (!string.IsNullOrWhiteSpace(path) && path.FileExists());
            if (!res)
            {
                //the file was reallocated or deleted
                if (canBeDownloaded)
                    this.path = string.Empty;
            }
            return res;
        }

        private void IDownload_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressValue = e.ProgressPercentage;
        }
    }
}
