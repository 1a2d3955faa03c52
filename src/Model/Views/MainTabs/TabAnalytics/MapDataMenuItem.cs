/*
 * Menu entry whose command, when run with a string, hands its own header and that string to the
 * callback given at construction.
 */
using SyriZa.Model.Helpers;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics
{
    public class MapDataMenuItem
    {
        private SetStringString putMap;

        public string MenuHeader { get; set; }

        public WizardCommand<string> ISelect
        {
            get
            {
                // A new command is built on every read; with a null callback, running it does
                // nothing.
                return new WizardCommand<string>((m) =>
                {
                    putMap?.Invoke(MenuHeader, m);
                });
            }
        }

        public MapDataMenuItem(string MenuHeader, SetStringString putMap)
        {
            this.putMap = putMap;
            this.MenuHeader = MenuHeader;
        }
    }
}
