/*
 * Describes each place a replay search can run against. Each SearchItem subclass answers 23 Need_*
 * flags saying which filters apply, and gives a display name, a search address, a SourceType and a
 * provider. Four subclasses return fixed values. The folder subclass takes its name from a path
 * and has no address or provider. Search_Form reads siteName and sourceType from the selected item
 * when it saves search history.
 */
using SyriZa.Model.Views;
using SyriZa.Modules.Module_Provider.Providers.ThirdParty;
using SyriZa.Settings.Global;

namespace SyriZa.Model.Views.MainTabs.TabGeneral.Search.Site
{
    /// <summary>
    /// Implements IComboBoxItem so that an item can be listed for selection, with siteName as the
    /// text shown.
    /// </summary>
    public abstract class SearchItem : IComboBoxItem, ISearchControl
    {
        public string content => siteName;
        /// <summary>
        /// Each Need_* flag tells the search form whether that filter applies to this source. Every
        /// subclass overrides all 23 of them with a constant.
        /// </summary>
        public abstract bool Need_Top { get; }
        public abstract bool Need_Format { get; }
        public abstract bool Need_Observers { get; }
        public abstract bool Need_RedCircles { get; }
        public abstract bool Need_Date { get; }
        public abstract bool Need_Version { get; }
        public abstract bool Need_Mode { get; }
        public abstract bool Need_Category { get; }
        public abstract bool Need_Tag { get; }
        public abstract bool Need_Server { get; }
        public abstract bool Need_Event { get; }
        public abstract bool Need_Creator { get; }
        public abstract bool Need_Uploader { get; }
        public abstract bool Need_Duration { get; }
        public abstract bool Need_Chat { get; }
        public abstract bool Need_Race { get; }
        public abstract bool Need_Team { get; }
        public abstract bool Need_Hero { get; }
        public abstract bool Need_Skill { get; }
        public abstract bool Need_HeroLvl { get; }
        public abstract bool Need_HeroSlot { get; }
        public abstract bool Need_Unit { get; }
        public abstract bool Need_UnitCount { get; }

        /// <summary>
        /// Subclasses backed by a site return that site's replay list address here, and the folder
        /// subclass returns an empty string.
        /// </summary>
        public abstract string siteFullSearch { get; }
        public abstract string siteName { get; }

        /// <summary>
        /// No member has the value 1. None is used by the folder subclass, and Search_Form also
        /// falls back to it when no item is set.
        /// </summary>
        public enum SourceType
        {
            None = 0,
            warcraft3info = 2,
            toomio = 3,
            w3replayerscom = 4,
            tftw3replayerscom = 5,
        }
        public abstract SourceType sourceType { get; }

        /// <summary>
        /// Read through a getter, so the subclasses look the provider up again from GlobalSettings
        /// on every access rather than holding their own copy.
        /// </summary>
        internal abstract Provider_Base provider { get; }
    }
    /// <summary>
    /// This source enables ten filters, covering version, mode, event, race, hero, category, tag,
    /// uploader, team and top. It has the same flag set as w3replayers_com.
    /// </summary>
    public class tftw3replayers_com : SearchItem
    {
        public override string siteFullSearch => "https://tft.w3replayers.com/replays";

        public override string siteName => "tft.w3replayers.com";

        public override SourceType sourceType => SourceType.tftw3replayerscom;

        /// <summary>
        /// This is a separate provider entry from the one w3replayers_com uses, although both
        /// classes request the same filters.
        /// </summary>
        internal override Provider_Base provider => GlobalSettings.Instance.modules.provider.site_w3replays_tft;

        public override bool Need_Top => true;
        public override bool Need_Version => true;
        public override bool Need_Mode => true;
        public override bool Need_Event => true;

        public override bool Need_Race => true;
        public override bool Need_Hero => true;

        public override bool Need_Category => true;
        public override bool Need_Tag => true;
        public override bool Need_Uploader => true;
        public override bool Need_Team => true;

        /// <summary>
        /// All other filters are off here, including date, server, duration and the finer hero and
        /// unit filters.
        /// </summary>
        public override bool Need_Observers => false;
        public override bool Need_RedCircles => false;
        public override bool Need_Date => false;
        public override bool Need_Server => false;

        public override bool Need_Creator => false;
        public override bool Need_Chat => false;
        public override bool Need_Skill => false;
        public override bool Need_Format => false;
        public override bool Need_Duration => false;

        public override bool Need_HeroLvl => false;
        public override bool Need_HeroSlot => false;
        public override bool Need_Unit => false;
        public override bool Need_UnitCount => false;
    }
    /// <summary>
    /// Only three filters are enabled here, date, server and duration, which is the smallest set of
    /// the five subclasses.
    /// </summary>
    public class toomio : SearchItem
    {
        public override string siteFullSearch => "https://archive.toom.io/wc3/replays";

        /// <summary>
        /// The display name differs from the class name, and this name is what appears in the list
        /// and in saved search history.
        /// </summary>
        public override string siteName => "hostbots";

        public override SourceType sourceType => SourceType.toomio;

        internal override Provider_Base provider => GlobalSettings.Instance.modules.provider.site_hostbots;

        public override bool Need_Date => true;
        public override bool Need_Server => true;
        public override bool Need_Duration => true;

        public override bool Need_Top => false;
        public override bool Need_RedCircles => false;
        public override bool Need_Version => false;
        public override bool Need_Mode => false;
        public override bool Need_Event => false;
        public override bool Need_Race => false;
        public override bool Need_Hero => false;
        public override bool Need_Category => false;
        public override bool Need_Tag => false;
        public override bool Need_Uploader => false;
        public override bool Need_Team => false;
        public override bool Need_Observers => false;
        public override bool Need_Creator => false;
        public override bool Need_Chat => false;
        public override bool Need_Skill => false;
        public override bool Need_Format => false;
        public override bool Need_HeroLvl => false;
        public override bool Need_HeroSlot => false;
        public override bool Need_Unit => false;
        public override bool Need_UnitCount => false;
    }
    /// <summary>
    /// This class matches tftw3replayers_com flag for flag. It differs only in its address, name,
    /// SourceType and provider.
    /// </summary>
    public class w3replayers_com : SearchItem
    {
        public override string siteFullSearch => "https://w3replayers.com/replays";

        public override string siteName => "w3replayers.com";

        public override SourceType sourceType => SourceType.w3replayerscom;

        internal override Provider_Base provider => GlobalSettings.Instance.modules.provider.site_w3replays_roc;

        public override bool Need_Top => true;
        public override bool Need_Version => true;
        public override bool Need_Mode => true;

        public override bool Need_Event => true;

        public override bool Need_Race => true;
        public override bool Need_Hero => true;

        public override bool Need_Category => true;
        public override bool Need_Tag => true;
        public override bool Need_Uploader => true;
        public override bool Need_Team => true;

        public override bool Need_Observers => false;
        public override bool Need_RedCircles => false;
        public override bool Need_Date => false;
        public override bool Need_Server => false;

        public override bool Need_Creator => false;
        public override bool Need_Chat => false;
        public override bool Need_Skill => false;
        public override bool Need_Format => false;
        public override bool Need_Duration => false;

        public override bool Need_HeroLvl => false;
        public override bool Need_HeroSlot => false;
        public override bool Need_Unit => false;
        public override bool Need_UnitCount => false;
    }

    /// <summary>
    /// A local folder source has 17 filters enabled. It is the only subclass shown with the
    /// observers, red circles, creator, chat or skill filters, and it disables only the six filters
    /// tied to site listings.
    /// </summary>
    public class folder : SearchItem
    {
        /// <summary>
        /// There is no remote address, since the search runs over a local path.
        /// </summary>
        public override string siteFullSearch => "";
        /// <summary>
        /// This is a get-only auto-property, so it can only be set in the constructor, and it stays
        /// fixed for the item's lifetime.
        /// </summary>
        public override string siteName { get; }
        public override SourceType sourceType => SourceType.None;

        /// <summary>
        /// There is no provider for a local folder, so code reading provider must handle null for
        /// this source.
        /// </summary>
        internal override Provider_Base provider => null;

        public override bool Need_Date => true;
        public override bool Need_Duration => true;
        public override bool Need_Team => true;
        public override bool Need_Observers => true;
        public override bool Need_RedCircles => true;
        public override bool Need_Creator => true;
        public override bool Need_Chat => true;
        public override bool Need_Skill => true;
        public override bool Need_Format => true;
        public override bool Need_HeroLvl => true;
        public override bool Need_HeroSlot => true;
        public override bool Need_Unit => true;
        public override bool Need_UnitCount => true;
        public override bool Need_Version => true;
        public override bool Need_Mode => true;
        public override bool Need_Race => true;
        public override bool Need_Hero => true;

        /// <summary>
        /// These filters are site-side fields such as top, event, category, tag, uploader and
        /// server.
        /// </summary>
        public override bool Need_Top => false;
        public override bool Need_Event => false;
        public override bool Need_Category => false;
        public override bool Need_Tag => false;
        public override bool Need_Uploader => false;
        public override bool Need_Server => false;

        public folder(string path)
        {
            // Uses the last name part of the path. When GetFileName returns null, the localized
            // local-folder text is used instead, so siteName is not null unless that resource is.
            siteName = SyriZa.Model.Helpers.FileDirectoryFunctions.GetFileName(path) ?? SyriZa.Properties.Resources.Local_Folder;
        }
    }
    /// <summary>
    /// This source enables twelve filters, including duration, format and hero level, hero slot,
    /// unit and unit count. It is the only site-backed subclass here that offers the hero and unit
    /// detail filters.
    /// </summary>
    public class warcraft3_info : SearchItem
    {
        public override string siteFullSearch => "https://warcraft3.info/replays/";

        public override string siteName => "warcraft3.info";

        public override SourceType sourceType => SourceType.warcraft3info;

        /// <summary>
        /// The provider is looked up from GlobalSettings on each read, like the other site-backed
        /// sources.
        /// </summary>
        internal override Provider_Base provider => GlobalSettings.Instance.modules.provider.site_w3info;

        public override bool Need_Top => true;
        public override bool Need_Format => true;
        public override bool Need_Version => true;
        public override bool Need_Mode => true;
        public override bool Need_Event => true;
        public override bool Need_Duration => true;

        public override bool Need_Race => true;
        public override bool Need_Hero => true;
        public override bool Need_HeroLvl => true;
        public override bool Need_HeroSlot => true;
        public override bool Need_Unit => true;
        public override bool Need_UnitCount => true;

        /// <summary>
        /// It does not offer team, category, tag or uploader filters, which the two w3replayers
        /// classes both enable.
        /// </summary>
        public override bool Need_Observers => false;
        public override bool Need_RedCircles => false;
        public override bool Need_Date => false;
        public override bool Need_Category => false;
        public override bool Need_Tag => false;
        public override bool Need_Server => false;
        public override bool Need_Creator => false;
        public override bool Need_Uploader => false;
        public override bool Need_Chat => false;
        public override bool Need_Team => false;
        public override bool Need_Skill => false;
    }
}
