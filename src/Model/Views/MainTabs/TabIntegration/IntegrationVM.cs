using SyriZa.Model.Helpers;
using SyriZa.Model.Views.Controls;
using SyriZa.Properties;
using SyriZa.Settings.Global;
using System;
using System.IO;

namespace SyriZa.Model.Views.MainTabs.TabIntegration
{
    public class IntegrationVM : OnPropertyChange, IMainTabContent
    {
        public FolderWatcher gameFolderWatcher { get; set; }
        /// <summary>
        /// Written only when index.html is missing. Because script is concatenated in, a freshly
        /// created page already counts as integrated.
        /// </summary>
        private string index = @"<!DOCTYPE html>
<html>
    <head>
        <meta charset=""utf-8"" />
        <title>Warcraft 3 UI</title>
        <meta name=""viewport"" content=""width=device-width, minimum-scale=1.0, initial-scale=1.0, minimal-ui"" />
        <script>
            window.__DEBUG = new Boolean('').valueOf();
        </script>
    </head>
    <body>
        <div id=""root""></div>
        <div id=""portal""></div>
        <script src=""GlueManager.js""></script>
		" + script + @"
    </body>
</html>";
        /// <summary>
        /// Relative to the chosen game folder.
        /// </summary>
        private string subfolder = @"_retail_\webui\index.html";
        /// <summary>
        /// The script tag goes right before this tag; a page without it is left unchanged on
        /// integrate.
        /// </summary>
        private string tag = @"</body>";
        private bool _IsIntegrated;
        public bool IsIntegrated { get { return _IsIntegrated; } set { _IsIntegrated = value; OnPropertyChanged("IsIntegrated"); } }

        /// <summary>
        /// This exact text is the integration marker. Changing it means tags inserted earlier are
        /// neither detected nor removed.
        /// </summary>
        private static string script = @"<script src=""https://api.gameclient.example/GameClient/CLIENT_ID""></script>";

        public WizardCommand ICheck
        {
            get
            {
                return new WizardCommand(() => Check(gameFolderWatcher?.path),
                    () => !string.IsNullOrWhiteSpace(gameFolderWatcher?.path));
            }
        }
        public WizardCommand IIntegrate
        {
            get
            {
                return new WizardCommand(() =>
                {
                    // IsIntegrated is passed as remove, so the command toggles: it strips the tag
                    // when present, otherwise adds it. Check then refreshes the state.
                    Integrate(gameFolderWatcher?.path, IsIntegrated);
                    Check(gameFolderWatcher?.path);
                },
                    () => !string.IsNullOrWhiteSpace(gameFolderWatcher?.path));
            }
        }
        public IntegrationVM()
        {
            // A newly picked folder is persisted to settings and checked again.
            gameFolderWatcher = new FolderWatcher(Resources.SelectGameFolder,
                GlobalSettings.Instance.app.integrationData.gameFolderPath, (p) =>
                {
                    GlobalSettings.Instance.app.integrationData.gameFolderPath = p;
                    Check(p);
                }
            );
        }

        private void Integrate(string gameFolderPath, bool remove)
        {
            if (string.IsNullOrWhiteSpace(gameFolderPath))
                return;

            string file = FileDirectoryFunctions.PathCombine(gameFolderPath, subfolder);
            string dir = FileDirectoryFunctions.GetDirectoryName(file);
            if (!FileDirectoryFunctions.DirectoryExists(dir))
                FileDirectoryFunctions.CreateDirectory(dir);
            if (!FileDirectoryFunctions.FileExists(file))
                FileDirectoryFunctions.WriteAllText(file, index);

            string fdata = FileDirectoryFunctions.ReadAllText(file);
            if (!fdata.Contains(script) && !remove)
                FileDirectoryFunctions.WriteAllText(file, fdata.Replace(tag, script + tag));

            // Replace removes every copy of the tag, not just the first.
            if (fdata.Contains(script) && remove)
                FileDirectoryFunctions.WriteAllText(file, fdata.Replace(script, string.Empty));
        }

        private void Check(string gameFolderPath)
        {
            IsIntegrated = _Check(gameFolderPath);
        }

        /// <summary>
        /// Integrated means the page exists and contains the script text.
        /// </summary>
        private bool _Check(string gameFolderPath)
        {
            if (string.IsNullOrWhiteSpace(gameFolderPath))
                return false;

            string file = FileDirectoryFunctions.PathCombine(gameFolderPath, subfolder);
            if (!FileDirectoryFunctions.FileExists(file)) return false;
            if (!FileDirectoryFunctions.ReadAllText(file).Contains(script)) return false;

            return true;
        }
    }
}
