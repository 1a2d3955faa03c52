/*
 * Searches one of a fixed set of four replay sites chosen in a combo box. The constructor first
 * creates searchControl, fills the site list and then selects the first site. That order matters
 * because the selected_site setter calls searchControl.Update. _Search checks for cancellation and
 * app closing, builds the request from searchControl, and asks the selected site's provider to
 * search. It then turns each hit into a remote file item.
 */
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Helpers;
using SyriZa.Model.Helpers.Search;
using SyriZa.Model.Views.Controls;
using SyriZa.Model.Views.MainTabs.TabGeneral.Search.Site;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;


namespace SyriZa.Model.Views.MainTabs.TabGeneral.Search
{
    //Search on site
    public class SearchSiteVM : Search_Form
    {
        /// <summary>
        /// Follows the combo box selection and is null when nothing is selected.
        /// </summary>
        protected override Site.SearchItem searchItem => selected_site?.value;

        public override FolderViewerVM.Type type => FolderViewerVM.Type.Remote;

        public ObservableCollection<ComboBoxItem<Site.SearchItem>> sites { get; }

        private ComboBoxItem<Site.SearchItem> _selected_site;

        public ComboBoxItem<Site.SearchItem> selected_site
        {
            get => _selected_site; set
            {
                _selected_site = value;
                OnPropertyChanged(nameof(selected_site));

                // A null selection skips the update, so the control keeps the previous site's
                // settings.
                if (selected_site != null)
                {
                    searchControl.Update(selected_site.value);
                }
            }
        }
        public SearchControlVM searchControl { get; set; }

        public WizardCommand IOpenSite => new WizardCommand(() =>
        {
            // Opens the site's full-search address through the shell, and only when that address
            // is not blank.
            if (!string.IsNullOrWhiteSpace(selected_site?.value?.siteFullSearch))
            {
                Process.Start(selected_site?.value?.siteFullSearch);
            }
        },
        () => selected_site != null);

        public SearchSiteVM(Guid parent_tab_id, DoSmth checkSearchButton, SetListItemViews displayResult) : base()
        {
            // The suggestion lambda reads selected_site when it is called, so suggestions always
            // come from the site selected at that moment.
            searchControl = new SearchControlVM(checkSearchButton, (t, v) => selected_site?.value?.provider?.LoadSuggestions(t, v));

            sites = new ObservableCollection<ComboBoxItem<Site.SearchItem>>()
            {
                new ComboBoxItem<Site.SearchItem>(new warcraft3_info()),
                new ComboBoxItem<Site.SearchItem>(new w3replayers_com()),
                new ComboBoxItem<Site.SearchItem>(new tftw3replayers_com()),
                new ComboBoxItem<Site.SearchItem>(new toomio()),
            };

            // Must run after searchControl is set, because the setter calls searchControl.Update.
            selected_site = sites?.FirstOrDefault();
        }

        protected override searchParameters GetRequestParams()
        {
            return searchControl?.CreateRequest(selected_site?.value?.siteName);
        }
        public override bool CanSearch()
        {
            return searchControl?.CanSearch()??false;
        }

        public override void Dispose()
        {
            searchControl?.Dispose();
        }

        public override void UpdateSearchPath(string path)
        {
        }

        protected override List<Item_Base> _Search(System.Threading.CancellationToken cancel, SetReportProgress DoReportProgress)
        {
            // Cancellation or app closing returns null instead of an empty list. The check is
            // repeated after the request is built.
            if (cancel.IsCancellationRequested || GlobalSettings.Instance.app.closing)
            {
                return null;
            }

            DoReportProgress?.Invoke(0, Resources.site_serach_1);
            var search_params = searchControl.CreateRequest(selected_site?.value?.siteName);

            if (cancel.IsCancellationRequested || GlobalSettings.Instance.app.closing)
            {
                return null;
            }

            DoReportProgress?.Invoke(10, Resources.site_serach_v2_1);
            // A missing site or provider leaves files null, which is reported as 0 found and
            // returns null.
            var files = selected_site?.value?.provider?.SearchOnSite(search_params, cancel, DoReportProgress);
            // Progress goes back to 0 with the found count, for example 12 files reports "12" at
            // position 0.
            DoReportProgress?.Invoke(0, string.Format(Resources.Files_found, files != null ? files.Count() : 0));

            if (files == null)
            {
                return null;
            }

            // Each hit keeps its parse, sub-parse, download and page URLs. The source type falls
            // back to None if the selection was cleared during the search.
            return (from ss in files
                    select FileOrFolder.Item_File_Remote.Create(selected_site?.value?.sourceType ?? Site.SearchItem.SourceType.None,
                    ss.name,
                    ss.url_parse,
                    ss.url_parse_sub,
                    ss.url_download,
                    ss.url))
                   .Cast<Item_Base>()
                .ToList();
        }
    }
}
