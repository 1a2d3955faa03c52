/*
 * View model for the game version switcher tab, holding one switcher view model per supported game
 * line and the index of the visible tab. Each switcher loads its own saved paths and checks them
 * when it is built.
 */
using SyriZa.Model.Views.Controls;
using SyriZa.Settings.Global;
using SyriZa.Switcher;
using SyriZa.Model.Helpers;
using SyriZa.Modules.Module_Notification;
using System;
using WinForms = System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Windows.Controls;
using static SyriZa.Switcher.SwitcherItem_Base;
using System.Windows;

namespace SyriZa.Model.Views.MainTabs.TabSwitcher
{
    public class GameVersionSwitcherViewModel : OnPropertyChange, IMainTabContent
    {
        int _selectedTab;
        public Switcher_129_131 sw_129_131 { get; set; }
        public Switcher_132_current sw_132_curr { get; set; }
        public Switcher_old sw_old { get; set; }
        public Switcher_Netease sw_netease { get; set; }
        /// <summary>
        /// Raises a change notification on every assignment, even when the index is unchanged.
        /// </summary>
        public int selectedTab
        {
            get => _selectedTab;
            set
            {
                _selectedTab = value;
                OnPropertyChanged("selectedTab");
            }
        }

        public GameVersionSwitcherViewModel()
        {
            // A failure in any constructor is logged through ExceptionFunctions.Catch, and the
            // switchers after the failing one stay null.
            try
            {
                sw_129_131 = new Switcher_129_131();
                sw_132_curr = new Switcher_132_current();
                sw_old = new Switcher_old();
                sw_netease = new Switcher_Netease();
            }
            catch (Exception e) { ExceptionFunctions.Catch(e, "GameVersionSwitcherViewModel"); }
        }
    }

    /// <summary>
    /// Exception type that carries only a message.
    /// </summary>
    class SwitcherException : Exception
    {
        public SwitcherException(string text) : base(text) { }
    }
}
