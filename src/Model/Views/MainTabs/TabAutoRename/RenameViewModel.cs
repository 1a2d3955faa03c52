/*
 * Renames replay files from a user-built template and can also turn them back into date-based
 * names. Two NameConcatControlVM instances hold the templates: the file-name template's Player tag
 * formats each player with the player template, and each tag's getter reads a parsed EvmeRa
 * Replay. Rename is where a template name is computed; the batch rename, the per-item rename, the
 * preview text and the LastReplay copy all call it, while RenameBackAll and IRenameBackItem build
 * "Replay_" plus GetDatePart instead. Batch work runs on BackgroundWorker threads that share one
 * CancellationTokenSource field and the InProcess/InRevert flags, and template, separator and
 * folder choices are written straight into GlobalSettings.
 */
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.Controls;
using SyriZa.Modules.Module_Notification;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using EvmeRa.Data.Model;
using EvmeRa.Model.Data;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Media;

namespace SyriZa.Model.Views.MainTabs.TabAutoRename
{
    /// <summary>
    /// Change notification comes from OnPropertyChange; setters that call OnPropertyChanged keep
    /// bindings current, while teamSeparator and enemySeparator only refresh the preview.
    /// </summary>
    public class RenameViewModel : OnPropertyChange, IMainTabContent
    {
        #region Fields

        /// <summary>
        /// SHA-256 of the LastReplay content handled most recently; automatic calls skip a file
        /// whose hash matches, so unchanged content is not copied again.
        /// </summary>
        private string lastReplaySha;

        private int _selectedTabIndex;

        private string _textResult;

        private bool _isInclSubFolders;

        private bool _isIndeterminate;

        private bool _InProcess;

        private bool _InRevert;

        private string _progressText;

        private bool _isEnabled = true;

        private System.Collections.ObjectModel.ObservableCollection<ListItemViewRename> _files;

        /// <summary>
        /// Shared by RenameAll and RenameBackAll; each new run disposes the previous source and
        /// installs its own, and the completion handlers compare against this field to tell whether
        /// they still own the busy flag.
        /// </summary>
        private System.Threading.CancellationTokenSource cancel;

        /// <summary>
        /// Re-entrance guard for CreateNameExample: true while the constructor fills the templates
        /// and while a preview worker runs, and calls arriving meanwhile return without touching
        /// the preview.
        /// </summary>
        private bool Example_InProcess;

        /// <summary>
        /// Matches a trailing "#" plus digits, so replacing it with an empty string turns
        /// "Name#1234" into "Name"; used by the Player_Name_NoSharp tag.
        /// </summary>
        private readonly System.Text.RegularExpressions.Regex rname = new System.Text.RegularExpressions.Regex("#\\d+$");

        /// <summary>
        /// Group 1 is the text between a leading parenthesised number and a three-character
        /// extension, so "(2)Arena.w3x" yields "Arena"; map names of any other shape are kept whole
        /// by the Map tag.
        /// </summary>
        private readonly System.Text.RegularExpressions.Regex rMap = new System.Text.RegularExpressions.Regex("^\\(\\d+\\)(.*)\\..{3}$");

        /// <summary>
        /// Captures a stamp laid out as four digits, underscore, two, underscore, two, underscore,
        /// four: the same layout GetDatePart writes with "yyyy_MM_dd_HHmm", which lets names built
        /// earlier be read back.
        /// </summary>
        private readonly System.Text.RegularExpressions.Regex rDate = new System.Text.RegularExpressions.Regex("(\\d{4}_\\d{2}_\\d{2}_\\d{4})");

        #endregion Fields

        #region Properties

        /// <summary>
        /// Folder holding LastReplay.w3g; its path is the source for RenameLastReplay and also the
        /// target unless NewFolderForSaveRenamedLastReplay has a path.
        /// </summary>
        public SyriZa.Model.Views.Controls.FolderWatcher LastReplayFolderWatcher { get; set; }

        /// <summary>
        /// Optional target folder for the renamed LastReplay copy; when its path is blank the copy
        /// goes next to the source file.
        /// </summary>
        public SyriZa.Model.Views.Controls.FolderWatcher NewFolderForSaveRenamedLastReplay { get; set; }

        /// <summary>
        /// Reads and writes GlobalSettings directly, so the switch persists with the settings
        /// rather than in this object.
        /// </summary>
        public bool IsAutoRenameLastReplay
        {
            get
            {
                return SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.lastReplay_autoRename;
            }

            set
            {
                SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.lastReplay_autoRename = value;
                OnPropertyChanged(nameof(this.IsAutoRenameLastReplay));
            }
        }

        /// <summary>
        /// A new command is built on each get. Passing manually = true bypasses both the
        /// auto-rename switch and the hash check, so a copy is written even for content that was
        /// already handled.
        /// </summary>
        public WizardCommand IRenameLastReplay
        {
            get
            {
                return new WizardCommand(() => this.RenameLastReplay(this.LastReplayFolderWatcher.path, true));
            }
        }

        /// <summary>
        /// Copies LastReplay.w3g under a template name instead of moving it, leaving the original
        /// in place. The bytes are read once, hashed, skipped when unchanged (automatic mode only),
        /// named from the bytes already in memory and written to the target folder, followed by a
        /// notification. Any exception is caught and logged, so a failing file does not escape into
        /// the watcher callback.
        /// </summary>
        private void RenameLastReplay(string folder, bool manually = false)
        {
            // Both operands are plain bools, so | gives the same result as ||; the body runs when
            // auto-rename is on or the call is manual.
            if ((this.IsAutoRenameLastReplay) | manually)
            {
                try
                {
                    string filePath = SyriZa.Model.Helpers.FileDirectoryFunctions.PathCombine(folder, new[] { "LastReplay.w3g" });

                    if (SyriZa.Model.Helpers.FileDirectoryFunctions.FileExists(filePath))
                    {
                        byte[] fileByte = SyriZa.Model.Helpers.FileDirectoryFunctions.ReadAllBytes(filePath);
                        string fileSHA = SyriZa.Model.Helpers.FileDirectoryFunctions.Get_SHA256(fileByte);

                        if ((this.lastReplaySha != fileSHA) | manually)
                        {
                            // The hash is stored before naming and writing, so if either throws,
                            // later automatic calls still treat this content as handled; only a
                            // manual call tries it again.
                            this.lastReplaySha = fileSHA;

                            string folderToSave = folder;

                            if (!string.IsNullOrWhiteSpace(this.NewFolderForSaveRenamedLastReplay?.path))
                            {
                                folderToSave = this.NewFolderForSaveRenamedLastReplay.path;
                            }

                            // The name is generated for a path inside the target folder, so
                            // GenerateFileName works against that folder rather than the source;
                            // passing fileByte lets Rename parse the replay from memory without
                            // reopening the file.
                            string newName = this.Rename(SyriZa.Model.Helpers.FileDirectoryFunctions.PathCombine(folderToSave, new[] { SyriZa.Model.Helpers.FileDirectoryFunctions.GetFileName(filePath) }), null, fileByte);
                            SyriZa.Model.Helpers.FileDirectoryFunctions.WriteAllBytes(SyriZa.Model.Helpers.FileDirectoryFunctions.PathCombine(folderToSave, new[] { newName }), fileByte);

                            SyriZa.Settings.Global.GlobalSettings.Instance.modules.notification.Notify(new SyriZa.Modules.Module_Notification.NotificationItem(SyriZa.Modules.Module_Notification.NotificationItem.NotificationType.info, string.Format(SyriZa.Properties.Resources.LastReplayWasRenamed, newName), SyriZa.Modules.Module_Notification.NotificationItem.DisplayMode.both));
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    ExceptionFunctions.Catch(ex, "RenameViewModel.RenameLastReplay");
                }
            }
        }

        #endregion Properties

        public int selectedTabIndex
        {
            get
            {
                return this._selectedTabIndex;
            }

            set
            {
                this._selectedTabIndex = value;
                OnPropertyChanged(nameof(this.selectedTabIndex));
            }
        }

        /// <summary>
        /// Template for the whole file name; Rename concatenates the text of its new_name items in
        /// order.
        /// </summary>
        public SyriZa.Model.Helpers.NameConcatControlVM fileNameRule { get; set; }

        /// <summary>
        /// Template applied to each player inside the Player tag of fileNameRule; its change
        /// callback refreshes the preview and saves the selection.
        /// </summary>
        public SyriZa.Model.Helpers.NameConcatControlVM playerRule { get; set; }

        /// <summary>
        /// Upper bound on players taken from each team by the Player tag through Take: with 3 and a
        /// team of 4 eligible players the first 3 in list order are used; 0 or less leaves every
        /// team's part empty. Setting it redraws the preview.
        /// </summary>
        public int playerCount
        {
            get
            {
                return SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.maxPlayersCount;
            }
            set
            {
                SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.maxPlayersCount = value;
                OnPropertyChanged(nameof(this.playerCount));
                this.CreateNameExample(this.fileWatcher?.path);
            }
        }

        /// <summary>
        /// Joins players of one team in the Player tag; setting it redraws the preview but raises
        /// no change notification.
        /// </summary>
        public string teamSeparator
        {
            get
            {
                return SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.allySeparator;
            }
            set
            {
                SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.allySeparator = value;
                this.CreateNameExample(this.fileWatcher?.path);
            }
        }

        /// <summary>
        /// Joins the team parts in the Player tag: team parts "A&amp;B" and "C" with " vs " give
        /// "A&amp;B vs C".
        /// </summary>
        public string enemySeparator
        {
            get
            {
                return SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.enemySeparator;
            }
            set
            {
                SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.enemySeparator = value;
                this.CreateNameExample(this.fileWatcher?.path);
            }
        }

        /// <summary>
        /// Linked inversely to isIndeterminate: disabling the view switches the progress bar to
        /// indeterminate, enabling switches it off.
        /// </summary>
        public bool isEnabled
        {
            get
            {
                return this._isEnabled;
            }

            set
            {
                this._isEnabled = value;
                OnPropertyChanged(nameof(this.isEnabled));
                this.isIndeterminate = !this._isEnabled;
            }
        }

        public string textResult
        {
            get
            {
                return this._textResult;
            }

            set
            {
                this._textResult = value;
                OnPropertyChanged(nameof(this.textResult));
            }
        }

        /// <summary>
        /// Replay used only for the preview; its selection callback feeds CreateNameExample with
        /// the chosen path.
        /// </summary>
        public SyriZa.Model.Views.Controls.FileWatcher fileWatcher { get; set; }

        /// <summary>
        /// The value is also pushed to folderWatcher; GetFilesFromFolder and both batches read this
        /// flag when they list replays.
        /// </summary>
        public bool isInclSubFolders
        {
            get
            {
                return this._isInclSubFolders;
            }

            set
            {
                this._isInclSubFolders = value;
                OnPropertyChanged(nameof(this.isInclSubFolders));
                this.folderWatcher?.UpdateSubfolders(this._isInclSubFolders);
            }
        }

        public SyriZa.Model.Views.Controls.FolderWatcher folderWatcher { get; set; }

        public bool isIndeterminate
        {
            get
            {
                return this._isIndeterminate;
            }

            set
            {
                this._isIndeterminate = value;
                OnPropertyChanged(nameof(this.isIndeterminate));
            }
        }

        /// <summary>
        /// True while RenameAll runs; it disables the view and, through CanExecute, blocks
        /// IRenameBack and the per-item commands.
        /// </summary>
        public bool InProcess
        {
            get
            {
                return this._InProcess;
            }
            set
            {
                this._InProcess = value;
                OnPropertyChanged(nameof(this.InProcess));
                this.isEnabled = !this._InProcess;
            }
        }

        /// <summary>
        /// Counterpart of InProcess for RenameBackAll; it blocks IRename and the per-item commands.
        /// </summary>
        public bool InRevert
        {
            get
            {
                return this._InRevert;
            }
            set
            {
                this._InRevert = value;
                OnPropertyChanged(nameof(this.InRevert));
                this.isEnabled = !this._InRevert;
            }
        }

        public string progressText
        {
            get
            {
                return this._progressText;
            }

            set
            {
                this._progressText = value;
                OnPropertyChanged(nameof(this.progressText));
            }
        }

        public System.Collections.ObjectModel.ObservableCollection<ListItemViewRename> files
        {
            get
            {
                return this._files;
            }

            set
            {
                this._files = value;
                OnPropertyChanged(nameof(this.files));
            }
        }

        /// <summary>
        /// The same command starts and stops a batch, because RenameAll cancels when InProcess is
        /// already true. CanExecute needs a chosen folder and no running revert.
        /// </summary>
        public WizardCommand IRename
        {
            get
            {
                return new WizardCommand(
                    this.RenameAll,
                    () =>
                    {
                        return !string.IsNullOrWhiteSpace(this.folderWatcher?.path)
                            && !this.InRevert;
                    });
            }
        }

        /// <summary>
        /// Mirrors IRename for the revert batch and is disabled while a rename batch runs.
        /// </summary>
        public WizardCommand IRenameBack
        {
            get
            {
                return new WizardCommand(
                    this.RenameBackAll,
                    () =>
                    {
                        return !string.IsNullOrWhiteSpace(this.folderWatcher?.path)
                            && !this.InProcess;
                    });
            }
        }

        /// <summary>
        /// Renames one listed file in place. item.path is the file's current location, which is the
        /// new path after an earlier rename, so a second click renames from where the file now is.
        /// Errors go into item.exception and the log; the files notification is raised either way
        /// so the list redraws.
        /// </summary>
        public WizardCommand<ListItemViewRename> IRenameItem
        {
            get
            {
                return new WizardCommand<ListItemViewRename>(
                    (ListItemViewRename item) =>
                    {
                        try
                        {
                            if (item != null)
                            {
                                item.exception = string.Empty;

                                string curFile_filePath = item.path;

                                // new_name is set before the move, and the move target is built
                                // from that same value.
                                item.new_name = this.Rename(curFile_filePath, null, null);
                                Helpers.FolderFileFunctions.MoveFile(
                                    curFile_filePath,
                                    SyriZa.Model.Helpers.FileDirectoryFunctions.PathCombine(SyriZa.Model.Helpers.FileDirectoryFunctions.GetDirectoryName(curFile_filePath),
                                                                                                         new[] { item.new_name }));
                            }
                        }
                        catch (System.Exception ex)
                        {
                            if (item != null)
                            {
                                item.exception = ex.Message;
                            }

                            ExceptionFunctions.Catch(ex, "RenameViewModel.IRenameItem");
                        }

                        this.OnPropertyChanged(nameof(this.files));
                    },
                    (path) =>
                    {
                        return !this.InProcess
                            && !this.InRevert;
                    });
            }
        }

        /// <summary>
        /// Reverts one file to "Replay_" plus its date part plus the original extension; unlike
        /// RenameBackAll it does not pass the name through GenerateFileName.
        /// </summary>
        public WizardCommand<ListItemViewRename> IRenameBackItem
        {
            get
            {
                return new WizardCommand<ListItemViewRename>(
                    (ListItemViewRename item) =>
                    {
                        try
                        {
                            if (item != null)
                            {
                                item.exception = string.Empty;

                                string curFile_filePath = item.path;

                                // A name that already carries a stamp in the yyyy_MM_dd_HHmm
                                // layout keeps that stamp; otherwise GetDatePart falls back to
                                // file times or the current time.
                                item.new_name = "Replay_" + this.GetDatePart(curFile_filePath) + SyriZa.Model.Helpers.FileDirectoryFunctions.GetExtension(curFile_filePath);
                                Helpers.FolderFileFunctions.MoveFile(
                                    curFile_filePath,
                                    SyriZa.Model.Helpers.FileDirectoryFunctions.PathCombine(SyriZa.Model.Helpers.FileDirectoryFunctions.GetDirectoryName(curFile_filePath),
                                                                                                         new[] { item.new_name }));
                            }
                        }
                        catch (System.Exception ex)
                        {
                            if (item != null)
                            {
                                item.exception = ex.Message;
                            }

                            ExceptionFunctions.Catch(ex, "RenameViewModel.IRenameBackItem");
                        }

                        this.OnPropertyChanged(nameof(this.files));
                    },
                    (path) =>
                    {
                        return !this.InProcess
                            && !this.InRevert;
                    });
            }
        }

        /// <summary>
        /// Opens Windows Explorer with the file selected; quoting the path keeps a path with spaces
        /// as one argument to /select.
        /// </summary>
        public WizardCommand<ListItemViewRename> IOpenInFolder
        {
            get
            {
                return new WizardCommand<ListItemViewRename>(
                    (ListItemViewRename item) =>
                    {
                        try
                        {
                            if (item != null)
                            {
                                System.Diagnostics.Process.Start("explorer.exe", "/select, \"" + item.path + "\"");
                            }
                        }
                        catch (System.Exception ex)
                        {
                            if (item != null)
                            {
                                item.exception = ex.Message;
                            }

                            ExceptionFunctions.Catch(ex, "RenameViewModel.IOpenInFolder");
                        }

                        this.OnPropertyChanged(nameof(this.files));
                    },
                    (path) =>
                    {
                        return !this.InProcess
                            && !this.InRevert;
                    });
            }
        }

        /// <summary>
        /// Rebuilds the list from folderWatcher's folder with the current isInclSubFolders value;
        /// runs at start-up and whenever the chosen folder changes.
        /// </summary>
        private void GetFilesFromFolder()
        {
            this.files = new System.Collections.ObjectModel.ObservableCollection<ListItemViewRename>(
                                Helpers.FolderFileFunctions.GetReplaysFromFolder(this.folderWatcher?.path, this.isInclSubFolders)?.Select(s => new ListItemViewRename(s.filePath)));
        }

        /// <summary>
        /// Builds the watchers from saved settings, then both templates, and turns previews on
        /// last. The watchers come first because the template callbacks read fileWatcher?.path.
        /// </summary>
        public RenameViewModel()
        {
            this.Example_InProcess = true; // the templates are filled token by token below: the example is made once, when they are whole
            this.fileWatcher = new SyriZa.Model.Views.Controls.FileWatcher(
                                    SyriZa.Properties.Resources.SelectReplay, SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.examplePath,
                                    new System.Collections.Generic.List<Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter>()
                                    {
                                        new Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter("w3g",".w3g"),
                                        new Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter("nwg",".nwg")
                                    },
                                    (path) =>
                                    {
                                        this.CreateNameExample(path);
                                    });

            // Picking a folder saves it to the settings and reloads the list.
            this.folderWatcher = new SyriZa.Model.Views.Controls.FolderWatcher(
                                 SyriZa.Properties.Resources.SelectReplaysFolder, SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.folderPath,
                                 (p) =>
                                 {
                                     SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.folderPath = p;
                                     this.GetFilesFromFolder();
                                 });

            // The second callback receives a folder and runs RenameLastReplay in automatic mode,
            // where the auto-rename switch and the hash check decide whether a copy is written.
            this.LastReplayFolderWatcher = new SyriZa.Model.Views.Controls.FolderWatcher(
                                 SyriZa.Properties.Resources.SelectLastReplayFolder, SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.folderPath_lastReplay,
                                 (p) =>
                                 {
                                     SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.folderPath_lastReplay = p;
                                 },
                                 SyriZa.Model.Views.Controls.WatcherMode.All,
                                 (p) =>
                                 {
                                     this.RenameLastReplay(p, false);
                                 },
                                 "LastReplay.w3g");

            this.NewFolderForSaveRenamedLastReplay = new SyriZa.Model.Views.Controls.FolderWatcher(
                                 SyriZa.Properties.Resources.SelectLastReplayNewFolder, SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.folderPath_lastReplay_new,
                                 (p) =>
                                 {
                                     SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.folderPath_lastReplay_new = p;
                                 });

            // Fills the list from the saved folder before any user action.
            this.GetFilesFromFolder();

            {
                // Built-in player tags; each getter receives the object passed to GetText, which
                // the Player tag supplies as a Player.
                List<NameConcatControlVM.RenameItem> temp = new List<NameConcatControlVM.RenameItem>()
                {
                    new NameConcatControlVM.RenameItem("Player_Name", SyriZa.Properties.Resources.Player_Name, Brushes.MistyRose, (player) => { return (player as Player).Name; }, false, true),
                    new NameConcatControlVM.RenameItem("Player_Name_NoSharp", SyriZa.Properties.Resources.Player_Name_NoSharp, Brushes.Pink, (player) => { string name = (player as Player).Name; return this.rname.Replace(name, string.Empty); }, false, true),
                    new NameConcatControlVM.RenameItem("Race", SyriZa.Properties.Resources.Race, Brushes.MintCream, (player) => {
                        string race = (player as Player).race.GetRaceShortName();
                        string randomrace = (player as Player).randomrace.GetRaceShortName();
                        // Shows the race alone when it equals randomrace, otherwise the two joined
                        // by "-", with no dash when randomrace is blank: "A" and "A" give "A", "A"
                        // and "B" give "A-B", "A" and "" give "A".
                        return race.SequenceEqual(randomrace) ? race : race + (System.String.IsNullOrWhiteSpace(randomrace)? System.String.Empty: "-" + randomrace); },
                        false, true),
                };

                // Custom tags saved earlier are recreated as multi-use items with no getter.
                if (SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.custom_player_tags?.Count > 0)
                {
                    temp.AddRange(SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.custom_player_tags.Select(s => new NameConcatControlVM.RenameItem(null, s, Brushes.LightGray, null, true, true)));
                }

                this.playerRule = new NameConcatControlVM(
                null,
                temp,
                () =>
                {
                    this.CreateNameExample(this.fileWatcher?.path);

                    // Saves the template on every change: the custom tag names, and the selected
                    // sequence as name/custom pairs that start-up can match back.
                    SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.custom_player_tags = this.playerRule.tags.Where(w => w.isMultiple).Select(s => s.nameForSave).ToList();
                    SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.selected_player_tags = this.playerRule.new_name.Select(s => new Settings.Tool.ToolSettings_RenameTemplate.TagItem { name = s.nameForSave, custom = s.isMultiple }).ToList();
                });

                // Restores the saved selection by matching both nameForSave and the custom flag;
                // entries with no match are skipped.
                SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.selected_player_tags.ForEach(
                    (f) =>
                    {
                        NameConcatControlVM.RenameItem item = temp.Find(w => w.nameForSave == f.name && w.isMultiple == f.custom);

                        if (item != null)
                        {
                            this.playerRule.AddNew(item, null, true);
                        }
                    });
            }

            {
                // Built-in file-name tags; each getter receives the parsed Replay that Rename
                // passes to GetText.
                List<NameConcatControlVM.RenameItem> temp = new List<NameConcatControlVM.RenameItem>()
                {
                    new NameConcatControlVM.RenameItem("replay_date", SyriZa.Properties.Resources.replay_date, Brushes.Salmon, (replay) => { return this.GetDatePart((replay as EvmeRa.Model.Data.Replay)?.filePath); }, false, false),
                    new NameConcatControlVM.RenameItem("Game_Length_Sec", SyriZa.Properties.Resources.Game_Length_Sec, Brushes.Tan, (replay) => { return (replay as Replay).header.gameLength / 1000; }, false, true),
                    new NameConcatControlVM.RenameItem("ReplayVersion", SyriZa.Properties.Resources.ReplayVersion, Brushes.Yellow, (replay) => { Replay r = replay as Replay; return "1." + (r.header.verNumber > 10000 ? r.header.verNumber - 10000 : r.header.verNumber) + "." + r.header.buildNum; }, false, true),
                    new NameConcatControlVM.RenameItem("Game_Version", SyriZa.Properties.Resources.Game_Version, Brushes.PaleGoldenrod, (replay) => { Replay r = replay as Replay; ReplayVersion version = SyriZa.Settings.Global.GlobalSettings.Instance.FindVersions(r.header.verNumber, r.header.buildNum).FirstOrDefault(); return version?.patch ?? "1." + (r.header.verNumber > 10000 ? r.header.verNumber - 10000 : r.header.verNumber) + "(" + r.header.buildNum + ")"; }, false, true),
                    new NameConcatControlVM.RenameItem("Game_Mode", SyriZa.Properties.Resources.Game_Mode, Brushes.Violet, (replay) => {Replay r = replay as Replay; string rgts = r.gameType.ToString(); if(rgts.StartsWith("v")){ return rgts[1] + rgts; } else { return r.gameType; } }, false, true),
                    new NameConcatControlVM.RenameItem("Map", SyriZa.Properties.Resources.Map, Brushes.GreenYellow, (replay) => {
                        string map = (replay as Replay).generalInfo.Map;
                        // Either slash may appear in the map path; both are treated as separators
                        // and only the last segment is kept before the regex runs.
                        map = map.Replace("/","\\").Split('\\').LastOrDefault();
                        System.Text.RegularExpressions.Match match = this.rMap.Match(map);
                        if(match?.Groups?.Count>1){
                            map = match.Groups[1].ToString();
                        }
                        return map;
                        }, false, true),
                    new NameConcatControlVM.RenameItem("Player", SyriZa.Properties.Resources.Player, Brushes.PaleTurquoise, (replay) => {
                        return
                            string.Join(SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.enemySeparator,
                                    (replay as Replay).teams.Where(w => !w.IsObs).Select(st =>
                                    {
                                        return
                                        string.Join(SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.allySeparator,
                                            st.players.Where(w => !w.IsObs && !w.IsPC).Take(this.playerCount).Select(s =>
                                            {
                                                return string.Join(string.Empty, this.playerRule.new_name.Select(sr => sr.GetText(s)));
                                            }));
                                    }));
                }, false, true)};

                // As for the player template, saved custom tags come back as multi-use items
                // without a getter.
                if (SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.custom_file_tags?.Count > 0)
                {
                    temp.AddRange(SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.custom_file_tags.Select(s => new NameConcatControlVM.RenameItem(null, s, Brushes.LightGray, null, true, true)));
                }

                this.fileNameRule = new NameConcatControlVM(
                null,
                temp,
                () =>
                {
                    this.CreateNameExample(this.fileWatcher?.path);

                    // Saves the file template on every change, using the same name/custom pair
                    // layout as the player template.
                    SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.custom_file_tags = this.fileNameRule.tags.Where(w => w.isMultiple).Select(s => s.nameForSave).ToList();
                    SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.selected_file_tags = this.fileNameRule.new_name.Select(s => new Settings.Tool.ToolSettings_RenameTemplate.TagItem { name = s.nameForSave, custom = s.isMultiple }).ToList();
                });

                // Restored the same way as the player template; unmatched entries are skipped.
                SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.selected_file_tags.ForEach(
                    (f) =>
                    {
                        NameConcatControlVM.RenameItem item = temp.Find(w => w.nameForSave == f.name && w.isMultiple == f.custom);

                        if (item != null)
                        {
                            this.fileNameRule.AddNew(item, null, true);
                        }
                    });

                // Items that cannot be removed are appended when the restored selection lacks
                // them, so they are present even if the saved selection omitted them.
                var syst = temp.FindAll(f => !f.canBeRemoved);
                if (syst != null)
                {
                    syst.ForEach(
                    (fe) =>
                    {
                        // The match is by nameForSave only, so an item already placed by the
                        // restore above is not added twice.
                        if (this.fileNameRule.new_name.Count(c => c.nameForSave == fe.nameForSave) == 0)
                        {
                            this.fileNameRule.AddNew(fe, null, true);
                        }
                    });
                };
            }

            // Both templates are complete: previews are allowed again and the first one is drawn
            // for the saved example file.
            this.Example_InProcess = false;
            this.CreateNameExample(this.fileWatcher?.path);
        }

        /// <summary>
        /// Returns a stamp in the yyyy_MM_dd_HHmm layout. Sources in order: a stamp already in the
        /// file name; else, for a file named LastReplay in any letter case, its last write time,
        /// and for any other file its creation time, both in UTC; else the local current time,
        /// which also covers a blank or missing path.
        /// </summary>
        private string GetDatePart(string filePath)
        {
            string datePart = null;

            if (!System.String.IsNullOrWhiteSpace(filePath) && SyriZa.Model.Helpers.FileDirectoryFunctions.FileExists(filePath))
            {
                string fileName = SyriZa.Model.Helpers.FileDirectoryFunctions.GetFileNameWithoutExtension(filePath);

                System.Text.RegularExpressions.Match match = this.rDate.Match(fileName);
                if (match?.Groups?.Count > 1)
                {
                    datePart = match.Groups[1].ToString();
                }

                if (System.String.IsNullOrWhiteSpace(datePart))
                {
                    if (fileName.ToLower() == "lastreplay")
                    {
                        datePart = SyriZa.Model.Helpers.FileDirectoryFunctions.GetLastWriteTimeUtc(filePath)?.ToString("yyyy_MM_dd_HHmm");
                    }
                    else
                    {
                        datePart = SyriZa.Model.Helpers.FileDirectoryFunctions.GetCreationTimeUtc(filePath)?.ToString("yyyy_MM_dd_HHmm");
                    }
                }
            }

            if (System.String.IsNullOrWhiteSpace(datePart))
            {
                datePart = DateTime.Now.ToString("yyyy_MM_dd_HHmm");
            }

            return datePart;
        }

        /// <summary>
        /// Draws the preview for one file. The path is stored as the saved example, then the name
        /// is computed on a worker thread; the flag is raised inside DoWork and cleared in
        /// RunWorkerCompleted, so changes made while a preview computes return early instead of
        /// being queued.
        /// </summary>
        private void CreateNameExample(string filePath)
        {
            if (this.Example_InProcess)
            {
                return;
            }

            // Stored even when the file does not exist, so the next start shows the same example
            // path.
            SyriZa.Settings.Global.GlobalSettings.Instance.app.rename_template.examplePath = filePath;

            if (!System.String.IsNullOrWhiteSpace(filePath) && SyriZa.Model.Helpers.FileDirectoryFunctions.FileExists(filePath))
            {
                using (BackgroundWorker bw = new BackgroundWorker())
                {
                    string result = null;
                    bw.DoWork += (ss, e) =>
                    {
                        try
                        {
                            this.Example_InProcess = true;

                            result = this.Rename(filePath, null, null);
                        }
                        catch (System.Exception ex)
                        {
                            ExceptionFunctions.Catch(ex, "RenameViewModel.CreateNameExample");
                        }
                    };

                    bw.RunWorkerCompleted += (s, e) =>
                    {
                        // Shows the name, a blank line, then "name length/full path length": a
                        // 20-character name in a folder whose path has 10 characters gives "20/31"
                        // with one separator. If Rename threw, result stays null and the name
                        // length reads 0.
                        this.textResult = result + System.Environment.NewLine
                                                + System.Environment.NewLine + SyriZa.Properties.Resources.SymbolsCount + ": " + (result?.Length ?? 0) + "/" + (SyriZa.Model.Helpers.FileDirectoryFunctions.PathCombine(SyriZa.Model.Helpers.FileDirectoryFunctions.GetDirectoryName(filePath), new[] { result })?.Length ?? 0);

                        this.Example_InProcess = false;
                    };

                    bw.RunWorkerAsync();
                }
            }
            else
            {
                this.textResult = SyriZa.Properties.Resources.err_file_not_found;
            }
        }

        /// <summary>
        /// Rename file by template and return new name with extension
        /// </summary>
        private string Rename(string filePath, System.Threading.CancellationTokenSource cancel, byte[] fileData = null)
        {
            // Without a file template there is nothing to build, so an empty name is returned.
            if (this.fileNameRule == null)
            {
                return "";
            }

            if (!System.String.IsNullOrWhiteSpace(filePath))
            {
                EvmeRa.Model.Data.Replay replay = null;

                // Bytes already in memory are parsed directly, which also lets RenameLastReplay
                // name a copy whose filePath does not exist yet.
                if (fileData != null)
                {
                    replay = new EvmeRa.Model.Data.Replay(fileData, EvmeRa.Model.Data.Replay.Mode.None);
                }
                else
                {
                    if (!SyriZa.Model.Helpers.FileDirectoryFunctions.FileExists(filePath))
                    {
                        throw new System.Exception("File not found");
                    }

                    replay = new EvmeRa.Model.Data.Replay(filePath, EvmeRa.Model.Data.Replay.Mode.None);
                }

                // Concatenates each tag's text in template order, passes it through
                // FixPathSymbols, appends the original extension, places the result in filePath's
                // directory and lets GenerateFileName decide the final path. Only the file name
                // part is returned, so callers combine it with whichever folder they write to.
                return (SyriZa.Model.Helpers.FileDirectoryFunctions.GetFileName(
                                        Helpers.Helper.GenerateFileName(filePath,
                                            SyriZa.Model.Helpers.FileDirectoryFunctions.PathCombine(SyriZa.Model.Helpers.FileDirectoryFunctions.GetDirectoryName(filePath),
                                                                                                                 new[]
                                                                                                                   {
                                                                                                                    SyriZa.Model.Helpers.FileDirectoryFunctions.FixPathSymbols(string.Join(string.Empty, this.fileNameRule.new_name.Select(s => s.GetText(replay)))) +
                                                                                                                    SyriZa.Model.Helpers.FileDirectoryFunctions.GetExtension(filePath)
                                                                                                                   }))));
            }
            else
            {
                throw new System.Exception("File not found");
            }
        }

        /// <summary>
        /// Toggle: a call while a batch runs cancels it and re-enables the view at once; otherwise
        /// it starts a new batch on a worker thread. The worker lists the folder again instead of
        /// reading files, so replays added since the last listing are included. For each file it
        /// computes the name, reports progress and moves the file; an error is stored on that item
        /// and the loop goes on. When the worker ends, its list replaces files.
        /// </summary>
        private void RenameAll()//IRename
        {
            if (this.InProcess)
            {
                this.cancel?.Cancel();
                this.InProcess = false;
            }
            else
            {
                this.InProcess = true;

                // The old source is disposed before it is replaced; the local cts keeps this run
                // tied to its own source after another run replaces the field.
                this.cancel?.Dispose();
                this.cancel = new System.Threading.CancellationTokenSource();
                System.Threading.CancellationTokenSource cts = this.cancel;

                List<ListItemViewRename> list = new List<ListItemViewRename>();

                using (BackgroundWorker bw = new BackgroundWorker() { WorkerReportsProgress = true })
                {
                    bw.DoWork += (ss, e) =>
                    {
                        try
                        {
                            list = SyriZa.Model.Helpers.FolderFileFunctions.GetReplaysFromFolder(this.folderWatcher?.path, this.isInclSubFolders)?.Select(s => new ListItemViewRename(s.filePath)).ToList();

                            int count = 0;
                            int countAll = list.Count();

                            foreach (ListItemViewRename curFile in list)
                            {
                                curFile.exception = string.Empty;

                                string curFile_filePath = curFile.path;

                                // Cancellation is checked before and after naming, so a cancel
                                // that arrives while a replay is parsed stops before that file is
                                // moved.
                                if (cts.IsCancellationRequested)
                                {
                                    return;
                                }
                                try
                                {
                                    curFile.new_name = this.Rename(curFile_filePath, cts, null);

                                    if (cts.IsCancellationRequested)
                                    {
                                        return;
                                    }

                                    // count rises only for files whose name was computed, so the
                                    // first success reads "[1/5]" in a folder of five.
                                    System.Threading.Interlocked.Increment(ref count);

                                    bw.ReportProgress(0, curFile_filePath + " [" + count + "/" + countAll + "]");

                                    SyriZa.Model.Helpers.FolderFileFunctions.MoveFile(
                                            curFile_filePath,
                                            SyriZa.Model.Helpers.FileDirectoryFunctions.PathCombine(SyriZa.Model.Helpers.FileDirectoryFunctions.GetDirectoryName(curFile_filePath),
                                                                                                                 new[] { curFile.new_name })
                                                                                                                 );
                                }
                                catch (System.Exception ex)
                                {
                                    ExceptionFunctions.Catch(ex, "RenameViewModel.IRename");

                                    curFile.exception = ex.Message;
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            ExceptionFunctions.Catch(ex, "RenameViewModel.IRename");
                        }
                    }; // end of dowork

                    // ProgressChanged runs on the thread that started the worker, so the bound
                    // text is not set from the worker thread.
                    bw.ProgressChanged += (s, e) =>
                    {
                        this.progressText = e.UserState.ToString();
                    };

                    // The identity check keeps an earlier, cancelled run from clearing InProcess
                    // after a newer run has started: after a cancel and a quick restart, the first
                    // run's completion sees a different source and leaves the flag alone.
                    bw.RunWorkerCompleted += (s, e) =>
                    {
                        this.files = new System.Collections.ObjectModel.ObservableCollection<ListItemViewRename>(list);
                        if (this.cancel == cts)
                        {
                            this.InProcess = false;
                        }
                    };

                    // RunWorkerAsync returns at once; the handlers above run after this method has
                    // left the using block.
                    bw.RunWorkerAsync();
                }
            }
        }

        private void RenameAllProgressChanged(object s, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.progressText = e.UserState.ToString();
        }

        /// <summary>
        /// Reverse batch with the same toggle, cancel and listing pattern as RenameAll, but each
        /// file is named "Replay_" plus GetDatePart plus the original extension, passed through
        /// GenerateFileName. GetDatePart first looks for a stamp in the name, so a template name
        /// that includes the replay_date tag keeps its date when reverted.
        /// </summary>
        private void RenameBackAll()//IRenameBack
        {
            if (this.InRevert)
            {
                this.cancel?.Cancel();
                this.InRevert = false;
            }
            else
            {
                this.InRevert = true;

                this.cancel?.Dispose();
                this.cancel = new System.Threading.CancellationTokenSource();
                System.Threading.CancellationTokenSource cts = this.cancel;

                List<ListItemViewRename> list = new List<ListItemViewRename>();

                using (BackgroundWorker bw = new BackgroundWorker() { WorkerReportsProgress = true })
                {
                    bw.DoWork += (ss, e) =>
                    {
                        try
                        {
                            list = SyriZa.Model.Helpers.FolderFileFunctions.GetReplaysFromFolder(this.folderWatcher?.path, this.isInclSubFolders)?.Select(s => new ListItemViewRename(s.filePath)).ToList();

                            int count = 0;
                            int countAll = list.Count();

                            foreach (ListItemViewRename curFile in list)
                            {
                                curFile.exception = string.Empty;

                                string curFile_filePath = curFile.path;

                                if (cts.IsCancellationRequested)
                                {
                                    return;
                                }

                                try
                                {
                                    string newFile = SyriZa.Model.Helpers.Helper.GenerateFileName(curFile_filePath,
                                                                         SyriZa.Model.Helpers.FileDirectoryFunctions.PathCombine(
                                                                                                                 SyriZa.Model.Helpers.FileDirectoryFunctions.GetDirectoryName(curFile_filePath),
                                                                                                                 new[] { "Replay_" + this.GetDatePart(curFile_filePath) + SyriZa.Model.Helpers.FileDirectoryFunctions.GetExtension(curFile_filePath) }));

                                    // Only the file name is kept on the item; the move below
                                    // rebuilds the full path from the file's current directory.
                                    curFile.new_name = SyriZa.Model.Helpers.FileDirectoryFunctions.GetFileName(newFile);

                                    if (cts.IsCancellationRequested)
                                    {
                                        return;
                                    }

                                    bw.ReportProgress(0, curFile_filePath + " [" + count + "/" + countAll + "]");
                                    count++;

                                    SyriZa.Model.Helpers.FolderFileFunctions.MoveFile(
                                            curFile_filePath,
                                            SyriZa.Model.Helpers.FileDirectoryFunctions.PathCombine(SyriZa.Model.Helpers.FileDirectoryFunctions.GetDirectoryName(curFile_filePath),
                                                                                                                 new[] { curFile.new_name }));
                                }
                                catch (System.Exception ex)
                                {
                                    ExceptionFunctions.Catch(ex, "RenameViewModel.IRenameBack");

                                    curFile.exception = ex.Message;
                                }
                            }
                        }
                        catch (System.Exception ex)
                        {
                            ExceptionFunctions.Catch(ex, "RenameViewModel.IRenameBack");
                        }
                    }; //dowork

                    bw.ProgressChanged += (s, e) =>
                    {
                        this.progressText = e.UserState.ToString();
                    };

                    // Same ownership check as in RenameAll, here for InRevert.
                    bw.RunWorkerCompleted += (s, e) =>
                    {
                        this.files = new System.Collections.ObjectModel.ObservableCollection<ListItemViewRename>(list);
                        if (this.cancel == cts)
                        {
                            this.InRevert = false;
                        }
                    };

                    bw.RunWorkerAsync();
                }
            }
        }

        private void RenameBackAllProgressChanged(object s, System.ComponentModel.ProgressChangedEventArgs e)
        {
            this.progressText = e.UserState.ToString();
        }

        /// <summary>
        /// Row in the file list. It keeps the original path; once new_name is set, path reports the
        /// file under the new name in the same directory, and the per-item commands use that as the
        /// file's current location.
        /// </summary>
        public class ListItemViewRename : OnPropertyChange
        {
            private string old_path;

            private string _new_name;

            private string _exception;

            private string new_path;

            public string path
            {
                get
                {
                    // A blank new_name means the file has not been renamed, so the original path
                    // is returned.
                    if (System.String.IsNullOrWhiteSpace(this.new_name) || System.String.IsNullOrWhiteSpace(this.new_path))
                    {
                        return this.old_path;
                    }
                    else
                    {
                        return this.new_path;
                    }
                }
            }

            public string name { get; set; }

            public string new_name
            {
                get
                {
                    return this._new_name;
                }

                set
                {
                    this._new_name = value;
                    // new_path is always built from old_path's directory, so a new name never
                    // moves the file to another folder.
                    this.new_path = SyriZa.Model.Helpers.FileDirectoryFunctions.PathCombine(SyriZa.Model.Helpers.FileDirectoryFunctions.GetDirectoryName(this.old_path), new[] { this._new_name });
                    this.OnPropertyChanged(nameof(this.new_name));
                    this.OnPropertyChanged(nameof(this.symbCount));
                }
            }

            public string exception
            {
                get
                {
                    return this._exception;
                }

                set
                {
                    this._exception = value;
                    this.OnPropertyChanged(nameof(this.exception));
                }
            }

            /// <summary>
            /// Reads "name length/full path length", using the new values once a new name exists:
            /// "Replay.w3g" in a folder whose path has 5 characters gives "10/16".
            /// </summary>
            public string symbCount
            {
                get
                {
                    if (!System.String.IsNullOrWhiteSpace(this.new_name))
                    {
                        return (this.new_name?.Length ?? 0) + "/" + (this.new_path?.Length ?? 0);
                    }

                    return (this.name?.Length ?? 0) + "/" + (this.old_path?.Length ?? 0);
                }
            }

            public ListItemViewRename(string path)
            {
                this.old_path = path;
                // name keeps the original file name and is not changed when new_name is set.
                this.name = SyriZa.Model.Helpers.FileDirectoryFunctions.GetFileName(path);
            }
        }
    }
}
