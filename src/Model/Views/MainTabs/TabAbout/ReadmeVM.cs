/*
 * Empty view model for the about tab's readme content.
 */
using SyriZa.Settings.Global;

namespace SyriZa.Model.Views.MainTabs.TabAbout
{
    public class ReadmeVM : OnPropertyChange, IMainTabContent
    {
        public ReadmeVM() { }
    }
}
