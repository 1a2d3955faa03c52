using SyriZa.Model.Helpers;
using System;

namespace SyriZa.Model.Views.Controls {
    /// <summary>A checkbox over a value; checking it by hand reports (id, isChecked), Update sets it silently.</summary>
    public class CheckBoxItem<T> : OnPropertyChange {
        private readonly SetValue checkedEvent;

        public Guid id { get; private set; }
        public string text { get; private set; }
        public T value { get; private set; }

        private bool _isChecked;
        public bool isChecked {
            get { return _isChecked; }
            set {
                _isChecked = value;
                OnPropertyChanged( "isChecked" );
                // This fires on every set, even when the value is unchanged, and fires after the
                // binding has been told.
                checkedEvent?.Invoke( id, value );
            }
        }

        public CheckBoxItem( string text, T value, SetValue checkedEvent ) {
            id = Guid.NewGuid();
            this.text = text;
            this.value = value;
            this.checkedEvent = checkedEvent;
        }

        /// <summary>
        /// Used for changes made in code, so the checkedEvent listener is not called back for a
        /// change it made itself.
        /// </summary>
        public void Update( bool isChecked ) {
            _isChecked = isChecked;
            OnPropertyChanged( "isChecked" );
        }
    }
}
