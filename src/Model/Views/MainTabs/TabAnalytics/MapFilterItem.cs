/*
 * Editable map entry with an id generated once, an icon, and an alias whose changes notify
 * bindings and call the save callback.
 */
using SyriZa.Model.Helpers;
using System;
using System.Windows.Media;

namespace SyriZa.Model.Views.MainTabs.TabAnalytics
{
    public class MapFilterItem : OnPropertyChange
    {
        public Guid id { get; private set; }

        private string _alias;
        public string alias 
        { 
            get => _alias; 
            set
            {
                _alias = value;
                OnPropertyChanged(nameof(alias));
                saveMaps?.Invoke();
            }
        }

        public ImageSource mapIcon { get; set; }

        private DoSmth saveMaps;

        internal MapFilterItem(DoSmth saveMaps, string alias)
        {
            id = Guid.NewGuid();
            this.saveMaps = saveMaps;
            // Writes the field directly, so construction neither raises a notification nor calls
            // saveMaps.
            _alias = alias;
        }
    }
}
