/*
 * Holds server-side totals for maps and replays and refreshes them on a BackgroundWorker, once at
 * construction and again whenever the IUpdate command runs. The command and the worker share a
 * single InUpdateProcess flag. It is set inside DoWork and cleared in RunWorkerCompleted, and
 * while it is set, CanExecute returns false. The maps and replays setters raise change
 * notifications so that bound views pick up the new figures.
 */
using SyriZa.Modules.Module_Provider.Providers;
using SyriZa.Settings.Global;
using Newtonsoft.Json;
using System;

namespace SyriZa.Model.Views.MainTabs.TabStorage
{
    public class StorageMainVM : OnPropertyChange, IMainTabContent
    {
        #region Properties
        private StorageItemData _maps;
        public StorageItemData maps
        {
            get { return _maps; }
            set { _maps = value; OnPropertyChanged("maps"); }
        }
        private StorageItemData _replays;
        public StorageItemData replays
        {
            get { return _replays; }
            set { _replays = value; OnPropertyChanged("replays"); }
        }
        #endregion
        /// <summary>
        /// Shape of one statistics block as read from JSON; last_update is filled from the last_dt
        /// key.
        /// </summary>
        public class StorageItemData
        {
            public int total { get; set; }
            public int in_proc { get; set; }
            [JsonProperty("last_dt")]
            public DateTime last_update { get; set; }
        }
        #region Fields
        bool InUpdateProcess = false;
        #endregion

        #region Commands
        /// <summary>
        /// Each read returns a new WizardCommand whose execute calls Update and whose can-execute
        /// reflects the flag.
        /// </summary>
        public WizardCommand IUpdate
        {
            get
            {
                return new WizardCommand(
                    delegate
                    {
                        Update();
                    },
                    delegate
                    {
                        return !InUpdateProcess;
                    }
                );
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Does nothing while a refresh is already flagged as running.
        /// </summary>
        private void Update()
        {
            if (!InUpdateProcess)
            {
                using (var wc = new System.ComponentModel.BackgroundWorker())
                {
                    wc.WorkerReportsProgress = true;
                    wc.DoWork += delegate (object ss, System.ComponentModel.DoWorkEventArgs e)
                    {
                        InUpdateProcess = true;

                        try
                        {
                            // A null result leaves both blocks null through the null-conditional
                            // reads. Any exception is passed to ExceptionFunctions.Catch, and the
                            // previous values stay in place.
                            var c = GlobalSettings.Instance.modules.provider.version.Storage_GetStatistic();

                            maps = c?.map;
                            replays = c?.replay;

                        }
                        catch (Exception ex)
                        {
                            Model.Helpers.ExceptionFunctions.Catch(ex, "Server Stat Update");
                        }
                        return;
                    };
                    wc.ProgressChanged += delegate (object s, System.ComponentModel.ProgressChangedEventArgs e)
                    {
                        return;
                    };
                    wc.RunWorkerCompleted += delegate (object s, System.ComponentModel.RunWorkerCompletedEventArgs e)
                    {
                        InUpdateProcess = false;
                        return;
                    };
                    wc.RunWorkerAsync();
                }
            }
        }
        #endregion
        public StorageMainVM()
        {
            Update();
        }
    }
}
