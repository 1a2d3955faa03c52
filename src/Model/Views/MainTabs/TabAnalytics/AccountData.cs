/*
 * Holds a name string and an aka string as a plain settable pair.
 */
namespace SyriZa.Model.Views.MainTabs.TabAnalytics
{
    public class AccountData
    {
        public string name { get; set; }
        public string aka { get; set; }
    }
}
