/*
 * Pairs display text with a typed value for combo boxes; the text is what the box shows.
 */
namespace SyriZa.Model.Views {
	public class ComboBoxItem<T> {
		public string content;
		public T value;

		public ComboBoxItem(string content, T value) {
			this.content = content;
			this.value = value;
		}
		public ComboBoxItem(IComboBoxItem value) {
			this.content = value?.content;
			// The source object itself becomes the value, so it must be a T or the cast throws.
			this.value = (T)(object)value;
		}

		public override string ToString() {
			return content;
		}
	}
}
