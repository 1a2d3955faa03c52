using System.Windows.Controls;

namespace SyriZa.View.Controls
{
    /// <summary>
    /// Represents a icon for any item on replay tool
    /// </summary>
    public partial class ItemIcon : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ItemIcon"/> class.
        /// </summary>
        public ItemIcon() { InitializeComponent(); }
    }
}
