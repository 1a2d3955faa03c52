/*
 * Backs a WPF search panel. It holds every filter the user can set, decides which filter controls
 * show, decides whether a search is allowed, and turns the current values into a searchParameters
 * request. The constructor fills each pick list from the site filter in GlobalSettings, or from an
 * embedded default JSON resource when that is empty. Update then sets the ISearchControl whose
 * Need_ flags drive visibility, validation and which fields reach the request. Every filter setter
 * calls the checkSearchButton callback after raising its change. The event, uploader and
 * player-name text fields also start a background lookup through loadSuggestionsDelegate. Nested
 * Player, Hero and Unit objects follow the same pattern for each player and are gathered into the
 * request's players list.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Helpers.Search;
using SyriZa.Modules.Module_Provider.Providers.ThirdParty;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using SyriZa.Settings.Tool;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Web.UI.WebControls;
using System.Windows;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.Search
{
    /// <summary>
    /// Raises change notifications through OnPropertyChange. The searchtype field stays null until
    /// Update is called; until then every vis_ property returns Collapsed, CanSearch returns false
    /// and CreateRequest leaves every flag-gated field null.
    /// </summary>
    public class SearchControlVM : OnPropertyChange
    {
        /// <summary>
        /// Callback from the owner, called after any filter value changes and after players or
        /// their rows are removed. It may be null, so every call goes through ?.Invoke.
        /// </summary>
        private readonly DoSmth checkSearchButton;
        /// <summary>
        /// Takes a lookup code and the typed text and returns a suggestion list. It runs on a
        /// BackgroundWorker thread inside LoadSuggestion. A null result, or a null delegate, makes
        /// LoadSuggestion filter the saved list locally instead.
        /// </summary>
        private readonly LoadSuggestionsDelegate loadSuggestionsDelegate;
        /// <summary>
        /// Each vis_ getter maps one Need_ flag of searchtype to Visible, and a false flag or a
        /// null searchtype to Collapsed. Because they are computed, Update must raise their names
        /// by hand. This one and vis_IsChecked_w3g read the same Need_Format flag, so the two
        /// format boxes always show and hide together.
        /// </summary>
        public Visibility vis_IsChecked_nwg
        {
            get
            {
                if (searchtype?.Need_Format != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        /// <summary>
        /// Reads Need_Format, the same flag as vis_IsChecked_nwg.
        /// </summary>
        public Visibility vis_IsChecked_w3g
        {
            get
            {
                if (searchtype?.Need_Format != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        /// <summary>
        /// Governs the top checkbox. CreateRequest sends IsChecked_top only when this flag is on.
        /// </summary>
        public Visibility vis_IsChecked_top
        {
            get
            {
                if (searchtype?.Need_Top != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        /// <summary>
        /// Governs the observers checkbox; IsWithObs reaches the request as obs only under
        /// Need_Observers.
        /// </summary>
        public Visibility vis_IsWithObs
        {
            get
            {
                if (searchtype?.Need_Observers != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_IsRedCircle
        {
            get
            {
                if (searchtype?.Need_RedCircles != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        /// <summary>
        /// Governs both date pickers at once; date_from and date_to share the single Need_Date
        /// flag.
        /// </summary>
        public Visibility vis_date
        {
            get
            {
                if (searchtype?.Need_Date != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_game_types
        {
            get
            {
                if (searchtype?.Need_Mode != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_versions
        {
            get
            {
                if (searchtype?.Need_Version != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_categories
        {
            get
            {
                if (searchtype?.Need_Category != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_tags
        {
            get
            {
                if (searchtype?.Need_Tag != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_servers
        {
            get
            {
                if (searchtype?.Need_Server != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_events
        {
            get
            {
                if (searchtype?.Need_Event != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_creators
        {
            get
            {
                if (searchtype?.Need_Creator != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_uploaders
        {
            get
            {
                if (searchtype?.Need_Uploader != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_duration
        {
            get
            {
                if (searchtype?.Need_Duration != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_chat
        {
            get
            {
                if (searchtype?.Need_Chat != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        /// <summary>
        /// Race, team, hero, skill, level, slot and unit visibility apply to controls inside each
        /// Player row, but they are read from the parent's searchtype here.
        /// </summary>
        public Visibility vis_races
        {
            get
            {
                if (searchtype?.Need_Race != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_teams
        {
            get
            {
                if (searchtype?.Need_Team != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_heroes
        {
            get
            {
                if (searchtype?.Need_Hero != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_skills
        {
            get
            {
                if (searchtype?.Need_Skill != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_herolvls
        {
            get
            {
                if (searchtype?.Need_HeroLvl != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_heroslots
        {
            get
            {
                if (searchtype?.Need_HeroSlot != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        public Visibility vis_units
        {
            get
            {
                if (searchtype?.Need_Unit != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }
        /// <summary>
        /// Shows the count box of each Unit row. CreateRequest sends that count only under the same
        /// Need_UnitCount flag.
        /// </summary>
        public Visibility vis_unitcount
        {
            get
            {
                if (searchtype?.Need_UnitCount != true)
                    return Visibility.Collapsed;
                else
                    return Visibility.Visible;
            }
        }

        /// <summary>
        /// Both format boxes start checked. With Need_Format on, the default request therefore asks
        /// for nwg and w3g both true.
        /// </summary>
        private bool _IsChecked_nwg = true;
        /// <summary>
        /// Like every filter setter here, it raises its change and calls checkSearchButton even
        /// when the new value equals the old one.
        /// </summary>
        public bool IsChecked_nwg
        {
            get
            { return _IsChecked_nwg; }
            set
            {
                _IsChecked_nwg = value;
                OnPropertyChanged("IsChecked_nwg");
                checkSearchButton?.Invoke();
            }
        }
        private bool _IsChecked_w3g = true;
        public bool IsChecked_w3g
        {
            get
            { return _IsChecked_w3g; }
            set
            {
                _IsChecked_w3g = value;
                OnPropertyChanged("IsChecked_w3g");
                checkSearchButton?.Invoke();
            }
        }
        /// <summary>
        /// Top, observers and red-circle flags start false. CanSearch counts them as set only when
        /// checked and their Need_ flag is on.
        /// </summary>
        private bool _IsChecked_top = false;
        public bool IsChecked_top
        {
            get
            { return _IsChecked_top; }
            set
            {
                _IsChecked_top = value;
                OnPropertyChanged("IsChecked_top");
                checkSearchButton?.Invoke();
            }
        }
        private bool _IsWithObs = false;
        public bool IsWithObs
        {
            get
            { return _IsWithObs; }
            set
            {
                _IsWithObs = value;
                OnPropertyChanged("IsWithObs");
                checkSearchButton?.Invoke();
            }
        }
        private bool _IsRedCircle = false;
        public bool IsRedCircle
        {
            get
            { return _IsRedCircle; }
            set
            {
                _IsRedCircle = value;
                OnPropertyChanged("IsRedCircle");
                checkSearchButton?.Invoke();
            }
        }
        /// <summary>
        /// Both ends of the date range start null. CanSearch treats the date filter as empty only
        /// while both stay null, so setting just one end is enough. CreateRequest passes both
        /// values unchanged under Need_Date.
        /// </summary>
        private DateTime? _date_from = null;
        public DateTime? date_from
        {
            get
            {
                return _date_from;
            }
            set
            {
                _date_from = value;
                OnPropertyChanged("date_from");
                checkSearchButton?.Invoke();
            }
        }
        private DateTime? _date_to = null;
        public DateTime? date_to
        {
            get
            {
                return _date_to;
            }
            set
            {
                _date_to = value;
                OnPropertyChanged("date_to");
                checkSearchButton?.Invoke();
            }
        }
        /// <summary>
        /// The pick-list collections raise only their own change. Replacing one does not call
        /// checkSearchButton, because CanSearch reads only the selected_ values.
        /// </summary>
        private ObservableCollection<idname> _game_types;
        public ObservableCollection<idname> game_types
        {
            get
            { return _game_types; }
            set
            {
                _game_types = value;
                OnPropertyChanged("game_types");
            }
        }
        /// <summary>
        /// Selected items are idname objects: CanSearch looks at their name and CreateRequest sends
        /// their id. The blank first entry added by FixFilterData therefore counts as no choice.
        /// </summary>
        private idname _selected_game_type;
        public idname selected_game_type
        {
            get
            { return _selected_game_type; }
            set
            {
                _selected_game_type = value;
                OnPropertyChanged("selected_game_type");
                checkSearchButton?.Invoke();
            }
        }
        /// <summary>
        /// Filled once in the constructor from the site filter or the default resource, in source
        /// order with a blank entry first.
        /// </summary>
        private ObservableCollection<idname> _versions;
        public ObservableCollection<idname> versions
        {
            get
            { return _versions; }
            set
            {
                _versions = value;
                OnPropertyChanged("versions");
            }
        }
        private idname _selected_version;
        public idname selected_version
        {
            get
            { return _selected_version; }
            set
            {
                _selected_version = value;
                OnPropertyChanged("selected_version");
                checkSearchButton?.Invoke();
            }
        }
        private ObservableCollection<idname> _categories;
        public ObservableCollection<idname> categories
        {
            get
            { return _categories; }
            set
            {
                _categories = value;
                OnPropertyChanged("categories");
            }
        }
        private idname _selected_category;
        public idname selected_category
        {
            get
            { return _selected_category; }
            set
            {
                _selected_category = value;
                OnPropertyChanged("selected_category");
                checkSearchButton?.Invoke();
            }
        }
        private ObservableCollection<idname> _tags;
        public ObservableCollection<idname> tags
        {
            get
            { return _tags; }
            set
            {
                _tags = value;
                OnPropertyChanged("tags");
            }
        }
        private idname _selected_tag;
        public idname selected_tag
        {
            get
            { return _selected_tag; }
            set
            {
                _selected_tag = value;
                OnPropertyChanged("selected_tag");
                checkSearchButton?.Invoke();
            }
        }
        private ObservableCollection<idname> _servers;
        public ObservableCollection<idname> servers
        {
            get
            { return _servers; }
            set
            {
                _servers = value;
                OnPropertyChanged("servers");
            }
        }
        private idname _selected_server;
        public idname selected_server
        {
            get
            { return _selected_server; }
            set
            {
                _selected_server = value;
                OnPropertyChanged("selected_server");
                checkSearchButton?.Invoke();
            }
        }
        /// <summary>
        /// Built sorted by name like the other Ascending lists, though the selection itself is kept
        /// as free text in selected_map.
        /// </summary>
        private ObservableCollection<idname> _maps;
        public ObservableCollection<idname> maps
        {
            get
            { return _maps; }
            set
            {
                _maps = value;
                OnPropertyChanged("maps");
            }
        }
        /// <summary>
        /// Map is a free string rather than an idname, and it has no Need_ flag. CanSearch always
        /// checks it and CreateRequest always sends it, whatever the search type.
        /// </summary>
        private string _selected_map;
        public string selected_map
        {
            get
            { return _selected_map; }
            set
            {
                _selected_map = value;
                OnPropertyChanged("selected_map");
                checkSearchButton?.Invoke();
            }
        }
        /// <summary>
        /// Full event list built in the constructor. LoadSuggestion filters it locally when the
        /// delegate returns null, while events shows whichever list the latest lookup produced.
        /// </summary>
        private ObservableCollection<idname> saved_events;
        private ObservableCollection<idname> _events;
        public ObservableCollection<idname> events
        {
            get
            { return _events; }
            set
            {
                _events = value;
                OnPropertyChanged("events");
            }
        }
        /// <summary>
        /// Bound to the events drop-down state. The lookup callback opens it when the result list
        /// has items and closes it when the list is empty.
        /// </summary>
        private bool _eventsIsDropDownOpen = false;
        public bool eventsIsDropDownOpen
        {
            get
            {
                return _eventsIsDropDownOpen;
            }
            set
            {
                _eventsIsDropDownOpen = value;
                OnPropertyChanged("eventsIsDropDownOpen");
            }
        }
        private string _selected_event;
        public string selected_event
        {
            get
            { return _selected_event; }
            set
            {
                _selected_event = value;
                OnPropertyChanged("selected_event");
                checkSearchButton?.Invoke();
                // Every change of the typed event text starts a new background lookup under the
                // "tournaments" code. The callback runs when that worker completes.
                LoadSuggestion("tournaments", _selected_event, saved_events, delegate (List<idname> l, bool b)
                {
                    // The callback writes backing fields instead of properties, so this setter
                    // does not run again and start another lookup. The typed text is saved first
                    // and written back after the list is replaced, then announced, so the text
                    // stays as typed.
                    string s = _selected_event;
                    _events = new ObservableCollection<idname>(l);
                    OnPropertyChanged("events");
                    eventsIsDropDownOpen = b;
                    _selected_event = s;
                    OnPropertyChanged("selected_event");
                });
            }
        }
        private ObservableCollection<idname> _creators;
        public ObservableCollection<idname> creators
        {
            get
            { return _creators; }
            set
            {
                _creators = value;
                OnPropertyChanged("creators");
            }
        }
        /// <summary>
        /// Creator is a plain string. It has no suggestion lookup, only the creators list built in
        /// the constructor.
        /// </summary>
        private string _selected_creator;
        public string selected_creator
        {
            get
            { return _selected_creator; }
            set
            {
                _selected_creator = value;
                OnPropertyChanged("selected_creator");
                checkSearchButton?.Invoke();
            }
        }
        /// <summary>
        /// Plays the same role as saved_events, for the "user_names" lookup behind
        /// selected_uploader.
        /// </summary>
        private ObservableCollection<idname> saved_uploaders;
        private ObservableCollection<idname> _uploaders;
        public ObservableCollection<idname> uploaders
        {
            get
            { return _uploaders; }
            set
            {
                _uploaders = value;
                OnPropertyChanged("uploaders");
            }
        }
        /// <summary>
        /// Opened or closed by the uploader lookup callback, based on whether the result has
        /// entries.
        /// </summary>
        private bool _uploaderIsDropDownOpen = false;
        public bool uploaderIsDropDownOpen
        {
            get
            {
                return _uploaderIsDropDownOpen;
            }
            set
            {
                _uploaderIsDropDownOpen = value;
                OnPropertyChanged("uploaderIsDropDownOpen");
            }
        }
        private string _selected_uploader;
        public string selected_uploader
        {
            get
            { return _selected_uploader; }
            set
            {
                _selected_uploader = value;
                OnPropertyChanged("selected_uploader");
                checkSearchButton?.Invoke();
                // Mirrors the selected_event flow: a lookup under "user_names", then a list swap
                // that does not re-enter this setter.
                LoadSuggestion("user_names", _selected_uploader, saved_uploaders, delegate (List<idname> l, bool b)
                {
                    string s = _selected_uploader;
                    _uploaders = new ObservableCollection<idname>(l);
                    OnPropertyChanged("uploaders");
                    uploaderIsDropDownOpen = b;
                    _selected_uploader = s;
                    OnPropertyChanged("selected_uploader");
                });
            }
        }
        /// <summary>
        /// Duration bounds default to 0 and 100. CanSearch counts the filter as empty while from
        /// &lt;= 0 and to &gt;= 100, so lowering only the upper bound to 90 already enables a
        /// search.
        /// </summary>
        private double _duration_from = 0;
        public double duration_from
        {
            get
            { return _duration_from; }
            set
            {
                _duration_from = value;
                OnPropertyChanged("duration_from");
                checkSearchButton?.Invoke();
            }
        }
        private double _duration_to = 100;
        public double duration_to
        {
            get
            { return _duration_to; }
            set
            {
                _duration_to = value;
                OnPropertyChanged("duration_to");
                checkSearchButton?.Invoke();
            }
        }
        /// <summary>
        /// The chat text counts as set once it has any non-whitespace character, and it is sent
        /// only under Need_Chat.
        /// </summary>
        private string _chat_message;
        public string chat_message
        {
            get
            { return _chat_message; }
            set
            {
                _chat_message = value;
                OnPropertyChanged("chat_message");
                checkSearchButton?.Invoke();
            }
        }
        /// <summary>
        /// Starts null. IAddPlayer creates it on first use, and CreateRequest sends a null players
        /// list while it is still null.
        /// </summary>
        private ObservableCollection<Player> _players;
        public ObservableCollection<Player> players
        {
            get
            { return _players; }
            set
            {
                _players = value;
                OnPropertyChanged("players");
            }
        }
        /// <summary>
        /// Each read builds a fresh command. The new Player gets the searchtype current at that
        /// moment, both callbacks and a copy of saved_names. A later Update does not reach players
        /// already in the list.
        /// </summary>
        public WizardCommand IAddPlayer
        {
            get
            {
                return new WizardCommand(delegate ()
                {
                    if (players == null)
                        players = new ObservableCollection<Player>();
                    players.Add(new Player(searchtype, checkSearchButton, loadSuggestionsDelegate, saved_names));
                    checkSearchButton?.Invoke();
                });
            }
        }
        /// <summary>
        /// Removes the player whose guid matches. When none matches, Find returns null and Remove
        /// leaves the list as it was. Either way it raises players and calls checkSearchButton.
        /// </summary>
        public WizardCommand<Guid> IRemovePlayer
        {
            get
            {
                return new WizardCommand<Guid>(delegate (Guid id)
                {
                    if (players == null)
                        players = new ObservableCollection<Player>();
                    players.Remove(players.ToList().Find((f) => f.guid == id));
                    OnPropertyChanged("players");
                    checkSearchButton?.Invoke();
                });
            }
        }
        /// <summary>
        /// Race, team, hero, skill, level, slot and unit lists are shared by every Player row. Each
        /// row stores only its own selection.
        /// </summary>
        private ObservableCollection<idname> _races;
        public ObservableCollection<idname> races
        {
            get
            { return _races; }
            set
            {
                _races = value;
                OnPropertyChanged("races");
            }
        }
        private ObservableCollection<idname> _teams;
        public ObservableCollection<idname> teams
        {
            get
            { return _teams; }
            set
            {
                _teams = value;
                OnPropertyChanged("teams");
            }
        }
        private ObservableCollection<idname> _heroes;
        public ObservableCollection<idname> heroes
        {
            get
            { return _heroes; }
            set
            {
                _heroes = value;
                OnPropertyChanged("heroes");
            }
        }
        private ObservableCollection<idname> _skills;
        public ObservableCollection<idname> skills
        {
            get
            { return _skills; }
            set
            {
                _skills = value;
                OnPropertyChanged("skills");
            }
        }
        private ObservableCollection<idname> _herolvls;
        public ObservableCollection<idname> herolvls
        {
            get
            { return _herolvls; }
            set
            {
                _herolvls = value;
                OnPropertyChanged("herolvls");
            }
        }
        private ObservableCollection<idname> _heroslots;
        public ObservableCollection<idname> heroslots
        {
            get
            { return _heroslots; }
            set
            {
                _heroslots = value;
                OnPropertyChanged("heroslots");
            }
        }
        private ObservableCollection<idname> _units;
        public ObservableCollection<idname> units
        {
            get
            { return _units; }
            set
            {
                _units = value;
                OnPropertyChanged("units");
            }
        }

        /// <summary>
        /// Player-name entries built in the constructor. Each new Player copies them into its own
        /// saved list, so lookups in one row never change another row's list.
        /// </summary>
        private List<idname> saved_names;

        #region initialization
        /// <summary>
        /// The saved_ lists must be filled before their display copies, and saved_names must be
        /// filled before any Player is created, since IAddPlayer reads it.
        /// </summary>
        public SearchControlVM(DoSmth checkSearchButton, LoadSuggestionsDelegate loadSuggestionsDelegate)
        {
            this.checkSearchButton = checkSearchButton;
            this.loadSuggestionsDelegate = loadSuggestionsDelegate;
            SiteFilter def_filt = null;
            // Reads the embedded default_filter bytes as UTF-8 JSON. A blank resource leaves
            // def_filt null, and every list then comes from the global site filter alone.
            var json = Encoding.UTF8.GetString(Resources.default_filter);
            if (!string.IsNullOrWhiteSpace(json))
                def_filt = JsonConvert.DeserializeObject<SiteFilter>(json);
            // Each list prefers the site filter in GlobalSettings and falls back to the default
            // resource. Either source may be null, and FixFilterData handles both.
            game_types = new ObservableCollection<idname>(FixFilterData(def_filt?.game_types, GlobalSettings.Instance.site_filter?.game_types));
            versions = new ObservableCollection<idname>(FixFilterData(def_filt?.versions, GlobalSettings.Instance.site_filter?.versions));
            categories = new ObservableCollection<idname>(FixFilterData(def_filt?.categories, GlobalSettings.Instance.site_filter?.categories));
            tags = new ObservableCollection<idname>(FixFilterData(def_filt?.tags, GlobalSettings.Instance.site_filter?.tags));
            servers = new ObservableCollection<idname>(FixFilterData(def_filt?.servers, GlobalSettings.Instance.site_filter?.servers));
            // Lists given a sort direction are ordered by name and lose entries with a blank id.
            // The other lists keep their source order and every entry.
            maps = new ObservableCollection<idname>(FixFilterData(def_filt?.maps, GlobalSettings.Instance.site_filter?.maps, SortDirection.Ascending));
            creators = new ObservableCollection<idname>(FixFilterData(def_filt?.creators, GlobalSettings.Instance.site_filter?.creators, SortDirection.Ascending));
            saved_events = new ObservableCollection<idname>(FixFilterData(def_filt?.events, GlobalSettings.Instance.site_filter?.events, SortDirection.Ascending));
            // events is a separate collection from saved_events. Lookups can replace what is shown
            // without losing the full list.
            events = new ObservableCollection<idname>(saved_events);
            saved_uploaders = new ObservableCollection<idname>(FixFilterData(def_filt?.uploaders, GlobalSettings.Instance.site_filter?.uploaders, SortDirection.Ascending));
            uploaders = new ObservableCollection<idname>(saved_uploaders);
            // Kept as a plain List; it is only copied into each Player.
            saved_names = FixFilterData(def_filt?.names, GlobalSettings.Instance.site_filter?.names, SortDirection.Ascending).ToList();
            races = new ObservableCollection<idname>(FixFilterData(def_filt?.races, GlobalSettings.Instance.site_filter?.races));
            teams = new ObservableCollection<idname>(FixFilterData(def_filt?.teams, GlobalSettings.Instance.site_filter?.teams));
            heroes = new ObservableCollection<idname>(FixFilterData(def_filt?.heroes, GlobalSettings.Instance.site_filter?.heroes, SortDirection.Ascending));
            skills = new ObservableCollection<idname>(FixFilterData(def_filt?.skills, GlobalSettings.Instance.site_filter?.skills, SortDirection.Ascending));
            herolvls = new ObservableCollection<idname>(FixFilterData(def_filt?.herolvls, GlobalSettings.Instance.site_filter?.herolvls));
            heroslots = new ObservableCollection<idname>(FixFilterData(def_filt?.heroslots, GlobalSettings.Instance.site_filter?.heroslots));
            units = new ObservableCollection<idname>(FixFilterData(def_filt?.units, GlobalSettings.Instance.site_filter?.units, SortDirection.Ascending));
        }
        /// <summary>
        /// Picks the remote items when there is at least one, otherwise the defaults, optionally
        /// filtered and sorted, and always adds one blank idname at index 0 as the no-choice entry.
        /// Example: remote empty, defaults ("b","Zed"), ("","X"), ("a","Alf") with Ascending give
        /// blank, Alf, Zed. With no direction they give blank, Zed, X, Alf.
        /// </summary>
        private IEnumerable<idname> FixFilterData(IEnumerable<idname> items_default, IEnumerable<idname> items_remote, SortDirection? direction = null)
        {
            if (items_default == null) items_default = new List<idname>();
            if (items_remote == null) items_remote = new List<idname>();
            // Null sources were swapped for empty lists above, so Count() is safe. Copying into a
            // new List means inserting the blank entry never alters the source collection.
            var res = new List<idname>(items_remote.Count() > 0 ? items_remote : items_default);
            if (direction != null)
                switch (direction)
                {
                    case SortDirection.Ascending:
                        // Entries with a null, empty or whitespace id are dropped before sorting
                        // by name with the default string comparer.
                        res = res.Where(w => !string.IsNullOrWhiteSpace(w.id)).OrderBy(o => o.name).ToList();
                        break;
                    case SortDirection.Descending:
                        res = res.Where(w => !string.IsNullOrWhiteSpace(w.id)).OrderByDescending(o => o.name).ToList();
                        break;
                }
            // The blank entry is inserted after sorting, so it always stays first, even in
            // Descending order.
            res.Insert(0, new idname());
            return res;
        }
        /// <summary>
        /// Runs the lookup off the UI thread and passes the outcome to updateData from
        /// RunWorkerCompleted. BackgroundWorker raises that event on the starting thread when it
        /// has a synchronization context, as the WPF UI thread does.
        /// </summary>
        private void LoadSuggestion(string code, string selected_value, IEnumerable<idname> saved, UpdateCBData updateData)
        {
            using (BackgroundWorker bw_loaddata = new BackgroundWorker())
            {
                List<idname> res = new List<idname>();
                bw_loaddata.WorkerReportsProgress = true;
                bw_loaddata.DoWork += delegate (object ss, DoWorkEventArgs e)
                {
                    // Blank or whitespace text skips the delegate and restores the full saved
                    // list.
                    if (!string.IsNullOrWhiteSpace(selected_value))
                    {
                        // A non-null result from the delegate is used as it is, even when empty;
                        // only a null result falls back to the local filter.
                        var suggestions = loadSuggestionsDelegate?.Invoke(code, selected_value);
                        if (suggestions != null)
                        {
                            res = suggestions;
                            return;
                        }
                        // Case-insensitive substring match on name: typing "ali" matches "Alice"
                        // and "Khalid". Entries with a null name never match.
                        res = saved.Where(w => w.name?.ToLower().Contains(selected_value?.ToLower()) == true).ToList();
                        return;
                    }
                    res = saved.ToList();
                };
                bw_loaddata.ProgressChanged += delegate (object s, ProgressChangedEventArgs e) { };
                // The second argument opens the drop-down only when there is at least one entry,
                // so an empty result closes it.
                bw_loaddata.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs e) { updateData?.Invoke(res, res != null && res.Count > 0); };
                bw_loaddata.RunWorkerAsync();
            }
        }
        #endregion
        /// <summary>
        /// Set only by Update. It is read by the visibility getters, CanSearch and CreateRequest,
        /// and passed to each new Player.
        /// </summary>
        private ISearchControl searchtype;
        /// <summary>
        /// Stores the new search type and raises a change for every vis_ property so bindings
        /// re-read them. It does not call checkSearchButton and does not touch existing players.
        /// </summary>
        public void Update(ISearchControl searchtype)
        {
            this.searchtype = searchtype;
            OnPropertyChanged("vis_IsChecked_nwg");
            OnPropertyChanged("vis_IsChecked_w3g");
            OnPropertyChanged("vis_IsChecked_top");
            OnPropertyChanged("vis_IsWithObs");
            OnPropertyChanged("vis_IsRedCircle");
            OnPropertyChanged("vis_date");
            OnPropertyChanged("vis_game_types");
            OnPropertyChanged("vis_versions");
            OnPropertyChanged("vis_categories");
            OnPropertyChanged("vis_tags");
            OnPropertyChanged("vis_servers");
            OnPropertyChanged("vis_events");
            OnPropertyChanged("vis_creators");
            OnPropertyChanged("vis_uploaders");
            OnPropertyChanged("vis_duration");
            OnPropertyChanged("vis_chat");
            OnPropertyChanged("vis_races");
            OnPropertyChanged("vis_teams");
            OnPropertyChanged("vis_heroes");
            OnPropertyChanged("vis_skills");
            OnPropertyChanged("vis_herolvls");
            OnPropertyChanged("vis_heroslots");
            OnPropertyChanged("vis_units");
            OnPropertyChanged("vis_unitcount");
        }
        /// <summary>
        /// validation
        /// </summary>
        /// <returns></returns>
        public bool CanSearch()
        {
            // Without a search type, nothing is searchable.
            if (searchtype != null)
            {
                // The parenthesised chain is true when each listed filter is either not needed or
                // still at its empty state; the leading ! turns that into "some filter is set".
                // Any player whose own CanSearch is true also makes the result true. Example: with
                // Need_Date on and date_from set, that term is false, so the chain is false and
                // CanSearch returns true.
                return !(((searchtype.Need_Format && !IsChecked_nwg && !IsChecked_w3g) || (!searchtype.Need_Top || !IsChecked_top)) &&
                    (!searchtype.Need_Observers || !IsWithObs) &&
                    (!searchtype.Need_RedCircles || !IsRedCircle) &&
                    (!searchtype.Need_Date || (date_from == null && date_to == null)) &&
                    (!searchtype.Need_Duration || (duration_from <= 0 && duration_to >= 100)) &&
                    (!searchtype.Need_Mode || string.IsNullOrWhiteSpace(selected_game_type?.name)) &&
                    (!searchtype.Need_Version || string.IsNullOrWhiteSpace(selected_version?.name)) &&
                    (!searchtype.Need_Category || string.IsNullOrWhiteSpace(selected_category?.name)) &&
                    (!searchtype.Need_Tag || string.IsNullOrWhiteSpace(selected_tag?.name)) &&
                    (!searchtype.Need_Server || string.IsNullOrWhiteSpace(selected_server?.name)) &&
                    string.IsNullOrWhiteSpace(selected_map) &&
                    (!searchtype.Need_Event || string.IsNullOrWhiteSpace(selected_event)) &&
                    (!searchtype.Need_Creator || string.IsNullOrWhiteSpace(selected_creator)) &&
                    (!searchtype.Need_Uploader || string.IsNullOrWhiteSpace(selected_uploader)) &&
                    (!searchtype.Need_Chat || string.IsNullOrWhiteSpace(chat_message))) ||
                    (players?.Count(c => c.CanSearch()) > 0);
            }
            return false;
        }
        public void Dispose()
        {
        }
        /// <summary>
        /// Builds the request from the current values. Each field is filled only when its Need_
        /// flag is on and is null otherwise, except src, map and each player's name, which are
        /// always copied. Durations are truncated before multiplying, so 12.7 becomes 12 * 60 =
        /// 720. A player's hero or unit list stays null when that player never created one.
        /// </summary>
        public searchParameters CreateRequest(string src)
        {
            return new searchParameters()
            {
                src = src,
                category = searchtype?.Need_Category == true ? selected_category?.id : null,
                date_from = searchtype?.Need_Date == true ? date_from : null,
                date_to = searchtype?.Need_Date == true ? date_to : null,
                duration_from = searchtype?.Need_Duration == true ? (int?)((int)duration_from * 60) : null,
                duration_to = searchtype?.Need_Duration == true ? (int?)((int)duration_to * 60) : null,
                game_type = searchtype?.Need_Mode == true ? selected_game_type?.id : null,
                nwg = searchtype?.Need_Format == true ? (bool?)IsChecked_nwg : null,
                w3g = searchtype?.Need_Format == true ? (bool?)IsChecked_w3g : null,
                obs = searchtype?.Need_Observers == true ? (bool?)IsWithObs : null,
                server = searchtype?.Need_Server == true ? selected_server?.id : null,
                tag = searchtype?.Need_Tag == true ? selected_tag?.id : null,
                top = searchtype?.Need_Top == true ? (bool?)IsChecked_top : null,
                map = selected_map,
                red = searchtype?.Need_RedCircles == true ? (bool?)IsRedCircle : null,
                uploader = searchtype?.Need_Uploader == true ? selected_uploader : null,
                version = searchtype?.Need_Version == true ? selected_version?.id : null,
                chat_message = searchtype?.Need_Chat == true ? chat_message : null,
                creator = searchtype?.Need_Creator == true ? selected_creator : null,
                event_name = searchtype?.Need_Event == true ? selected_event : null,
                players = players?.Select(s => new searchParameters.player()
                {
                    name = s.selected_name,
                    race = searchtype?.Need_Race == true ? s.selected_race?.id : null,
                    team = searchtype?.Need_Team == true ? s.selected_team : null,
                    heroes = s.heroes?.Select(h => new searchParameters.player.hero()
                    {
                        name = searchtype?.Need_Hero == true ? h.selected_hero?.id : null,
                        lvl = searchtype?.Need_HeroLvl == true ? h.selected_herolvl?.id : null,
                        skill = searchtype?.Need_Skill == true ? h.selected_skill?.id : null,
                        slot = searchtype?.Need_HeroSlot == true ? h.selected_heroslot?.id : null
                    }).ToList(),
                    units = s.units?.Select(u => new searchParameters.player.unit()
                    {
                        name = searchtype?.Need_Unit == true ? u.selected_unit?.id : null,
                        count = searchtype?.Need_UnitCount == true ? (int?)u.unitcount : null
                    }).ToList()
                }).ToList()
            };
        }
        #region Player, hero and unit filters
        /// <summary>
        /// Callback shape used by both LoadSuggestion methods: the new list and whether the
        /// drop-down should open.
        /// </summary>
        private delegate void UpdateCBData(List<idname> list, bool dropdown);
        /// <summary>
        /// One player row. Each instance keeps its own name suggestions, hero rows and unit rows,
        /// plus the search type and callbacks it was given when created.
        /// </summary>
        public class Player : OnPropertyChange
        {
            private readonly DoSmth checkSearchButton;
            private readonly LoadSuggestionsDelegate loadSuggestionsDelegate;
            /// <summary>
            /// Set once in the constructor. The parent's IRemovePlayer finds the row by this value.
            /// </summary>
            public Guid guid
            {
                get;
            }
            /// <summary>
            /// Full name list copied from the parent's saved_names; names shows the latest lookup
            /// result.
            /// </summary>
            private ObservableCollection<idname> saved_names;
            private ObservableCollection<idname> _names;
            public ObservableCollection<idname> names
            {
                get
                { return _names; }
                set
                {
                    _names = value;
                    OnPropertyChanged("names");
                }
            }
            private bool _nameIsDropDownOpen = false;
            public bool nameIsDropDownOpen
            {
                get
                {
                    return _nameIsDropDownOpen;
                }
                set
                {
                    _nameIsDropDownOpen = value;
                    OnPropertyChanged("nameIsDropDownOpen");
                }
            }
            private string _selected_name;
            public string selected_name
            {
                get
                { return _selected_name; }
                set
                {
                    _selected_name = value;
                    OnPropertyChanged("selected_name");
                    checkSearchButton?.Invoke();
                    // Same flow as the parent's selected_event, using the "player_names" code and
                    // this player's own list and drop-down flag.
                    LoadSuggestion("player_names", _selected_name, saved_names, delegate (List<idname> l, bool b)
                    {
                        string s = _selected_name;
                        _names = new ObservableCollection<idname>(l);
                        OnPropertyChanged("names");
                        nameIsDropDownOpen = b;
                        _selected_name = s;
                        OnPropertyChanged("selected_name");
                    });
                }
            }
            private idname _selected_race;
            public idname selected_race
            {
                get
                { return _selected_race; }
                set
                {
                    _selected_race = value;
                    OnPropertyChanged("selected_race");
                    checkSearchButton?.Invoke();
                }
            }
            /// <summary>
            /// Team is a free string, and CreateRequest sends it only under Need_Team.
            /// </summary>
            private string _selected_team;
            public string selected_team
            {
                get
                { return _selected_team; }
                set
                {
                    _selected_team = value;
                    OnPropertyChanged("selected_team");
                    checkSearchButton?.Invoke();
                }
            }
            private ObservableCollection<Hero> _heroes;
            public ObservableCollection<Hero> heroes
            {
                get
                { return _heroes; }
                set
                {
                    _heroes = value;
                    OnPropertyChanged("heroes");
                }
            }
            private ObservableCollection<Unit> _units;
            public ObservableCollection<Unit> units
            {
                get
                { return _units; }
                set
                {
                    _units = value;
                    OnPropertyChanged("units");
                }
            }
            /// <summary>
            /// Computed from the hero count, so the commands that change heroes raise vis_heroes
            /// themselves.
            /// </summary>
            public Visibility vis_heroes
            {
                get
                {
                    if (heroes?.Count > 0)
                        return Visibility.Visible;
                    else
                        return Visibility.Collapsed;
                }
            }
            public Visibility vis_units
            {
                get
                {
                    if (units?.Count > 0)
                        return Visibility.Visible;
                    else
                        return Visibility.Collapsed;
                }
            }
            /// <summary>
            /// Adds an empty Hero that shares this player's search type and callback, then
            /// refreshes the hero list and its visibility.
            /// </summary>
            public WizardCommand IAddHeroes
            {
                get
                {
                    return new WizardCommand(delegate ()
                    {
                        if (heroes == null)
                            heroes = new ObservableCollection<Hero>();
                        heroes.Add(new Hero(searchtype, checkSearchButton));
                        this.OnPropertyChanged("vis_heroes");
                        OnPropertyChanged("heroes");
                    });
                }
            }
            /// <summary>
            /// Adds an empty Unit in the same way, creating the collection on first use.
            /// </summary>
            public WizardCommand IAddUnits
            {
                get
                {
                    return new WizardCommand(delegate ()
                    {
                        if (units == null)
                            units = new ObservableCollection<Unit>();
                        units.Add(new Unit(searchtype, checkSearchButton));
                        OnPropertyChanged("units");
                        OnPropertyChanged("vis_units");
                    });
                }
            }
            /// <summary>
            /// Works like IRemovePlayer: removes by guid, leaves the list as it was for an unknown
            /// guid, then refreshes visibility and calls checkSearchButton.
            /// </summary>
            public WizardCommand<Guid> IRemoveHeroes
            {
                get
                {
                    return new WizardCommand<Guid>(delegate (Guid id)
                    {
                        if (heroes == null)
                            heroes = new ObservableCollection<Hero>();
                        heroes.Remove(heroes.ToList().Find((f) => f.guid == id));
                        OnPropertyChanged("heroes");
                        OnPropertyChanged("vis_heroes");
                        checkSearchButton?.Invoke();
                    });
                }
            }
            public WizardCommand<Guid> IRemoveUnits
            {
                get
                {
                    return new WizardCommand<Guid>(delegate (Guid id)
                    {
                        if (units == null)
                            units = new ObservableCollection<Unit>();
                        units.Remove(units.ToList().Find((f) => f.guid == id));
                        OnPropertyChanged("units");
                        OnPropertyChanged("vis_units");
                        checkSearchButton?.Invoke();
                    });
                }
            }

            /// <summary>
            /// A null names argument throws, because it is copied into a new ObservableCollection.
            /// </summary>
            public Player(ISearchControl searchtype, DoSmth checkSearchButton, LoadSuggestionsDelegate loadSuggestionsDelegate, IEnumerable<idname> names)
            {
                guid = Guid.NewGuid();
                this.searchtype = searchtype;
                this.checkSearchButton = checkSearchButton;
                this.loadSuggestionsDelegate = loadSuggestionsDelegate;
                // The displayed names start as a second copy of the saved list, so replacing names
                // later leaves saved_names intact.
                saved_names = new ObservableCollection<idname>(names);
                this.names = new ObservableCollection<idname>(saved_names);
            }

            #region initialization
            /// <summary>
            /// Same logic as the parent's LoadSuggestion, but it calls the loadSuggestionsDelegate
            /// this player was given.
            /// </summary>
            private void LoadSuggestion(string code, string selected_value, IEnumerable<idname> saved, UpdateCBData updateData)
            {
                using (BackgroundWorker bw_loaddata = new BackgroundWorker())
                {
                    List<idname> res = new List<idname>();
                    bw_loaddata.WorkerReportsProgress = true;
                    bw_loaddata.DoWork += delegate (object ss, DoWorkEventArgs e)
                    {
                        if (!string.IsNullOrWhiteSpace(selected_value))
                        {
                            var suggestions = loadSuggestionsDelegate?.Invoke(code, selected_value);
                            if (suggestions != null)
                            {
                                res = suggestions;
                                return;
                            }
                            res = saved.Where(w => w.name?.ToLower().Contains(selected_value?.ToLower()) == true).ToList();
                            return;
                        }
                        res = saved.ToList();
                    };
                    bw_loaddata.ProgressChanged += delegate (object s, ProgressChangedEventArgs e) { };
                    bw_loaddata.RunWorkerCompleted += delegate (object s, RunWorkerCompletedEventArgs e) { updateData?.Invoke(res, res != null && res.Count > 0); };
                    bw_loaddata.RunWorkerAsync();
                }
            }
            #endregion
            /// <summary>
            /// The search type given at creation; nothing here changes it later.
            /// </summary>
            private ISearchControl searchtype;
            public bool CanSearch()
            {
                if (searchtype != null)
                {
                    // True when the name is set, or a needed race or team is set, or any hero or
                    // unit row passes its own CanSearch. The name counts whatever the Need_ flags
                    // say.
                    return !(string.IsNullOrWhiteSpace(selected_name) &&
                        (!searchtype.Need_Race || string.IsNullOrWhiteSpace(selected_race?.name)) &&
                        (!searchtype.Need_Team || string.IsNullOrWhiteSpace(selected_team))) ||
                        heroes?.Count(c => c.CanSearch()) > 0 ||
                        units?.Count(c => c.CanSearch()) > 0;
                }
                return false;
            }
            /// <summary>
            /// One hero row under a player. Its four picks are idname values whose id goes into the
            /// request, each gated by its own Need_ flag.
            /// </summary>
            public class Hero : OnPropertyChange
            {
                private readonly DoSmth checkSearchButton;
                /// <summary>
                /// Set once in the constructor; IRemoveHeroes matches on it.
                /// </summary>
                public Guid guid
                {
                    get;
                }
                private idname _selected_hero;
                public idname selected_hero
                {
                    get
                    { return _selected_hero; }
                    set
                    {
                        _selected_hero = value;
                        OnPropertyChanged("selected_hero");
                        checkSearchButton?.Invoke();
                    }
                }
                private idname _selected_skill;
                public idname selected_skill
                {
                    get
                    { return _selected_skill; }
                    set
                    {
                        _selected_skill = value;
                        OnPropertyChanged("selected_skill");
                        checkSearchButton?.Invoke();
                    }
                }
                private idname _selected_herolvl;
                public idname selected_herolvl
                {
                    get
                    { return _selected_herolvl; }
                    set
                    {
                        _selected_herolvl = value;
                        OnPropertyChanged("selected_herolvl");
                        checkSearchButton?.Invoke();
                    }
                }
                private idname _selected_heroslot;
                public idname selected_heroslot
                {
                    get
                    { return _selected_heroslot; }
                    set
                    {
                        _selected_heroslot = value;
                        OnPropertyChanged("selected_heroslot");
                        checkSearchButton?.Invoke();
                    }
                }
                /// <summary>
                /// Receives the searchtype the player had when the row was added.
                /// </summary>
                public Hero(ISearchControl searchtype, DoSmth checkSearchButton)
                {
                    guid = Guid.NewGuid();
                    this.searchtype = searchtype;
                    this.checkSearchButton = checkSearchButton;
                }
                private ISearchControl searchtype;
                public bool CanSearch()
                {
                    if (searchtype != null)
                    {
                        // True when at least one needed pick has a non-blank name. Picks whose
                        // flag is off never count.
                        return !((!searchtype.Need_Hero || string.IsNullOrWhiteSpace(selected_hero?.name)) &&
                            (!searchtype.Need_Skill || string.IsNullOrWhiteSpace(selected_skill?.name)) &&
                            (!searchtype.Need_HeroLvl || string.IsNullOrWhiteSpace(selected_herolvl?.name)) &&
                            (!searchtype.Need_HeroSlot || string.IsNullOrWhiteSpace(selected_heroslot?.name)));
                    }
                    return false;
                }
            }
            /// <summary>
            /// One unit row under a player: a picked unit and a count, each gated by its own Need_
            /// flag in CreateRequest.
            /// </summary>
            public class Unit : OnPropertyChange
            {
                private readonly DoSmth checkSearchButton;
                public Guid guid
                {
                    get;
                }
                private idname _selected_unit;
                public idname selected_unit
                {
                    get
                    { return _selected_unit; }
                    set
                    {
                        _selected_unit = value;
                        OnPropertyChanged("selected_unit");
                        checkSearchButton?.Invoke();
                    }
                }
                /// <summary>
                /// Count starts at 0, which counts as no filter in CanSearch.
                /// </summary>
                private int _unitcount = 0;
                public int unitcount
                {
                    get
                    { return _unitcount; }
                    set
                    {
                        _unitcount = value;
                        OnPropertyChanged("unitcount");
                        checkSearchButton?.Invoke();
                    }
                }
                public Unit(ISearchControl searchtype, DoSmth checkSearchButton)
                {
                    guid = Guid.NewGuid();
                    this.searchtype = searchtype;
                    this.checkSearchButton = checkSearchButton;
                }
                private ISearchControl searchtype;
                public bool CanSearch()
                {
                    if (searchtype != null)
                    {
                        // True when a needed unit is picked or, under Need_UnitCount, the count is
                        // above 0. Example: a count of 3 with Need_UnitCount on passes even with
                        // no unit picked.
                        return !((!searchtype.Need_Unit || string.IsNullOrWhiteSpace(selected_unit?.name)) &&
                            (!searchtype.Need_UnitCount || unitcount <= 0));
                    }
                    return false;
                }
            }
        }
        #endregion
    }
}
