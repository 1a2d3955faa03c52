// Stand-in for Microsoft.WindowsAPICodePack.Dialogs (the Windows API Code Pack, not served by any registry):
// the members the program calls, handing on to the Windows Forms folder and file dialogs.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult { None, Ok, Cancel }

    public class CommonFileDialogFilter
    {
        public string DisplayName { get; set; }
        /// <summary>
        /// Kept as the raw comma-separated text given to the constructor, unlike the library, where
        /// Extensions is a collection of the parsed extensions.
        /// </summary>
        public string Extensions { get; set; }

        public CommonFileDialogFilter(string displayName, string extensionList)
        {
            DisplayName = displayName;
            Extensions = extensionList;
        }
    }

    public class CommonOpenFileDialog : IDisposable
    {
        public string Title { get; set; }
        public string DefaultFileName { get; set; }
        public string InitialDirectory { get; set; }
        public bool IsFolderPicker { get; set; }
        public string FileName { get; private set; }
        public Collection<CommonFileDialogFilter> Filters { get; } = new Collection<CommonFileDialogFilter>();

        public CommonOpenFileDialog(string title)
        {
            Title = title;
        }

        public CommonFileDialogResult ShowDialog()
        {
            if (IsFolderPicker)
            {
                using (var dialog = new FolderBrowserDialog { Description = Title, SelectedPath = InitialDirectory ?? string.Empty })
                {
                    return Result(dialog.ShowDialog(), dialog.SelectedPath);
                }
            }
            using (var dialog = new OpenFileDialog { Title = Title, FileName = DefaultFileName ?? string.Empty, InitialDirectory = InitialDirectory ?? string.Empty, CheckFileExists = false })
            {
                dialog.Filter = string.Join("|", Filters.Select(f => $"{f.DisplayName}|{string.Join(";", f.Extensions.Split(',').Select(e => "*." + e.Trim().TrimStart('*', '.')))}"));
                return Result(dialog.ShowDialog(), dialog.FileName);
            }
        }

        private CommonFileDialogResult Result(DialogResult result, string fileName)
        {
            if (result != DialogResult.OK)
            {
                return CommonFileDialogResult.Cancel;
            }
            FileName = fileName;
            return CommonFileDialogResult.Ok;
        }

        /// <summary>
        /// Does nothing here, unlike the library, whose dialog releases its native resources.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
