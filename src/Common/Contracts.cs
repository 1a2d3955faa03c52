/*
 * Holds only declarations, spread over several namespaces: delegates, interfaces and enums with no
 * code of their own. The interfaces state what a window, screen, info tab, search form, search
 * control and storage must offer, and several of them have no members at all. The delegates
 * describe callbacks that pass a progress state, a tab, a file path, a link or a notification.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.MainTabs;
using SyriZa.Modules.Module_Notification;
using SyriZa.Modules.Module_Provider.Providers.ThirdParty;
using System;
using System.Collections.Generic;

namespace SyriZa.Settings.Tool
{
    public delegate void SetProgressLoad(bool isLoading, string text);
    public delegate void SetMainTabItem(MainTabItem.MainTabType tab);
    public delegate void ShowReplayFileInfo(string filePath);
    public delegate void ShowReplaySiteInfo(string link);
}

namespace SyriZa.Modules.Module_Notification
{
    public delegate void ShowNotification(NotificationItem item);
}

namespace SyriZa.Model.Window
{
    public interface ISimpleWindow
    {
        /// <summary>
        /// The progress callback comes in with each call, so an implementer reports through the
        /// caller's handler and need not store one.
        /// </summary>
        void UpdateView(Settings.Tool.SetProgressLoad setProgressLoad);
    }
}

namespace SyriZa.Model.Views
{
    public interface IComboBoxItem
    {
        string content { get; }
    }
}

namespace SyriZa.Model.Views.Screen
{
    public interface IScreen
    {
        void Update(object data);
    }

    /// <summary>
    /// A class implementing this has both Update overloads: the object one from IScreen and this
    /// typed one.
    /// </summary>
    public interface IScreen<T> : IScreen
    {
        void Update(T data);
    }
}

namespace SyriZa.Model.Views.MainTabs
{
    /// <summary>
    /// Has no members; it only marks types, for use in type checks or collections.
    /// </summary>
    public interface IMainTabContent
    {
    }
}

namespace SyriZa.Model.Views.MainTabs.TabSettings
{
    public interface ISettingTab
    {
    }
}

namespace SyriZa.Model.Views.Controls
{
    public interface ITabControlScroll
    {
    }
}

namespace SyriZa.Model.FileOrFolder
{
    public interface IExtendedInfo
    {
        string filterSource { get; }
    }
}

namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs
{
    public interface IInfoTabContent
    {
        /// <summary>
        /// ShowData takes no arguments, so anything it shows has to be kept by the implementer, for
        /// instance during GenerateData.
        /// </summary>
        void GenerateData(object data, object dataView);
        void ShowData();
    }
}

namespace SyriZa.Model.Views.MainTabs.TabGeneral.Search
{
    /// <summary>
    /// Returns idname items for a code and a selected value.
    /// </summary>
    public delegate List<idname> LoadSuggestionsDelegate(string code, string selected_value);

    /// <summary>
    /// A search form is IDisposable, so its owner has to call Dispose when done with it.
    /// </summary>
    public interface ISearchForm : IDisposable
    {
        void UpdateSearchPath(string path);
    }

    /// <summary>
    /// Has twenty-three read-only Need_ flags and nothing else.
    /// </summary>
    public interface ISearchControl
    {
        bool Need_Top { get; }
        bool Need_Format { get; }
        bool Need_Observers { get; }
        bool Need_RedCircles { get; }
        bool Need_Date { get; }
        bool Need_Version { get; }
        bool Need_Mode { get; }
        bool Need_Category { get; }
        bool Need_Tag { get; }
        bool Need_Server { get; }
        bool Need_Event { get; }
        bool Need_Creator { get; }
        bool Need_Uploader { get; }
        bool Need_Duration { get; }
        bool Need_Chat { get; }
        bool Need_Race { get; }
        bool Need_Team { get; }
        bool Need_Hero { get; }
        bool Need_Skill { get; }
        bool Need_HeroLvl { get; }
        bool Need_HeroSlot { get; }
        bool Need_Unit { get; }
        bool Need_UnitCount { get; }
    }
}

namespace SyriZa.Model.Views.MainTabs.TabAnalytics
{
    public interface IATab
    {
    }
}

namespace SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate
{
    public interface ICheckBoxTemplate
    {
        string display_text { get; }
    }
}

namespace SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.VSType
{
    /// <summary>
    /// Race is 0 and Hero is 1, so an unset field of this type reads as Race.
    /// </summary>
    public enum EVSType { Race, Hero }
}

namespace SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.Params
{
    public enum EParamsType { Comparation, Personal }
}

namespace SyriZa.Model.Views.MainTabs.TabAnalytics.ATemplate.Data
{
    /// <summary>
    /// Map is 0, the default, and the values go up to 4 for HeroEfficiency.
    /// </summary>
    public enum EDataType { Map, MapWinrate, RaceWinrate, HeroCombWinrate, HeroEfficiency }
}

namespace SyriZa.Model.Views.MainTabs.TabStorage
{
    public interface IStorage
    {
        string folder_list_header { get; }
        string button_share_start_text { get; }
        string button_share_stop_text { get; }
        string SelectFolderHeader { get; }
        Settings.Settings_Storage settings { get; }
        List<string> default_folders { get; }
        List<string> formats { get; }
        FileOrFolder.Item_File_Local.FileStatus notTargetFile { get; }
        /// <summary>
        /// With the optional arguments left out, the sort column is null and the direction is
        /// ascending.
        /// </summary>
        List<FileOrFolder.Item_File_Local> SelectFilesFromDB(List<string> folders, string dg_colName = null, System.ComponentModel.ListSortDirection dg_sortdirection = System.ComponentModel.ListSortDirection.Ascending);
        DB.CountStatData CountStatFromDB(List<string> folders);
        void UpdateServerStats(List<string> hashes, FileOrFolder.Item_File_Local.ServerExchangeStatus stat);
        /// <summary>
        /// These three members share the ServerDataFileCheck list type, so the selected files can
        /// be passed straight to the check and then the upload.
        /// </summary>
        List<Modules.Module_Provider.Providers.ServerDataFileCheck> SelectFilesForServer();
        Modules.Module_Provider.Providers.ServerDataFileCheckResponse CheckExistsFilesOnServer(List<Modules.Module_Provider.Providers.ServerDataFileCheck> files);
        List<string> UploadNewFilesToServer(List<Modules.Module_Provider.Providers.ServerDataFileCheck> files);
        void UpdateFileStats_FindDublicate();
        void DeleteFiles(List<FileOrFolder.Item_File_Local> files);
        void InsertFiles(FileOrFolder.Item_File_Local item);
    }
}
