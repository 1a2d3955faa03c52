/*
 * View models for a search tab. SearchItem owns one search template, built by a factory delegate
 * from the tab's Guid, and exposes commands that pass that Guid to select and close callbacks.
 * SearchItemMenu is the matching menu entry; SearchItem creates it lazily and keeps its IsChecked
 * state there. A tab number of zero gives an empty header and a hidden close button, and no
 * template is built at creation.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.MainTabs.TabGeneral.Search;
using SyriZa.Model.Views.Controls;
using SyriZa.Properties;
using System;
using System.Windows;
using System.Windows.Threading;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.Search
{
    public class SearchItemMenu : OnPropertyChange
    {
        private bool _IsChecked;

        public string Header { get; private set; }

        /// <summary>
        /// Menu entries never show a close button.
        /// </summary>
        public Visibility isCloseVis { get { return Visibility.Collapsed; } }
        public bool IsChecked { 
            get { 
                return _IsChecked; 
            }
            set {
                _IsChecked = value;
                OnPropertyChanged("IsChecked");
            }
        }

        public SearchItemMenu(string Header)
        {
            this.Header = Header;
        }

        /// <summary>
        /// Sets Header without raising a change notification; SearchItem.MenuHeader calls this on
        /// every read.
        /// </summary>
        public void UpdateHeader(string Header)
        {
            this.Header = Header;
        }

    }

    public class SearchItem : OnPropertyChange, ITabControlScroll
    {
        private CreateForm create_template;

        private object _MenuHeader;
        /// <summary>
        /// The menu item is created on the first read and refreshed with the current Header on each
        /// read, so a renumbered tab shows its new header on the next read.
        /// </summary>
        public object MenuHeader { get {
                if(_MenuHeader == null)
                {
                    _MenuHeader = new SearchItemMenu(this.Header);
                }
                (_MenuHeader as SearchItemMenu).UpdateHeader(this.Header);
                return _MenuHeader; 
            } }

        public Guid tabID { get; private set; }
        private int _tab_number;
        public int tab_number { 
            get { return _tab_number; }
            // Header and isCloseVis both derive from the tab number, so both are re-announced when
            // it changes.
            set {
                _tab_number = value;
                OnPropertyChanged("Header");
                OnPropertyChanged("isCloseVis");
            }
        }
        public delegate SearchTemplateVM CreateForm(Guid id);

        public string Header { get {
                if (tab_number > 0)
                {
                    // For example, tab number 3 gives the localized search word followed by #3;
                    // zero or a negative number gives an empty header.
                    return Resources.Search + " #" + tab_number;
                }
                return "";
            } }
        public Visibility isCloseVis { get {
                if (_tab_number == 0)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            } }

        private SearchTemplateVM _template;
        public SearchTemplateVM template { get { return this._template; } private set { this._template = value; OnPropertyChanged("template"); } }

        /// <summary>
        /// The state is stored on the menu item rather than here, so the tab and its menu entry
        /// share one value.
        /// </summary>
        public bool IsChecked { get { return (MenuHeader as SearchItemMenu)?.IsChecked ?? false; } set {
                var item = MenuHeader as SearchItemMenu;
                if(item != null)
                    item.IsChecked = value;
                OnPropertyChanged("IsChecked"); } }

        SetGuid selectTab;
        SetGuid closeTab;

        /// <summary>
        /// A new command is built on each read, and it does nothing when the callback is null.
        /// </summary>
        public WizardCommand ITabSelect { get { return new WizardCommand(delegate { selectTab?.Invoke(tabID); }); } }
        public WizardCommand ICloseTab { get { return new WizardCommand(delegate { closeTab?.Invoke(tabID); }); } }

        public SearchItem(int tab_number, Guid tabID, CreateForm create_template, SetGuid selectTab, SetGuid closeTab)
        {
            Create(tab_number, tabID, create_template, selectTab, closeTab);
        }


        /// <summary>
        /// Tabs created without an ID get a new Guid.
        /// </summary>
        public SearchItem(int tab_number, CreateForm create_template, SetGuid selectTab, SetGuid closeTab)
        {
            Create(tab_number, Guid.NewGuid(), create_template, selectTab, closeTab);
        }

        /// <summary>
        /// Перемещает к данной реплее поиска
        /// </summary>
        /// <param name="droppedFile"></param>
        public void ScrollToFile(SearchTemplateVM.CmdParams droppedFile)
        {
            template?.ScrollToFile(droppedFile);
        }


        #region create

        private void Create(int tab_number, Guid tabID, CreateForm create_template, SetGuid selectTab, SetGuid closeTab)
        {
            this.create_template = create_template;
            this.selectTab = selectTab;
            this.closeTab = closeTab;
            this.tabID = tabID;
            this.tab_number = tab_number;


            // Tab zero gets no template here.
            if (tab_number != 0)
            {
                this.template = create_template?.Invoke(this.tabID);
            }
        }

        #endregion

        /// <summary>
        /// Unlike Create, this builds a template even when the new number is zero, and the template
        /// is null only when there is no factory.
        /// </summary>
        public void UpdateTemplate(int new_tab_number)
        {
            this.tab_number = new_tab_number;
            this.template = create_template != null ? create_template(this.tabID) : null;
        }


        public void CallShowData()
        {
            template?.itemListControl?.RefreshSelectedReplayData();
        }


        #region dispose

        /// <summary>
        /// Disposes only the template.
        /// </summary>
        public void Dispose()
        {
            template?.Dispose();
        }

        #endregion


    }
}
