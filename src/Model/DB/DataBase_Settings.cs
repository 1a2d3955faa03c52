/*
 * Reads and writes settings objects as JSON, one file per name in the documents folder of
 * GlobalSettings; Save writes under the object's settings_filename, so Load must be given that
 * same name to get the object back.
 */
using SyriZa.Model.Helpers;
using SyriZa.Settings;
using SyriZa.Settings.Global;
using Newtonsoft.Json;

namespace SyriZa.Model.DB
{
    /// <summary>The store of the settings objects: one JSON file each, Documents\SyriZa\{name}.json (beside the legacy files Settings_Base falls back on).</summary>
    public class DataBase_Settings
    {
        static string folder => GlobalSettings.documentsFolderPath;

        public T Load<T>(string name) where T : class
        {
            string json = FileDirectoryFunctions.ReadAllText(FileDirectoryFunctions.PathCombine(folder, name + ".json"));
            // Blank or whitespace-only text gives null rather than an object.
            return string.IsNullOrWhiteSpace(json) ? null : JsonConvert.DeserializeObject<T>(json);
        }

        public void Save(Settings_Base settings)
        {
            if (!FileDirectoryFunctions.DirectoryExists(folder))
                FileDirectoryFunctions.CreateDirectory(folder);
            FileDirectoryFunctions.WriteAllText(FileDirectoryFunctions.PathCombine(folder, settings.settings_filename + ".json"), JsonConvert.SerializeObject(settings, Formatting.Indented));
        }
    }
}
