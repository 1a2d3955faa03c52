/*
 * Builds a filterable timing table from a replay's action history, with one row per moment, one
 * column per selected player, and each cell holding a TextBlock of that player's actions. Generate
 * prepares the player checkbox data and the action list, and Show publishes the non-observer
 * players and starts the first build. The category flags, the text filter and the check-all
 * command call Proceed again, and each player checkbox is given a callback to Proceed. Proceed
 * filters entries on a BackgroundWorker, but it creates the TextBlocks and adds the rows through
 * the UI dispatcher; when it completes, it publishes the table and reselects the row nearest the
 * previously selected time. order_list holds the column order that Proceed, ReorderColumns and
 * GetColumnOrder share.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabStatistic;
using SyriZa.Properties;
using SyriZa.Settings;
using EvmeRa.Actions;
using EvmeRa.Model.Data;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabTiming
{
    public class Statistics : InfoTabContent_File
    {
        /// <summary>
        /// Holds the timeline text of the row that was selected when a rebuild started, so that the
        /// completion handler can select the same moment, or the latest earlier one, in the new
        /// table.
        /// </summary>
        private string ScrollPositionData_selectedTime = null;
        private DataRowView _SelectedTimingRow;
        public DataRowView SelectedTimingRow { get { return _SelectedTimingRow; } set { _SelectedTimingRow = value; OnPropertyChanged("SelectedTimingRow"); } }

        /// <summary>
        /// These categories start hidden, while builds, upgrades, heroes, units and resources start
        /// shown.
        /// </summary>
        private bool _isSkills = false, _isCancels = false, _isMinimapClicks = false, _isItems = false, _isGroups = false, _isPauses = false, _isOther = false, _isDebug = false, _isSelections = false, _isRedCircles = false, _isObservers = false;

        public WizardCommand ICheckAll
        {
            get
            {
                // Sets the fields directly rather than through the properties, so that the table
                // is rebuilt only once, by the Proceed call at the end. isDebug is left out and
                // keeps its value.
                return new WizardCommand(() =>
                {
                    // Because toCheck starts true, the first invocation clears every flag and the
                    // next one sets them all again.
                    _isBuilds = !toCheck;
                    _isUpgrades = !toCheck;
                    _isHeroes = !toCheck;
                    _isSkills = !toCheck;
                    _isUnits = !toCheck;
                    _isCancels = !toCheck;
                    _isResources = !toCheck;

                    _isMinimapClicks = !toCheck;
                    _isItems = !toCheck;
                    _isGroups = !toCheck;
                    _isPauses = !toCheck;
                    _isOther = !toCheck;
                    _isSelections = !toCheck;
                    _isObservers = !toCheck;
                    _isRedCircles = !toCheck;

                    OnPropertyChanged("isBuilds");
                    OnPropertyChanged("isUpgrades");
                    OnPropertyChanged("isHeroes");
                    OnPropertyChanged("isSkills");
                    OnPropertyChanged("isUnits");
                    OnPropertyChanged("isCancels");
                    OnPropertyChanged("isResources");

                    OnPropertyChanged("isMinimapClicks");
                    OnPropertyChanged("isItems");
                    OnPropertyChanged("isGroups");
                    OnPropertyChanged("isPauses");
                    OnPropertyChanged("isOther");
                    OnPropertyChanged("isSelections");
                    OnPropertyChanged("isObservers");
                    OnPropertyChanged("isRedCircles");
                    toCheck = !toCheck;
                    Proceed();
                });
            }
        }
        /// <summary>
        /// Each setter rebuilds the whole table through Proceed.
        /// </summary>
        public bool isBuilds { get { return _isBuilds; } set { _isBuilds = value; Proceed(); } }
        public bool isUpgrades { get { return _isUpgrades; } set { _isUpgrades = value; Proceed(); } }
        public bool isHeroes { get { return _isHeroes; } set { _isHeroes = value; Proceed(); } }
        public bool isSkills { get { return _isSkills; } set { _isSkills = value; Proceed(); } }
        public bool isUnits { get { return _isUnits; } set { _isUnits = value; Proceed(); } }
        public bool isCancels { get { return _isCancels; } set { _isCancels = value; Proceed(); } }
        public bool isResources { get { return _isResources; } set { _isResources = value; Proceed(); } }

        public bool isMinimapClicks { get { return _isMinimapClicks; } set { _isMinimapClicks = value; Proceed(); } }
        public bool isItems { get { return _isItems; } set { _isItems = value; Proceed(); } }
        public bool isGroups { get { return _isGroups; } set { _isGroups = value; Proceed(); } }
        public bool isPauses { get { return _isPauses; } set { _isPauses = value; Proceed(); } }
        public bool isOther { get { return _isOther; } set { _isOther = value; Proceed(); } }
        public bool isDebug { get { return _isDebug; } set { _isDebug = value; Proceed(); } }
        public bool isSelections { get { return _isSelections; } set { _isSelections = value; Proceed(); } }
        public bool isRedCircles { get { return _isRedCircles; } set { _isRedCircles = value; Proceed(); } }
        public bool isObservers { get { return _isObservers; } set { _isObservers = value; Proceed(); } }

        /// <summary>
        /// Records the direction of the next check-all toggle: true means the next toggle unchecks.
        /// </summary>
        private bool toCheck = true;
        private bool _isBuilds = true, _isUpgrades = true, _isHeroes = true, _isUnits = true, _isResources = true;
        private System.Collections.ObjectModel.ObservableCollection<CheckBoxData> _playersList;
        public System.Collections.ObjectModel.ObservableCollection<CheckBoxData> playersList { get { return _playersList; } set { _playersList = value; OnPropertyChanged("playersList"); } }
        private string _textFilter;
        public string textFilter
        {
            get
            {
                return _textFilter;
            }
            set
            {
                _textFilter = value;
                // Rebuilds only for a null or empty filter or one of three or more characters, so
                // typing "a" or "ab" leaves the table as it is, while "abc" or clearing the box
                // rebuilds it.
                if (_textFilter == null || _textFilter.Length >= 3 || _textFilter.Length == 0)
                    Proceed();
            }
        }
        private DataTable _data;
        public DataTable data { get { return _data; } private set { _data = value; OnPropertyChanged("data"); } }

        /// <summary>
        /// Holds every non-PC player, observers included, built in Generate. Show exposes only the
        /// non-observers through playersList.
        /// </summary>
        List<CheckBoxData> __playersList { get; set; }
        /// <summary>
        /// Holds the replay's action-history entries, each with a timeline string and a per-user
        /// map of actions.
        /// </summary>
        List<SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabStatistic.ActionsHistory> fullactions = null;
        #region Show
        /// <summary>
        /// Drops generated state, including the column order, so that the next replay starts its
        /// columns afresh.
        /// </summary>
        protected override void ClearBeforeGenerate()
        {
            __playersList = null;
            fullactions = null;
            order_list = null;
            ScrollPositionData_selectedTime = null;
        }

        protected override void Generate(EvmeRa.Model.Data.Replay replay, Replay replayView)
        {
            replay.FormReplayObjectsData();
            replayView.LoadTimingData(replay);

            // Each checkbox is built with a callback that calls Proceed, and carries the user id
            // that Proceed later matches against column ids and cell tags.
            __playersList = new List<CheckBoxData>(replay.GetPlayers(true).Where(w => !w.IsPC).Select(s =>
            new CheckBoxData(new DoSmth(() => Proceed()), null)
            {
                userId = s.ID,
                content = s.Name,
                color = Converters.GetColorBrush(s.ColorCode, s.IsObs),
                isObs = s.IsObs,
            }));

            fullactions = replayView.actionHistory.Select(s => s.Value).ToList();
        }

        protected override void ClearBeforeShow()
        {
            playersList = null;
            data = null;
            SelectedTimingRow = null;
        }

        /// <summary>
        /// Does nothing when Generate produced no players, so Proceed is never reached with
        /// fullactions unset.
        /// </summary>
        protected override void Show()
        {
            if ((__playersList?.Count ?? 0) > 0)
            {
                playersList = new System.Collections.ObjectModel.ObservableCollection<CheckBoxData>(__playersList.Where(w => !w.isObs));
                // Passing true makes Proceed rebuild order_list from the new replay's users.
                Proceed(true);
            }
        }
        #endregion
        /// <summary>
        /// Describes one table column: its position, its id (a user id as a string, or "-1" for the
        /// timeline column), and its caption.
        /// </summary>
        public class GVOrder
        {
            public int DisplayIndex { get; set; }
            public string ColumnId { get; set; }
            public string ColumnName { get; set; }
            public GVOrder(int DisplayIndex, string ColumnId, string ColumnName)
            {
                this.DisplayIndex = DisplayIndex;
                this.ColumnId = ColumnId;
                this.ColumnName = ColumnName;
            }
        }
        /// <summary>
        /// Keeps the column order across rebuilds, so that a user's reordering survives filter
        /// changes until a new show.
        /// </summary>
        List<GVOrder> order_list = null;

        bool IsActionShown(SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabStatistic.ActionsHistory.Action wa)
        {
            // An action passes when any enabled category matches its kind. "Other" covers the
            // default kind and ActiveAction, and red circles match by their flag whatever the
            // kind. isObservers is not tested here; it only affects which columns appear.
            return (isBuilds && wa.type == ActionText.ActionKind.Builds)
                || (isUpgrades && wa.type == ActionText.ActionKind.Upgrades)
                || (isHeroes && wa.type == ActionText.ActionKind.Heroes)
                || (isSkills && wa.type == ActionText.ActionKind.Skills)
                || (isUnits && wa.type == ActionText.ActionKind.Units)
                || (isCancels && wa.type == ActionText.ActionKind.Cancels)
                || (isResources && wa.type == ActionText.ActionKind.Resources)
                || (isItems && wa.type == ActionText.ActionKind.Items)
                || (isGroups && wa.type == ActionText.ActionKind.Groups)
                || (isDebug && wa.type == ActionText.ActionKind.Debug)
                || (isPauses && wa.type == ActionText.ActionKind.Pause)
                || (isSelections && wa.type == ActionText.ActionKind.Selections)
                || (isOther && (wa.type == default(ActionText.ActionKind) || wa.type == ActionText.ActionKind.ActiveAction))
                || (isMinimapClicks && wa.type == ActionText.ActionKind.MinimapClicks)
                || (isRedCircles && wa.isRedCircle);
        }

        void Proceed(bool isNew = false)
        {
            // Reads the time through GetColumnOrder because the timeline column may have been
            // moved by ReorderColumns.
            ScrollPositionData_selectedTime = SelectedTimingRow == null ? string.Empty : (SelectedTimingRow.Row.ItemArray[GetColumnOrder(Resources.Timeline)] as TextBlock).Text;
            // Clearing data first means the view shows no table while the worker runs.
            data = null;
            BackgroundWorker bw = new BackgroundWorker();
            bw.WorkerReportsProgress = true;
            using (bw)
            {
                bw.DoWork += (ss, e) =>
                {
                    DataTable temp_data = new DataTable();
                    // Keeps only the entries in which at least one user has at least one shown
                    // action, and sorts them by timeline string.
                    var look_what_i_found = fullactions.Where(w => w.users.Count(ww => ww.Value.actions.Where(wa => IsActionShown(wa)).Count(wa => wa != null) > 0) > 0).OrderBy(b => b.timeline).Select(s => s).ToList();
                    if (look_what_i_found.Count > 0)
                    {
                        // Column order comes from the users of the earliest kept entry, sorted by
                        // slot, with the timeline column first under id "-1". For example, users
                        // in slots 2 and 1 give [Timeline(0), slot1(1), slot2(2)].
                        if (isNew || order_list == null)
                        {
                            order_list = new List<GVOrder>() { new GVOrder(0, "-1", Resources.Timeline) };
                            order_list.AddRange(look_what_i_found.First().users.Values.OrderBy(o => o.slotNum).Select(s => new GVOrder(order_list.Count, s.id.ToString(), s.Name)));
                        }

                        // Adds a column for the timeline and for each ordered user who is checked
                        // in playersList, and who is either not an observer or shown because
                        // isObservers is set. Each column stores a TextBlock.
                        temp_data.Columns.AddRange(order_list.Where(w => playersList?.FirstOrDefault(f => ((!f.isObs || isObservers) && f.isCheck && f.userId.ToString() == w.ColumnId) || w.ColumnId == "-1") != null).Select(s => { return new DataColumn(s.ColumnId, typeof(TextBlock)) { Caption = s.ColumnName }; }).ToArray());
                        foreach (var i in look_what_i_found)
                        {
                            // Asks each visible user's history for a cell control built with the
                            // current filters, and drops users whose control comes back null.
                            var rows = i.users.Values.Where(w => playersList?.FirstOrDefault(f => { if ((!f.isObs || isObservers) && f.isCheck) return f.userId == w.id; return false; }) != null).OrderBy(o => o.slotNum).Select(s =>
                            {
                                return s.GetActionsControl(new SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabStatistic.ActionsHistory.QueryParams() { isBuilds = isBuilds, isCancels = isCancels, isHeroes = isHeroes, isMinimapClicks = isMinimapClicks, isResources = isResources, isSkills = isSkills, isUnits = isUnits, isUpgrades = isUpgrades, isGroups = isGroups, isItems = isItems, isOther = isOther, isPauses = isPauses, isDebug = isDebug, isSelections = isSelections, isRedCircles = isRedCircles, textFilter = textFilter });
                            }).Where(w => w != null);

                            // Creating the TextBlocks and adding the row happen on the UI thread,
                            // since WPF elements are created through the dispatcher. Invoke blocks
                            // the worker until each row is done.
                            Application.Current.Dispatcher?.Invoke(new Action(() =>
                            {
                                List<object> rows_to_add = new List<object>();
                                if (this.order_list != null)
                                    foreach (var ri in this.order_list.Where(w => playersList?.FirstOrDefault(f => ((!f.isObs || isObservers) && f.isCheck && f.userId.ToString() == w.ColumnId) || w.ColumnId == "-1") != null))
                                    {
                                        if (ri.ColumnId == "-1")
                                        {
                                            rows_to_add.Add(new TextBlock() { Text = i.timeline, Foreground = Brushes.Black, Tag = "-1" });
                                        }
                                        else
                                        {
                                            // Matches a cell to its column by the control's Tag,
                                            // which is compared with the user id string. A user
                                            // without a control leaves a null cell.
                                            rows_to_add.Add(rows.Where(w => w.Tag.ToString() == ri.ColumnId).FirstOrDefault());
                                        }
                                    }
                                try
                                {
                                    // Adds the row only when more than one element is a TextBlock
                                    // with inlines. Failures while adding are logged and the row
                                    // is skipped.
                                    if (rows_to_add.Count(w => w is TextBlock && (w as TextBlock).Inlines.Count > 0) > 1)
                                        temp_data.Rows.Add(rows_to_add.ToArray());
                                }
                                catch (Exception exc) { ExceptionFunctions.Catch(exc, "Statistics.Proceed"); }

                            }), null);
                        }
                    }
                    e.Result = temp_data;
                };
                bw.RunWorkerCompleted += (s, e) =>
                {
                    data = e.Result as DataTable;
                    // With no saved selection, for example on the first build, nothing is selected
                    // afterwards.
                    if (string.IsNullOrWhiteSpace(ScrollPositionData_selectedTime))
                    {
                        SelectedTimingRow = null;
                        return;
                    }
                    // The rows are in timeline order, so LastOrDefault picks the last row at or
                    // before the saved time. With a saved time of 00:05:10:00 and rows at
                    // 00:05:09:50 and 00:05:11:00, the 00:05:09:50 row is chosen.
                    var toScroll_row = data.Rows.Cast<DataRow>().Where(w =>
                    {
                        var w_time = (w.ItemArray[GetColumnOrder(Resources.Timeline)] as TextBlock).Text;
                        // The format reads hours, minutes, seconds and hundredths separated by
                        // colons, and comparing ticks orders rows that have no exact match.
                        var w_dt = DateTime.ParseExact(w_time, @"hh\:mm\:ss\:ff", CultureInfo.InvariantCulture).Ticks;
                        var sel_dt = DateTime.ParseExact(ScrollPositionData_selectedTime, @"hh\:mm\:ss\:ff", CultureInfo.InvariantCulture).Ticks;
                        return w_time == ScrollPositionData_selectedTime || w_dt < sel_dt;
                    }).LastOrDefault();
                    var index = data.Rows.IndexOf(toScroll_row);
                    // The row is selected through DefaultView because SelectedTimingRow is a
                    // DataRowView.
                    SelectedTimingRow = index < 0 ? null : data.DefaultView[index];
                };

                // The isNew argument is not read by the handlers; the closure's isNew is used
                // instead.
                bw.RunWorkerAsync(isNew);
            }
        }

        /// <summary>
        /// Swaps the named column with the one at indexTo, then renumbers every DisplayIndex to
        /// match its list position. For [Timeline, A, B], a call with ("B", 1) gives [Timeline, B,
        /// A] with B at 1 and A at 2. The change takes effect on the next Proceed.
        /// </summary>
        public void ReorderColumns(string columnName, int indexTo)
        {
            if (order_list != null)
            {
                var from = order_list.Find(w => w.ColumnName == columnName);
                var to = order_list.Find(w => w.DisplayIndex == indexTo);
                order_list[from.DisplayIndex] = to;
                order_list[to.DisplayIndex] = from;
                for (int idx = 0; idx < order_list.Count; idx++)
                    order_list[idx].DisplayIndex = idx;
            }
        }

        public int GetColumnOrder(string columnName)
        {
            // Returns 0 before any order exists, which matches the timeline column's initial
            // position.
            if (order_list == null)
                return 0;
            // Expects columnName to match a caption in order_list; Find yields null otherwise.
            return order_list.Find(f => f.ColumnName == columnName).DisplayIndex;
        }
    }
}
