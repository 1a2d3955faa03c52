/*
 * Pairs an info tab's kind and header text with the content object that fills it. The constructor
 * sets all three once, and private setters keep them from being changed outside the class.
 */
namespace SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs
{
    public class InfoTab : OnPropertyChange
    {
        public enum InfoTabType
        {
            None = 0,
            General = 1,
            Statistic = 2,
            Timing = 3,
            HeatMap = 4,
            APM = 5,
            Chat = 6,
        }
        public InfoTabType type { get; private set; }
        public string Header { get; private set; }
        public IInfoTabContent content { get; private set; }

        public InfoTab(InfoTabType type, string Header, IInfoTabContent content)
        {
            this.type = type;
            this.Header = Header;
            this.content = content;
        }
    }
}
