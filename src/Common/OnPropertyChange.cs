/*
 * A base class that raises PropertyChanged; CallerMemberName fills in the calling property's name
 * when a subclass passes none.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SyriZa
{
    public class OnPropertyChange : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
