/*
 * Builds the state for a dialog where the user picks a game version, an optional version type and
 * a map before a replay is handled. The constructor filters the incoming versions, turns versions
 * and maps into check-box lists that behave like single-choice lists, and decides which sections
 * are visible. If neither list needs a choice, it reports the defaults through the callback at
 * once and sets canShow to false. Otherwise the IRun command passes the chosen version, version
 * type and map to the same callback and then calls close.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views;
using SyriZa.Model.Views.Controls;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using SyriZa.ViewModel;
using static SyriZa.Switcher.SwitcherItem_Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace SyriZa.Switcher
{
    public class ReplayDataVM : OnPropertyChange
    {
        public class VersionItem : OnPropertyChange
        {
            public Version vversion { get; private set; }
            public string version { get; private set; }
            /// <summary>
            /// new Version throws on a string that is not a dotted numeric version, so every item
            /// must carry a parseable version.
            /// </summary>
            public VersionItem(string version)
            {
                this.version = version;
                this.vversion = new Version(version);
            }
        }

        private ObservableCollection<CheckBoxItem<VersionItem>> _versions;
        public ObservableCollection<CheckBoxItem<VersionItem>> versions
        {
            get
            {
                return _versions;
            }
            set
            {
                _versions = value;
                OnPropertyChanged("versions");
            }
        }

		private ObservableCollection<ComboBoxItem<VersionType>> _version_types;
		public ObservableCollection<ComboBoxItem<VersionType>> version_types
		{
			get
			{
				return _version_types;
			}
			set
			{
				_version_types = value;
				OnPropertyChanged("version_types");
			}
		}

		public ComboBoxItem<VersionType> selected_version_type { get; set; }

		private ObservableCollection<CheckBoxItem<MapContainer>> _maps;
        public ObservableCollection<CheckBoxItem<MapContainer>> maps
        {
            get
            {
                return _maps;
            }
            set
            {
                _maps = value;
                OnPropertyChanged("maps");
            }
        }

        private string _version_error;
        public string version_error
        {
            get
            {
                return _version_error;
            }
            set
            {
                _version_error = value;
                OnPropertyChanged("version_error");
            }
        }

        public string selectedVer
        {
            get
            {
                // When no switch is needed this is empty, and IRun's can-execute check then relies
                // on needSwitch alone.
                if (needSwitch == false) return string.Empty;
                return selected_version?.version;
            }
        }

        public string selectedMap
        {
            get
            {
                // Reads the first path of the selected MapItem, not the path of the chosen
                // container. Picking the empty-path entry, whose map is mapFromReplay, still
                // yields the replay map's first path.
                return selected_map?.paths?.FirstOrDefault();
            }
        }

        public Visibility visVersions
        {
            get
            {
                // The version list is shown only when there is a real choice: at least two
                // versions and a switch is needed.
                if ((versions?.Count ?? 0) <= 1 || needSwitch == false) return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }

        public Visibility visMaps
        {
            get
            {
                // Entries with a blank path, such as the empty fallback entry, are not counted, so
                // a list holding only that entry stays hidden.
                if ((maps?.Count(c => string.IsNullOrWhiteSpace(c.value.path) == false) ?? 0) <= 0) return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }

        readonly Version v1320 = new Version("1.32.0.14481");
		public Visibility visVersionTypes
		{
			get
			{
				// Shown only if the lowest version is at least 1.32.0.14481. For example, with
				// 1.31.1 and 1.32.0.14481 the minimum is 1.31.1 and the selector is hidden. A null
				// list gives a null comparison, and an empty list gives a null Min, so both hide
				// it.
				if (!(versions?.Select(s => s.value.vversion)?.Min() >= v1320)) return Visibility.Collapsed;
				return Visibility.Visible;
			}
		}

		public Visibility visButton
        {
            get
            {
                if (string.IsNullOrWhiteSpace(version_error) == false) return Visibility.Collapsed;
                return Visibility.Visible;
            }
        }

        VersionItem selected_version;
        MapItem selected_map;

        public int selectedTab { get; set; }

        DoSmth close;

        public delegate void SelectVersionAndMap(VersionItem version, VersionType vtype, MapItem map);
        SelectVersionAndMap selectVersionAndMap;

        /// <summary>
        /// When nwg is set, incoming versions are narrowed to these strings.
        /// </summary>
        readonly List<string> NE_vers = new List<string>() { "1.27.0.52240", "1.28.0.7205", "1.29.0.9055", "1.29.1.9160", "1.29.2.9231" };

        bool needSwitch;
        public bool canShow = true;

        public ReplayDataVM(bool needSwitch, bool nwg, IEnumerable<VersionItem> versions, IEnumerable<MapItem> maps, MapItem mapFromReplay, SelectVersionAndMap selectVersionAndMap, DoSmth close)
        {
            this.needSwitch = needSwitch;
            this.close = close;
            this.selectVersionAndMap = selectVersionAndMap;

			version_types = new ObservableCollection<ComboBoxItem<VersionType>>()
			{
				new ComboBoxItem<VersionType>("", VersionType.None),
				new ComboBoxItem<VersionType>("Custom Balance RoC (Custom V0)", VersionType.Custom_V0),
				new ComboBoxItem<VersionType>("Custom Balance TFT (Custom V1)", VersionType.Custom_V1),
				new ComboBoxItem<VersionType>("Melee Balance RoC (Melee V0)", VersionType.Melee_V0),
				new ComboBoxItem<VersionType>("Melee Balance TFT (Melee V1)", VersionType.Melee_V1)
			};

			if (nwg)
            {
                List<VersionItem> list = versions.Where(w => NE_vers.Contains(w?.version)).ToList();
                // The filter is dropped if it would remove every version.
                if (list.Count > 0) versions = list;
            }

            if (needSwitch)
            {
                // With fewer than two versions there is nothing to choose, so the only one, if
                // any, is preselected and no list is built.
                if (versions.Count() < 2)
                {
                    selected_version = versions?.FirstOrDefault();
                    OnPropertyChanged("selectedVer");
                }
                else this.versions = new ObservableCollection<CheckBoxItem<VersionItem>>(versions?.Select(s => new CheckBoxItem<VersionItem>(s.version, s, (v, isch) =>
                {
                    selected_version = null;
                    // Clearing every other box makes the check boxes act as a single choice. The
                    // selection is reset first, so unchecking the current box leaves it null.
                    foreach (var ss in this.versions) if (ss.id != v) ss.Update(false); else if (isch) { selected_version = ss.value; OnPropertyChanged("selectedVer"); }
                    OnPropertyChanged("selectedVer");
                })));
            }
            else
            {
                this.versions = new ObservableCollection<CheckBoxItem<VersionItem>>();
                // The empty list keeps visVersions collapsed while the first version is still used
                // as the result.
                selected_version = versions?.FirstOrDefault();
            }

            // Without stored maps or remote map storage, the list offers the replay's own path
            // plus an empty-path entry.
            if (maps.Count() == 0 || GlobalSettings.Instance.db_Remote_MapStorage == null)
            {
                this.maps = new ObservableCollection<CheckBoxItem<MapContainer>>()
                {
                    new CheckBoxItem<MapContainer>(mapFromReplay.paths.FirstOrDefault(), new MapContainer(mapFromReplay, mapFromReplay.paths.FirstOrDefault(), mapFromReplay.paths.FirstOrDefault(), false), (v, isch)=> selectMap(v, isch)),
                    new CheckBoxItem<MapContainer>(string.Empty,        new MapContainer(mapFromReplay, string.Empty, mapFromReplay.paths.FirstOrDefault(), false), (v, isch)=> selectMap(v, isch)),
                };
            }
            else
            {
                List<CheckBoxItem<MapContainer>> mapList = new List<CheckBoxItem<MapContainer>>()
                {
                    new CheckBoxItem<MapContainer>(mapFromReplay.paths.FirstOrDefault(), new MapContainer(mapFromReplay, mapFromReplay.paths.FirstOrDefault(), mapFromReplay.paths.FirstOrDefault(), false), (v, isch)=> selectMap(v, isch))
                };
                // Maps are grouped by hash and ordered by hash. A group with no paths yields one
                // empty-path entry. Otherwise each distinct path becomes an entry only if the file
                // exists, so a group whose files are all missing adds nothing.
                List<CheckBoxItem<MapContainer>> dif = maps?.GroupBy(g => g.hash)?.OrderBy(o => o.Key)?.ToDictionary(d => d.Key, d => d.ToList())?.SelectMany(s =>
                {
                    List<string> list = s.Value.SelectMany(sm => sm.paths).Distinct().ToList();
                    if (list.Count == 0) return new List<CheckBoxItem<MapContainer>>() { new CheckBoxItem<MapContainer>(string.Empty, new MapContainer(s.Value.FirstOrDefault(), string.Empty, mapFromReplay.paths.FirstOrDefault(), true), (v, isch)=> selectMap(v, isch))};
                    return list.Where(w => FileDirectoryFunctions.FileExists(w)).Select(ss => new CheckBoxItem<MapContainer>(ss, new MapContainer(s.Value.Find(f => f.paths.Contains(ss)), ss, mapFromReplay.paths.FirstOrDefault(), true), (v, isch) => selectMap(v, isch)));
                })?.ToList();
                mapList.AddRange(dif);

                this.maps = new ObservableCollection<CheckBoxItem<MapContainer>>(mapList?.Where(w => w != null));
            }


            // selected_map is still null here, because only selectMap assigns it.
            if (visVersions == Visibility.Collapsed && visMaps == Visibility.Collapsed)
            {
                if (selectVersionAndMap != null) selectVersionAndMap(selected_version, VersionType.None, selected_map);
                canShow = false;
            }

            // The error text hides the Run button through visButton, and clearing maps removes the
            // map choices.
            if (GlobalSettings.Instance.db_Remote_Common == null & needSwitch)
            {
                version_error = Resources.Loading_Error_Disabled_Module;
                this.maps = null;
            }

            // Tab 1 is opened when there is no version choice to make.
            selectedTab = visVersions == Visibility.Visible ? 0 : 1;
        }

        /// <summary>
        /// Works like the version callback: it unchecks every other entry and stores the map of the
        /// checked one. The selection becomes null when the entry is unchecked.
        /// </summary>
        void selectMap(Guid id, bool isChecked)
        {
            selected_map = null;
            foreach (var ss in maps) if (ss.id != id) ss.Update(false); else if (isChecked) { selected_map = ss.value.map; OnPropertyChanged("selectedMap"); }
            OnPropertyChanged("selectedMap");
        }
        public WizardCommand IRun
        {
            get
            {
                // A new command is built on each read. Executing it reports the selection, with
                // VersionType.None when no type was picked, and then closes the dialog.
                return new WizardCommand(new Action(() =>
                {
                    selectVersionAndMap?.Invoke(selected_version, selected_version_type?.value ?? VersionType.None, selected_map);
                    close?.Invoke();
                }),
                new Func<bool>(() => (string.IsNullOrWhiteSpace(selectedVer) == false || needSwitch == false) && string.IsNullOrWhiteSpace(selectedMap) == false));
            }
        }
    }
}
