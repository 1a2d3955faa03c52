/*
 * Loads and saves JSON-backed settings objects through one DataBase_Settings store that every
 * subclass shares. Create builds a blank T and passes it to LoadFromSave. LoadFromSave asks the
 * store for the subclass's own name, then for the shared name "settings", and then reads a JSON
 * file under the user's Personal folder. If none of these gives an object, it falls back to a
 * blank instance. Save writes the current object through the same store and reports failures to
 * the log and to the user.
 */
using SyriZa.Model.DB;
using SyriZa.Model.Helpers;
using System;
using Newtonsoft.Json;
using System.Windows;
using SyriZa.Properties;

namespace SyriZa.Settings
{
    [Serializable]
    public abstract class Settings_Base : DataBase_Settings
    {
        /// <summary>
        /// Static, so all instances share it; each constructor replaces it with a new store, so
        /// later Load and Save calls use whichever store was made last.
        /// </summary>
        [JsonIgnore]
        static private DataBase_Settings db;
        [JsonIgnore]
        static private string folder_name => "SyriZa";
        [JsonIgnore]
        public abstract string settings_filename { get; }
        /// <summary>
        /// Example: for settings_filename "mstorage" this combines the Personal folder, then
        /// SyriZa, then mstorage.
        /// </summary>
        [JsonIgnore]
        private string settingsFilePath => FileDirectoryFunctions.PathCombine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), new string[] { folder_name, this.settings_filename });

        public Settings_Base() : base()
        {
            db = new DataBase_Settings();
        }
        public static T Create<T>() where T : Settings_Base, new()
        {
            Settings_Base baseInstance = new T();
            if (baseInstance == null)
            {
                return null;
            }
            return baseInstance.LoadFromSave<T>();
        }
        /// <summary>
        /// Tries each source in turn and stops at the first that yields an object; the cast of this
        /// to T in the file branch needs this to be a T, as it is when called from Create.
        /// </summary>
        protected T LoadFromSave<T>() where T : Settings_Base, new()
        {
            var newSettings = db.Load<T>(settings_filename);
            if (newSettings == null)
            {
                newSettings = db.Load<T>("settings");
            }
            if (newSettings == null)
            {
                // The old path and the own path sit in the same SyriZa folder; when the own file
                // is missing, the shared "settings" file is read instead.
                string filePath_Old = FileDirectoryFunctions.PathCombine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), new string[] { folder_name, "settings" });
                string filePath_Load = settingsFilePath;
                if (!FileDirectoryFunctions.FileExists(filePath_Load))
                {
                    filePath_Load = filePath_Old;
                }
                if (FileDirectoryFunctions.FileExists(filePath_Load))
                {
                    try
                    {
                        var json = FileDirectoryFunctions.ReadAllText(filePath_Load);
                        var s = JsonConvert.DeserializeObject<T>(json);
                        // JSON holding only null deserializes to null; the old file is then tried,
                        // and if that also yields null this blank instance is returned.
                        if (s == null)
                        {
                            json = FileDirectoryFunctions.ReadAllText(filePath_Old);
                            s = JsonConvert.DeserializeObject<T>(json);
                            if (s == null)
                            {
                                return (T)this;
                            }
                        }
                        return s;
                    }
                    catch (Exception exp)
                    {
                        // Read or parse errors are logged and swallowed, so control drops to the
                        // fresh-instance fallback below.
                        ExceptionFunctions.Catch(exp, "Settings_Base.LoadFromSave");
                    }
                }
            }
            if (newSettings == null) newSettings = new T();
            return newSettings;
        }

        public void Save()
        {
            try
            {
                // Errors are logged with the file name and shown in a message box rather than
                // thrown, so callers cannot tell a failed save from a good one.
                db.Save(this);
            }
            catch (Exception exp)
            {
                ExceptionFunctions.Catch(exp, "Settings_Base.Save:" + settings_filename);
                MessageBox.Show(this.settings_filename + ": " + Resources.unknownError);
            }
        }
    }
}
