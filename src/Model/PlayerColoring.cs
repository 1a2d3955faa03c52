/*
 * Holds a player's display name, ID, timeslot list and color brush for drawing. Each brush is
 * frozen when stored.
 */
using EvmeRa.Model.Data;

using System.Collections.Generic;
using System.Windows.Media;

namespace SyriZa.Model
{
	public class PlayerColoring {
		public string Name { get; set; }
		public byte ID { get; set; }
		public SolidColorBrush ColorBrush { get; private set; }
		public List<TimeSlot> timeslots { get; private set; }
		public PlayerColoring(SolidColorBrush ColorBrush, List<TimeSlot> timeslots) {
			this.timeslots = timeslots;
			this.ColorBrush = ColorBrush;
			// Freezing makes the brush read-only and lets WPF share it across threads; a null
			// brush is stored without error.
			this.ColorBrush?.Freeze();
		}
		public void ChangeColor(SolidColorBrush ColorBrush) {
			this.ColorBrush = ColorBrush;
			this.ColorBrush?.Freeze();
		}
	}
}
