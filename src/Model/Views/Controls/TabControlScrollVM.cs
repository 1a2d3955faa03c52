using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SyriZa.Model.Views.Controls {
    /// <summary>A strip of tabs: the selected tab, a button that adds one, the list of tabs to jump to, and closing them all.</summary>
    public class TabControlScrollVM<T> : OnPropertyChange {
        private readonly Action<T> selectTab;
        private readonly Action addTab;
        private readonly Func<IEnumerable<T>, ObservableCollection<T>> filterTabs;
        private readonly Action closeAll;

        private ObservableCollection<T> _items = new ObservableCollection<T>();
        public ObservableCollection<T> items {
            get { return _items; }
            set {
                // The old list is detached so it no longer raises tabsList changes and is not held
                // by this handler.
                if ( _items != null ) _items.CollectionChanged -= ItemsChanged;
                _items = value;
                if ( _items != null ) _items.CollectionChanged += ItemsChanged;
                OnPropertyChanged( "items" );
                // tabsList is derived from items, so it is raised too.
                OnPropertyChanged( "tabsList" );
            }
        }

        private T _selectedItem;
        public T selectedItem {
            get { return _selectedItem; }
            set {
                _selectedItem = value;
                OnPropertyChanged( "selectedItem" );
                // Called on every set, including null or default.
                selectTab?.Invoke( value );
            }
        }

        /// <summary>
        /// With no filter the list itself is shown. The filter gets an empty sequence instead of
        /// null.
        /// </summary>
        public ObservableCollection<T> tabsList => filterTabs != null ? filterTabs( items ?? Enumerable.Empty<T>() ) : items;

        public WizardCommand IAddTab => new WizardCommand( () => addTab?.Invoke(), () => addTab != null );
        public WizardCommand ICloseAll => new WizardCommand( () => closeAll?.Invoke(), () => closeAll != null );

        public TabControlScrollVM( Action<T> selectTab, Action addTab, Func<IEnumerable<T>, ObservableCollection<T>> filterTabs, Action closeAll ) {
            this.selectTab = selectTab;
            this.addTab = addTab;
            this.filterTabs = filterTabs;
            this.closeAll = closeAll;
            // The initial list is built by the field initializer, not the setter, so it is
            // subscribed here.
            _items.CollectionChanged += ItemsChanged;
        }

        private void ItemsChanged( object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e ) {
            OnPropertyChanged( "tabsList" );
        }
    }
}
