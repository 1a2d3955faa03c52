/*
 * Base for the values placed in grid cells. Each cell keeps a display string, a sort key, an
 * optional frozen background brush and a flag that pins it. CompareTo orders the cells. In an
 * ascending comparison, fixed cells come before all others. Other cells compare numerically when
 * both sort keys are doubles or both are ints, and otherwise by their display text.
 */
using System;
using System.Windows.Media;
using SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Header;

namespace SyriZa.Model.Views.MainTabs.TabProfile.StatDataGrid.Cell {
    public abstract class Cell_base : IComparable {
        public bool isFixed { get; private set; }

        public string value_display { get; set; }
        public object value_sort { get; set; }

        public Brush color { get; private set; } = Brushes.Transparent;

        public bool IsGrouped { get; protected set; }

        public FilterParam filterParam { get; protected set; }

        /// <summary>
        /// The sort key defaults to the display text, so cells built this way order alphabetically.
        /// </summary>
        public Cell_base(string value_display, Brush color, bool isFixed) {
            this.value_display = value_display;
            this.value_sort = value_display;
            // Freezing makes the brush read-only and usable from other threads; a null color keeps
            // the transparent default.
            if (color != null) {
                this.color = color;
                this.color?.Freeze();
            }
            this.isFixed = isFixed;
        }
        public Cell_base(string value_display, object value_sort, Brush color, bool isFixed) {
            this.value_display = value_display;
            this.value_sort = value_sort;
            if (color != null) {
                this.color = color;
                this.color?.Freeze();
            }
            this.isFixed = isFixed;
        }

        /// <summary>
        /// Carries the map name that ProfileTab_Base matches against result items when this cell's
        /// row is selected.
        /// </summary>
        public class FilterParam {
            public string map;
        }

        public override string ToString() {
            return this.value_display;
        }

        public virtual int CompareTo(object obj) {
            // Two fixed cells compare equal; a fixed argument sorts ahead of a non-fixed one.
            if (((Cell_base)obj).isFixed)
                return this.isFixed ? 0 : 1;

            if (this.isFixed)
                return -1;

            // Example: keys 2.5 and 10.0 give 2.5 first, whereas comparing the display strings
            // "2.5" and "10" would put "10" first.
            if (value_sort is double && ((Cell_base)obj).value_sort is double)
                return ((double)value_sort).CompareTo((double)((Cell_base)obj).value_sort);

            if (value_sort is int && ((Cell_base)obj).value_sort is int)
                return ((int)value_sort).CompareTo((int)((Cell_base)obj).value_sort);

            // Mixed key types, such as a double against an int, fall through to this string
            // comparison.
            return value_display.CompareTo(((Cell_base)obj).value_display);
        }
    }
}
