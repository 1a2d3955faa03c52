/*
 * Reads the stored language parameter into both the current and the default UI culture, so threads
 * started later use it too. It then splits the arguments into an optional dash command and a file
 * path and creates the notification module before any window exists. Finally it shows the loading
 * window and passes the command and path to its view model's Start.
 */
using SyriZa.LoadingScreen.Model;
using SyriZa.Model.Switcher;
using SyriZa.Settings.Global;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;

namespace SyriZa
{
    /// <summary>The start: the language from the start-up parameter, the command line, the loading window, then the windows it opens.</summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // With no stored parameter, the empty name yields the invariant culture.
            var culture = new CultureInfo(RegistryOperations.GetToolStartUpParam(RegistryOperations.StartUpParamType.lang, string.Empty)?.ToString() ?? string.Empty);
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;

            string command = null, filePath = null;
            if (e.Args.Length > 0)
            {
                if (e.Args[0].StartsWith("-"))
                {
                    command = e.Args[0];
                    filePath = e.Args.ElementAtOrDefault(1);
                }
                else filePath = e.Args[0];
            }

            GlobalSettings.Instance.modules.CreateModule_Notification(null);

            var loading = new LoadingWindow();
            bool closed = false;
            loading.Closed += (s, a) =>
            {
                // The flag stops the view model's callback from closing a window that is already
                // closed; when no other window is left, the application shuts down.
                closed = true;
                if (!Windows.OfType<Window>().Any(w => w != loading)) Shutdown();
            };
            var vm = new LoadingScreenVM(() => Dispatcher.BeginInvoke(new System.Action(() => { if (!closed) loading.Close(); })));
            loading.DataContext = vm;
            loading.Show();
            vm.Start(command, filePath);
        }
    }
}
