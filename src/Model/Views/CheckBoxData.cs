/*
 * View data for one checkbox row, such as a player filter with a color swatch. Check changes and
 * color picks are passed on to the callbacks given to the constructor.
 */
using SyriZa.Model.Helpers;

using System.Windows.Media;

namespace SyriZa.Model.Views {
	/// <summary>
	/// Check box data item
	/// </summary>
	public class CheckBoxData : OnPropertyChange {
		DoSmth isCheckedProceed;
		ChangeColorEvent changeColorEvent;
		public int userId { get; set; }
		public string content { get; set; }
		public bool isObs { get; set; }

		private bool _isCheck = true;

		private SolidColorBrush _color;
		public SolidColorBrush color {
			get { return _color; }
			// Frozen so the brush is read-only once bound; every assignment raises change
			// notification.
			set { _color = value; _color?.Freeze(); OnPropertyChanged(); }
		}

		public bool isCheck {
			get { return _isCheck; }
			set {
				_isCheck = value;
				// The callback runs on every assignment, even when the value is unchanged, and
				// this setter raises no property change.
				isCheckedProceed?.Invoke();
			}
		}

		/// <summary>
		/// A new command is built on each read. It can run only when a color callback was supplied.
		/// Cancelling the dialog leaves the color unchanged.
		/// </summary>
		public WizardCommand IChangeColor =>
			new WizardCommand(() => {
				using (var dialogueWindow = new System.Windows.Forms.ColorDialog()) {
					if (dialogueWindow.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
						color = new SolidColorBrush(Color.FromArgb(dialogueWindow.Color.A, dialogueWindow.Color.R, dialogueWindow.Color.G, dialogueWindow.Color.B));
						changeColorEvent?.Invoke(userId, color);
					}
				}
			}, () => changeColorEvent != null);

		/// <summary>
		/// ctor
		/// </summary>
		public CheckBoxData(DoSmth isCheckedProceed, ChangeColorEvent changeColorEvent) {
			this.isCheckedProceed = isCheckedProceed;
			this.changeColorEvent = changeColorEvent;
		}
	}
}
