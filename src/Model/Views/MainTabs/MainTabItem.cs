/*
 * Models one main-window tab: its type, size group, header text and icon, description, content and
 * nesting level, plus an observable collection of child tabs with a selected one. Both
 * constructors delegate to one initializer, which converts and freezes the icon and builds the
 * child collection. HeaderIcon, tabs and selectedTab raise change notifications so bound views
 * refresh, while the other properties have private setters and are assigned only during
 * construction, except lvl, which stays publicly writable.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Media.Imaging;
using SyriZa.Model.Helpers;

namespace SyriZa.Model.Views.MainTabs
{
    // Базовый класс для создания вкладок для главного окна программы
    public class MainTabItem : OnPropertyChange
    {
        /// <summary>
        /// Members without explicit values count up from NONE = 0, so ANALYSIS_TEMPLATE is 7;
        /// SETTINGS = 9 skips 8, and the count resumes from there, making ABOUT 10 and INTEGRATION
        /// 14.
        /// </summary>
        public enum MainTabType
        {
            NONE,
            GENERAL,
            PROFILE,
            ANALYSIS,
            RENAME,
            STORAGE,
            SWITCHER,

            ANALYSIS_TEMPLATE,
            SETTINGS = 9,
            ABOUT,

            STORAGE_MAP,
            STORAGE_REPLAYS,
            LAST_REPLAY,
            INTEGRATION,
            /// <summary>
            /// GENERAL_LOCAL reuses 14, so it compares equal to INTEGRATION; GENERAL_REMOTE and
            /// GENERAL_HISTORY continue at 15 and 16.
            /// </summary>
            GENERAL_LOCAL = INTEGRATION,
            GENERAL_REMOTE,
            GENERAL_HISTORY
        }

        public string sizeGroup { get; private set; }
        public MainTabType type { get; private set; }
        public string Header { get; private set; }

        private BitmapSource _HeaderIcon;
        public BitmapSource HeaderIcon
        {
            get => _HeaderIcon;
            private set { _HeaderIcon = value; OnPropertyChanged("HeaderIcon"); }
        }

        /// <summary>
        /// Replaces the header icon after construction; a non-null result is frozen, making it
        /// read-only and usable from other threads, and the setter notifies bindings.
        /// </summary>
        internal void UpdateIcon(System.Drawing.Bitmap HeaderIcon)
        {
            this.HeaderIcon = HeaderIcon.ConvertBitmapToBitmapSource();
            this.HeaderIcon?.Freeze();
        }


        public IMainTabContent content { get; private set; }
        public string Description { get; private set; }

        private ObservableCollection<MainTabItem> _tabs;
        public ObservableCollection<MainTabItem> tabs
        {
            get => _tabs;
            set { _tabs = value; OnPropertyChanged("tabs"); }
        }

        private MainTabItem _selectedTab;
        public MainTabItem selectedTab
        {
            get => _selectedTab;
            set { _selectedTab = value; OnPropertyChanged("selectedTab");   }
        }

        public int lvl { get; set; }   
           
        // Обьект вкладки без подвкладок
        internal MainTabItem(MainTabType type, string sizeGroup, Bitmap HeaderIcon, string Header, string Description, IMainTabContent content)
        {
            // A top-level tab gets nesting level 0.
            _MainTabItem(type, sizeGroup, HeaderIcon, Header, Description, content, 0);
        }
             
        // Обьект вкладки без подвкладок
        internal MainTabItem(MainTabType type, string sizeGroup, Bitmap HeaderIcon, string Header, string Description, IMainTabContent content, int lvl)
        {
            _MainTabItem(type, sizeGroup, HeaderIcon, Header, Description, content, lvl);
        }
        
        // Заготовка конструктора для контейнера для главных окон  
        void _MainTabItem(MainTabType type, string sizeGroup, Bitmap HeaderIcon, string Header, string Description, IMainTabContent content, int lvl, IEnumerable<MainTabItem> subtabs = null, SetObject setSubContent = null)
        {
            this.type = type;
            this.sizeGroup = sizeGroup;
            this.Header = Header;
            this.HeaderIcon = HeaderIcon.ConvertBitmapToBitmapSource();
            this.HeaderIcon?.Freeze();
            this.content = content;
            this.Description = Description;

            // Neither constructor passes subtabs, so tabs starts as a new empty collection; a
            // supplied sequence would be copied, not shared.
            tabs = subtabs == null ? new ObservableCollection<MainTabItem>() : new ObservableCollection<MainTabItem>(subtabs);
            // FirstOrDefault leaves selectedTab null when there are no subtabs.
            selectedTab = tabs.FirstOrDefault();

            this.lvl = lvl;
        }
    }
}
