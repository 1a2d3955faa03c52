/*
 * Screen view models: ScreenBase stores a close callback for derived screens, and LoadingVM shows
 * a progress text that Update replaces and announces to bindings.
 */
using SyriZa.Model.Helpers;
using SyriZa.Model.Views.Screen;
using SyriZa.Properties;

namespace SyriZa.Model.Views.Screen
{
    public abstract class ScreenBase : OnPropertyChange, IScreen
    {
        public delegate void CloseScreen();
        protected CloseScreen OnClose;

        protected ScreenBase(CloseScreen OnClose)
        {
            this.OnClose = OnClose;
        }

        public abstract void Update(object data);
    }



    public class LoadingVM : ScreenBase, IScreen<string>
    {
        private string _progressInfo;
        public string progressInfo { get { return _progressInfo; }
            set
            {
                _progressInfo = value;
                OnPropertyChanged("progressInfo");
            }
        }

        /// <summary>
        /// Passes no close callback.
        /// </summary>
        public LoadingVM(string text) : base(null)
        {
            this.progressInfo = text;
        }

        public void Update(string data)
        {
            progressInfo = data;
        }

        /// <summary>
        /// Casts the untyped update to string, so an argument of any other type throws
        /// InvalidCastException.
        /// </summary>
        public override void Update(object data)
        {
            Update((string)data);
        }
    }
}
