/*
 * This is the base for a search form: Search forwards to the subclass's _Search with the
 * cancellation token and progress callback, and SaveSearchHistory records a finished search in the
 * global settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SyriZa.Model.Helpers;
using SyriZa.Model.Helpers.Search;
using SyriZa.Model.Views.Controls;
using SyriZa.Model.Views.MainTabs.TabGeneral.Search.Site;
using SyriZa.Model.FileOrFolder;
using SyriZa.Settings.Tool;
using SyriZa.Settings.Global;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.Search
{
    public abstract class Search_Form : OnPropertyChange, IDisposable
    {
        protected abstract Site.SearchItem searchItem { get; }
        public abstract FolderViewerVM.Type type { get; }

        protected abstract List<Item_Base> _Search(System.Threading.CancellationToken cancel, SetReportProgress DoReportProgress);
        protected abstract searchParameters GetRequestParams();
        public abstract void UpdateSearchPath(string path);
        public abstract bool CanSearch();
        public abstract void Dispose();

        public List<Item_Base> Search(System.Threading.CancellationToken cancel, SetReportProgress DoReportProgress)
        => _Search(cancel, DoReportProgress);

        public void SaveSearchHistory(List<Item_Base> items)
        {
            searchParameters request = GetRequestParams();

            var searchData = GlobalSettings.Instance.app.searchData;
            // A null searchItem stores no site name and source type None, and a null request from
            // GetRequestParams stores no request text.
            searchData.Add(TS_SearchData.Create(items, searchItem?.siteName, searchItem?.sourceType ?? Site.SearchItem.SourceType.None, request?.ToString()));
            // Keeps only non-null entries with non-blank names, sorts them descending by their
            // first 22 characters and keeps 15. For example, 15 stored entries plus the new one
            // gives 16, so whichever sorts last is dropped, even the new entry.
            GlobalSettings.Instance.app.searchData = searchData.Where(w => w != null && !string.IsNullOrWhiteSpace(w.Name)).OrderByDescending(o => o.Name?.Substring(0, 22)).Take(15).ToList();
        }
    }
}
