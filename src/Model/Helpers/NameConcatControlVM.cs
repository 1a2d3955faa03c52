/*
 * View model for building a name from draggable pieces: tags holds the available pieces and
 * new_name holds the pieces placed in order. A drag starts in PreviewMouseLeftButtonDown, which
 * remembers the item and allows dropping. MouseMove then starts the drag, and
 * ScrollViewer_PreviewDragEnter decides whether a drop is allowed and whether it reorders the
 * name. AddNew places the item in new_name and AddBack returns it to tags; when they act, both
 * clear the remembered item and call the change callback, and both always reset IsAllowDrop.
 * Pieces marked isMultiple stay in tags and are copied on each placement, while others move
 * between the two lists.
 */
using System;
using System.Linq;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SyriZa.Model.Helpers
{
    public class NameConcatControlVM : OnPropertyChange
    {
        ObservableCollection<RenameItem> _new_name;
        public ObservableCollection<RenameItem> new_name
        {
            get { return _new_name; }
            set { _new_name = value; OnPropertyChanged("new_name"); }
        }
        ObservableCollection<RenameItem> _tags;
        public ObservableCollection<RenameItem> tags
        {
            get { return _tags; }
            set { _tags = value; OnPropertyChanged("tags"); }
        }
        bool _IsAllowDrop;
        public bool IsAllowDrop
        {
            get { return _IsAllowDrop; }
            set { _IsAllowDrop = value; OnPropertyChanged("IsAllowDrop"); }
        }
        string _newTagText;
        public string newTagText
        {
            get { return _newTagText; }
            set { _newTagText = value; OnPropertyChanged("newTagText"); }
        }
        /// <summary>
        /// Set on drag enter when the dragged item already sits in new_name, so AddNew removes it
        /// before inserting it again.
        /// </summary>
        bool isReorder = false;

        /// <summary>
        /// One name piece. Its guid is fresh per instance, so copies of a multiple piece are
        /// distinct. Collection lookups here use reference identity, because Equals(RenameItem) is
        /// an overload that Contains and Remove do not call.
        /// </summary>
        public class RenameItem
        {
            public Guid guid { get; private set; }
            public string name { get; set; }

            GetObjectFromObject getText;
            public Brush backColor { get; set; }
            public bool isMultiple { get; set; }
            public bool canBeRemoved { get; set; }
            string _nameForSave;
            /// <summary>
            /// Records whether a save name was given, so Copy passes null otherwise and the copy
            /// falls back to its own name.
            /// </summary>
            bool isNameForSave;
            public string nameForSave
            {
                get
                {
                    // An empty save name falls back to name and is cached from then on.
                    if (String.IsNullOrEmpty(_nameForSave))
                    {
                        _nameForSave = name;
                    }
                    return _nameForSave;
                }
            }

            public RenameItem(string nameForSave, string name, Brush backColor, GetObjectFromObject getText, bool isMultiple = false, bool canBeRemoved = true)
            {
                this._nameForSave = nameForSave;
                guid = Guid.NewGuid();
                this.name = name;
                this.getText = getText;
                this.isMultiple = isMultiple;
                this.backColor = backColor;
                // The brush is frozen here, so the brush passed in must be freezable and can no
                // longer be changed.
                this.backColor.Freeze();
                isNameForSave = !string.IsNullOrEmpty(nameForSave);
                this.canBeRemoved = canBeRemoved;
            }
            public RenameItem Copy()
            {
                // Single pieces return themselves and so move; multiple pieces return a new
                // instance with a new guid.
                if (!isMultiple)
                {
                    return this;
                }
                else
                {
                    return new RenameItem(isNameForSave ? nameForSave : null, name, backColor, getText, isMultiple, canBeRemoved);
                }
            }
            public string GetText(object data)
            {
                if (getText == null)
                {
                    return name;
                }
                // Without a delegate the piece yields its name; otherwise it yields the delegate's
                // result as text, or null when that result is null.
                return getText?.Invoke(data)?.ToString();
            }
            public bool Equals(RenameItem other)
            {
                return guid == other.guid;
            }
        }


        public WizardCommand IAddTag
        {
            get
            {
                // A new command object is built on each get. It adds a grey, removable, multiple
                // tag and is enabled only while newTagText is non-empty.
                return new WizardCommand(() =>
                {
                    tags?.Add(new RenameItem(nameForSave: null, name: newTagText, backColor: Brushes.LightGray, getText: null, isMultiple: true, canBeRemoved: true));
                }, () =>
                {
                    return !string.IsNullOrEmpty(newTagText);
                });
            }
        }
        /// <summary>
        /// Does nothing but reset IsAllowDrop when the item is in neither list.
        /// </summary>
        public void AddNew(RenameItem item, RenameItem itemTo, bool toRight)
        {
            if (new_name.Contains(item) || tags.Contains(item))
            {
                // A reordered piece is taken out first so it is not duplicated; a multiple piece
                // dragged from tags stays there and only its copy is added.
                if (!item.isMultiple || isReorder)
                {
                    new_name.Remove(item);
                }
                if (!item.isMultiple)
                {
                    tags.Remove(item);
                }

                if (itemTo != null)
                {
                    var ind = new_name.ToList().FindIndex(i => i.guid == itemTo.guid);
                    if (toRight) ind++;
                    // Inserts before itemTo, or after it when toRight: with [A, B, C], target B
                    // and toRight, the index is 2. An unknown target without toRight inserts
                    // before the last piece, or at 0 when the list is empty; with toRight the
                    // index becomes 0.
                    new_name.Insert(ind < 0 ? ((new_name.Count > 0 ? new_name.Count : 1) - 1) : ind, item.Copy());
                }
                else
                {
                    new_name.Add(item.Copy());
                }
                dragData = null;

                updateWhenTagChange?.Invoke();
            }
            IsAllowDrop = false;
        }
        public void AddBack(RenameItem item)
        {
            // Pieces that cannot be removed are never taken out of the name.
            if (item.canBeRemoved)
            {
                if (new_name.Contains(item) || tags.Contains(item))
                {
                    new_name.Remove(item);
                    // Removing and then adding moves a single piece to the end of tags without a
                    // duplicate; a multiple piece is only removed from the name.
                    if (!item.isMultiple)
                    {
                        tags.Remove(item);
                    }
                    if (!item.isMultiple)
                    {
                        tags.Add(item);
                    }
                    dragData = null;
                    updateWhenTagChange?.Invoke();
                }
            }
            IsAllowDrop = false;
        }


        RenameItem dragData;
        DoSmth updateWhenTagChange;

        public void PreviewMouseLeftButtonDown(RenameItem dragData)
        {
            this.dragData = dragData;
            IsAllowDrop = true;
        }
        public void MouseMove(DependencyObject selectedObj)
        {
            if (dragData != null && selectedObj != null)
            {
                // The drag is queued on the dispatcher so it starts after the current mouse
                // handler returns.
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    DragDrop.DoDragDrop(selectedObj, dragData, DragDropEffects.Move);
                }));
            }
        }

        public void ScrollViewer_PreviewDragEnter(RenameItem dragData)
        {
            if (new_name.Contains(dragData) || tags.Contains(dragData))
            {
                IsAllowDrop = true;
                isReorder = new_name.Contains(dragData);
            }
            else
            {
                IsAllowDrop = false;
            }
        }

        public NameConcatControlVM(IEnumerable<RenameItem> names, IEnumerable<RenameItem> tags, DoSmth updateWhenTagChange)
        {
            this.updateWhenTagChange = updateWhenTagChange;
            // Inputs are copied into new collections, and null gives an empty one.
            this.tags = tags == null ? new ObservableCollection<RenameItem>() : new ObservableCollection<RenameItem>(tags);
            this.new_name = names == null ? new ObservableCollection<RenameItem>() : new ObservableCollection<RenameItem>(names);
        }
    }
}
