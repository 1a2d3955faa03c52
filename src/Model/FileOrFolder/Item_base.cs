/*
 * Common base for list items that notify bindings of changes. It holds the name, full path and
 * relative path, the drop and edit-mode flags, and performs in-place renames. When edit mode ends
 * through the lost-focus command, the new name is combined with the current directory and passed
 * to the subclass's Move. If that fails, the name is restored from the old path and a message is
 * shown. Equality and hashing use the full path ignoring case, so two items for the same path
 * count as one in sets and dictionaries.
 */
using SyriZa.Model.Helpers;
using Newtonsoft.Json;
using System;
using System.Windows.Forms;
using System.Windows.Media;

namespace SyriZa.Model.FileOrFolder
{
    public abstract class Item_Base : OnPropertyChange
    {
        [JsonProperty("name")]
        public string fileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                // Every name, including the one passed to the constructor, goes through the
                // path-symbol fixer before it is stored.
                this._fileName = FileDirectoryFunctions.FixPathSymbols(value);
                OnPropertyChanged("fileName");
            }
        }
        [JsonIgnore]
        private string _fileName;
        [JsonProperty("path")]
        public string filePath { get; private set; }
        [JsonIgnore]
        public string filePath_relative { get; private set; }
        [JsonIgnore]
        public virtual string fileModDateStr { get { return string.Empty; } }
        [JsonIgnore]
        public bool IsAllowDrop
        {
            get
            {
                return _IsAllowDrop;
            }
            set
            {
                this._IsAllowDrop = value;
                OnPropertyChanged("IsAllowDrop");
            }
        }
        [JsonIgnore]
        private bool _IsAllowDrop;
        [JsonIgnore]
        public bool IsSelected { get; set; }
        [JsonIgnore]
        public bool IsEditMode
        {
            get
            {
                return _IsEditMode;
            }
            set
            {
                this._IsEditMode = value;
                OnPropertyChanged("IsEditMode");
            }
        }
        [JsonIgnore]
        private bool _IsEditMode;

        public WizardCommand ILostFocus
        {
            get
            {
                // Each read creates a new command that runs the rename.
                return new WizardCommand(() =>
                {
                    this.RenameFile();
                });
            }
        }
        private void RenameFile()
        {
            // Acts only in edit mode, and clears the flag first so a repeated lost-focus event
            // does nothing.
            if (IsEditMode)
            {
                IsEditMode = false;

                string src_full = filePath;
                if (!string.IsNullOrWhiteSpace(src_full))
                {
                    try
                    {
                        string dir = FileDirectoryFunctions.GetDirectoryName(src_full);
                        string dst = FileDirectoryFunctions.PathCombine(dir, fileName);
                        // Nothing is moved when the new path differs only in letter case, for
                        // example renaming a.w3g to A.w3g.
                        if (src_full.ToLower() != dst.ToLower())
                        {
                            this.Move(src_full, dst);
                            this.filePath = dst;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The edited name is already stored in fileName, so it is reset to the
                        // name taken from the unchanged old path.
                        fileName = FileDirectoryFunctions.GetFileName(src_full);
                        ExceptionFunctions.Catch(ex, "ListItemView.RenameFile");
                        MessageBox.Show(Properties.Resources.Name_bussy_warn);
                    }
                }
            }
        }

        [JsonIgnore]
        public abstract ImageSource icon { get; }

        protected abstract void Move(string src, string dst);

        public override bool Equals(object obj)
        {
            Item_Base item = (obj as Item_Base);
            if (item == null)
                return false;
            // Both items need a non-null filePath. Case is ignored, so C:\A.w3g equals c:\a.W3G.
            return this.filePath.ToLowerInvariant().Equals(item.filePath.ToLowerInvariant());
        }
        public override int GetHashCode()
        {
            return this.filePath.ToLowerInvariant().GetHashCode();
        }
        public override string ToString()
        {
            return this.filePath;
        }

        [JsonConstructor]
        protected Item_Base() { }
        protected Item_Base(string fileName, string filePath, string path_relative, bool IsAllowDrop)
        {
            this.fileName = fileName;
            this.filePath = filePath;
            this.filePath_relative = path_relative;
            this.IsAllowDrop = IsAllowDrop;
        }
    }

}
