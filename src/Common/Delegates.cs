/*
 * Declares callback delegates only, in one namespace and with no behaviour. They include void
 * setters keyed by a Guid, string or object, getters that return object, and a few tied to the
 * tool's types, such as a colour change for a user ID, a graph tooltip text for a point and a
 * progress percent with a state object.
 */
using SyriZa.Model.FileOrFolder;
using SyriZa.Model.Views.Controls;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace SyriZa.Model.Helpers
{
    public delegate void DoSmth();
    public delegate void SetGuid(Guid id);
    public delegate void SetString(string text);
    public delegate void SetObject(object data);
    public delegate object GetObject();
    public delegate object GetObjectFromObject(object data);
    public delegate void SetValue(Guid id, bool value);
    public delegate void SetIsChecked(Guid id, bool isChecked);
    public delegate void SetIsCheckedInTab(Guid tab, Guid id, bool isChecked);
    public delegate void SetStringString(string text1, string text2);
    public delegate void ChangeColorEvent(int userId, SolidColorBrush color);
    public delegate string ShowGraphToolTip(System.Windows.Point point);
    public delegate void SetReportProgress(int percent, object state);
    public delegate void DisplayReplayData(Item_Base item);
    public delegate void SetListItemViews(FolderViewerVM.Mode mode, FolderViewerVM.Type type, List<Item_Base> items);
}
