/*
 * Holds one map entry for a filter list, with its label and tooltip built once in the constructor.
 * Its checked flag starts true. Setting the flag through the property raises a change notification
 * and passes the entry's id and new state to the callback.
 */
using SyriZa.Model.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics
{
    public class MapFilterData : OnPropertyChange
    {
        public Guid id { get; private set; }

        public string tooltip { get; set; }

        public string text { get; set; }

        public int count { get; set; }

        public string map { get; set; }

        public List<string> mapOriginalNames;

        private bool _isChecked = true;

        private SetIsChecked filterBy;

        public bool isChecked 
        { 
            get => _isChecked; 
            set
            {
                _isChecked = value;
                OnPropertyChanged(nameof(isChecked));
                filterBy?.Invoke(id, _isChecked);
            } 
        }

        /// <summary>
        /// Sets the flag and notifies bindings without calling filterBy, unlike the isChecked
        /// setter.
        /// </summary>
        public void UpdateChecked(bool isChecked)
        {
            _isChecked = isChecked;
            OnPropertyChanged(nameof(isChecked));
        }

        public MapFilterData(string map, List<string> mapOriginalNames, int count, SetIsChecked filterBy)
        {
            id = Guid.NewGuid();
            this.filterBy = filterBy;
            this.count = count;
            this.map = map;
            // With no original names given, the list holds just map, so the tooltip shows map
            // itself.
            this.mapOriginalNames = mapOriginalNames ?? new List<string>() { map };
            text = $"{Helper.parseMapPath(map)} ({count})";
            tooltip = string.Join(Environment.NewLine, this.mapOriginalNames);
        }

        public override string ToString() => text;
    }
}
