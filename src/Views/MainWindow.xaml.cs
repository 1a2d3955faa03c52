/*
 * Builds the main window around a MainWindowViewModel and sizes it from the app settings held by
 * GlobalSettings. When tray_on is set, minimizing hides the window to a tray icon, and
 * double-clicking the icon restores it. The view-model's notifications appear as balloon tips on
 * that icon, but only while it is visible. The window stores a callback in the shared settings
 * that selects the first tab and scrolls to a replay file, and calls it at once for a file given
 * at start with no tab. Closing writes the current size back and saves the settings.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views;
using SyriZa.Model.Views.MainTabs;
using SyriZa.Model.Views.MainTabs.TabGeneral;
using SyriZa.Model.Views.MainTabs.TabGeneral.Search;
using SyriZa.Modules.Module_Notification;
using SyriZa.Settings.Global;
using System;
using System.Linq;
using System.Windows;

namespace SyriZa
{
    /// <summary>The main window: the tabs of MainWindowViewModel, a tray icon, the window size kept in the settings.</summary>
    public partial class MainWindow : Window
    {
        private readonly System.Windows.Forms.NotifyIcon tray;

        public MainWindow(string filePath, MainTabItem.MainTabType tab)
        {
            InitializeComponent();
            var app = GlobalSettings.Instance.app;
            // A stored size of zero or less keeps the size from the markup.
            if (app.windowWidth > 0) Width = app.windowWidth;
            if (app.windowHeight > 0) Height = app.windowHeight;

            tray = new System.Windows.Forms.NotifyIcon { Icon = System.Drawing.SystemIcons.Application, Text = Title };
            tray.DoubleClick += (s, e) => { Show(); WindowState = WindowState.Normal; tray.Visible = false; };
            StateChanged += (s, e) =>
            {
                if (WindowState == WindowState.Minimized && app.tray_on)
                {
                    Hide();
                    tray.Visible = true;
                }
            };

            var vm = new MainWindowViewModel(filePath, tab, ShowNotification);
            DataContext = vm;

            app.uiControl.parseAndShowReplayDataInTab = path =>
            {
                vm.SelectedMainTabItem = vm.mainTabs.FirstOrDefault();
                (vm.SelectedMainTabItem?.content as GeneralVM)?.ScrollToFile(new SearchTemplateVM.CmdParams(path, FileDirectoryFunctions.GetDirectoryName(path)));
            };
            if (!string.IsNullOrWhiteSpace(filePath) && tab == MainTabItem.MainTabType.NONE)
                app.uiControl.parseAndShowReplayDataInTab(filePath);

            Closing += (s, e) =>
            {
                app.closing = true;
                app.windowWidth = ActualWidth;
                app.windowHeight = ActualHeight;
                app.Save();
                tray.Dispose();
            };
            Closed += (s, e) => Application.Current.Shutdown();
        }

        private void ShowNotification(NotificationItem item)
        {
            // Balloons show only while the window is hidden to the tray and the item's mode is
            // taskbar or both.
            if (item == null || !tray.Visible || (item.mode != NotificationItem.DisplayMode.taskbar && item.mode != NotificationItem.DisplayMode.both))
                return;
            Dispatcher.BeginInvoke(new Action(() => tray.ShowBalloonTip(3000, Title, item.text, item.icon)));
        }
    }
}
