/*
 * View model for a simple window holding a title, content and an optional loading overlay; setters
 * raise change notification for binding.
 */
using SyriZa.Model.Views.Screen;
using SyriZa.Settings.Tool;


namespace SyriZa.Model.Window {
	public class SimpleWindowVM :OnPropertyChange{
		private string _title;
		public string title {
			get { return _title; }
			set { _title = value; OnPropertyChanged(); }
		}
		private ISimpleWindow _content;
		public ISimpleWindow content {
			get { return _content; }
			set { _content = value; OnPropertyChanged(); }
		}
		private IScreen _screen;
		public IScreen screen {
			get { return _screen; }
			set { _screen = value; OnPropertyChanged(); }
		}
		public SimpleWindowVM(string title, ISimpleWindow content) {
			this.title = title;
			this.content = content;
			// The content reports progress through this callback. False removes the overlay. True
			// creates a LoadingVM with the text on the first call and updates it after that.
			this.content.UpdateView(new SetProgressLoad((i, t) => {
				if (!i) {
					screen = null;
				}
				else {
					if (screen == null) {
						screen = new LoadingVM(t);
					}
					else {
						screen.Update(t);
					}
				}
			}));
		}
	}
}
