/*
 * Defines a tab for one switcher variant whose three toggles are stored as flags in a
 * space-separated argument string in the switcher settings. Each getter checks that string for a
 * flag name. Each setter rewrites the string, saves the switcher settings, then raises a change
 * notification.
 */
namespace SyriZa.Model.Views.MainTabs.TabSwitcher
{
    using SyriZa.Model.Helpers;
    using SyriZa.Model.Views.Controls;
    using SyriZa.Properties;
    using SyriZa.Switcher;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    public class Switcher_old : Switcher_Base
    {
        protected override string tab_type_name
        {
            get
            {
                return Resources.switcher_000_128;
            }
        }
        /// <summary>
        /// The flag is inverted here: setting true removes "-nochat" and setting false adds it.
        /// </summary>
        public bool isChat
        {
            get
            {
                return !checkCommandLine(clParamType.nochat);
            }
            set
            {
                formCommandLine(clParamType.nochat, value);
                OnPropertyChanged("isChat");
            }
        }
        public bool isWinMode
        {
            get
            {
                return checkCommandLine(clParamType.window);
            }
            set
            {
                formCommandLine(clParamType.window, !value);
                OnPropertyChanged("isWinMode");
            }
        }
        public bool isRename
        {
            get
            {
                return checkCommandLine(clParamType.names);
            }
            set
            {
                formCommandLine(clParamType.names, !value);
                OnPropertyChanged("isRename");
            }
        }

        /// <summary>
        /// Example: with "-window" stored, formCommandLine(names, false) appends "-names", giving
        /// "-window -names". A null setting starts from an empty list. Removal drops every token
        /// that contains the flag name.
        /// </summary>
        private void formCommandLine(clParamType p, bool remove)
        {
            var argList = switcher.settings.cmd_args_old?.Split(' ')?.ToList() ?? new List<string>();
            if (remove)
                argList = argList.Where(w => !w.Contains(p.ToString())).ToList();
            else
                if (!argList.Contains("-" + p.ToString()))
                argList.Add("-" + p.ToString());
            switcher.settings.cmd_args_old = String.Join(" ", argList);
            SyriZa.Settings.Global.GlobalSettings.Instance.local_Switcher.Save();
        }
        /// <summary>
        /// A substring test on the whole string, so a flag counts as present whether or not it has
        /// a leading dash.
        /// </summary>
        private bool checkCommandLine(clParamType p) => switcher.settings.cmd_args_old?.Contains(p.ToString()) ?? false;
        private enum clParamType { nochat, window, names }
        public Switcher_old() : base(new SwitcherItem_old())
        {
            version_original = "1.28.5.7680";
            versions = new System.Collections.ObjectModel.ObservableCollection<string>();
            // Lets the user pick an .exe file, and the callback stores the chosen path in
            // savedGameFolder.
            gameFolder = new FileWatcher(Resources.SelectReplayKit, savedGameFolder, new List<Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter>() { new Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter("exe", ".exe") }, (p) => savedGameFolder = p);
        }
    }
}
