using System.Windows;
using System.Windows.Controls;

namespace SyriZa.View.Controls
{
    /// <summary>
    /// Represents a control that contains a title text and a content with tools for SyriZa
    /// </summary>
    public partial class FolderControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FolderControl"/> class.
        /// </summary>
        public FolderControl() { InitializeComponent(); }
        /// <summary>
        /// Identifies TitleText's DependencyProperty
        /// </summary>
        public static readonly DependencyProperty TitleTextProperty = DependencyProperty.Register("TitleText", typeof(string), typeof(FolderControl), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, SetTitleText));
        /// <summary>
        /// Gets or sets a value containing the folder name.
        /// This is a dependency property
        /// </summary>
        public string TitleText { get => (string)GetValue(TitleTextProperty); set => SetValue(TitleTextProperty, value); }
        /// <summary>
        /// Sets the value of Folder name when change on TitleText
        /// </summary>
        /// <param name="d">Parent</param>
        /// <param name="e">Event</param>
        public static void SetTitleText(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback can be handed any DependencyObject; anything other than a FolderControl
            // is ignored.
            FolderControl control = d as FolderControl;
            if (control != null)
            {
                // A null value leaves the title empty.
                control.title.Text = e.NewValue?.ToString();
            }
        }
        /// <summary>
        /// Identifies TitlePosition's DependencyProperty
        /// </summary>
        public static readonly DependencyProperty TitlePositionProperty = DependencyProperty.Register("TitlePosition", typeof(Dock), typeof(FolderControl), new FrameworkPropertyMetadata(Dock.Right, FrameworkPropertyMetadataOptions.AffectsRender, SetTitlePosition));
        /// <summary>
        /// Gets or sets a value containing the folder position.
        /// This is a dependency property
        /// </summary>
        public Dock TitlePosition { get => (Dock)GetValue(TitlePositionProperty); set => SetValue(TitlePositionProperty, value); }
        /// <summary>
        /// Sets the value of Folder position when change on TitlePosition
        /// </summary>
        /// <param name="dobj">Parent</param>
        /// <param name="e">Event</param>
        public static void SetTitlePosition(DependencyObject dobj, DependencyPropertyChangedEventArgs e)
        {
            // WPF does not run this callback for the default Right value, so the XAML layout must
            // already suit a title on the right.
            FolderControl folderControl = dobj as FolderControl;
            if (folderControl != null)
            {
                Dock dock = (Dock)e.NewValue;
                // Only Left and Top set margin and alignment. Right and Bottom keep whatever was
                // set before, including values left from an earlier Left or Top.
                switch (dock)
                {
                    case Dock.Left:
                        // Leaves 4 units of space between the title and the content.
                        folderControl.grid.Margin = new Thickness(0, 0, 4, 0);
                        folderControl.title.HorizontalAlignment = HorizontalAlignment.Right;
                        break;
                    case Dock.Top:
                        folderControl.grid.Margin = new Thickness(0, 0, 0, 4);
                        folderControl.grid.HorizontalAlignment = HorizontalAlignment.Left;
                        folderControl.title.HorizontalAlignment = HorizontalAlignment.Left;
                        break;
                }
                // Docking is applied for every value, including Right and Bottom.
                DockPanel.SetDock(folderControl.grid, dock);
            }
        }
        /// <summary>
        /// Identifies TitleGroup's DependencyProperty
        /// </summary>
        public static readonly DependencyProperty TitleGroupProperty = DependencyProperty.Register("TitleGroup", typeof(string), typeof(FolderControl), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, SetTitleGroup));
        /// <summary>
        /// Gets or sets a value containing the Group name for Title
        /// This is a dependency property
        /// </summary>
        public string TitleGroup { get => (string)GetValue(TitleGroupProperty); set => SetValue(TitleGroupProperty, value); }
        /// <summary>
        /// Sets the value of Group Name when change on TitleGroup
        /// </summary>
        /// <param name="dobj">Parent</param>
        /// <param name="e">Event</param>
        public static void SetTitleGroup(DependencyObject dobj, DependencyPropertyChangedEventArgs e)
        {
            FolderControl folderControl = dobj as FolderControl;
            if (folderControl != null)
            {
                // Controls with the same group name get equal width for this column when an
                // ancestor sets Grid.IsSharedSizeScope; a null value removes the group.
                folderControl.groupColumn.SharedSizeGroup = e.NewValue?.ToString();
            }
        }
        /// <summary>
        /// Identifies CustomContent's DependencyProperty
        /// </summary>
        public static readonly DependencyProperty CustomContentProperty = DependencyProperty.Register("CustomContent", typeof(FrameworkElement), typeof(FolderControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, SetCustomContent));
        /// <summary>
        /// Gets or sets a value containing the Content.
        /// This is a dependency property
        /// </summary>
        public FrameworkElement CustomContent { get => (FrameworkElement)GetValue(CustomContentProperty); set => SetValue(CustomContentProperty, value); }
        /// <summary>
        /// Sets the value of Content when change on CustomContent
        /// </summary>
        /// <param name="dobj">Parent</param>
        /// <param name="e">Event</param>
        public static void SetCustomContent(DependencyObject dobj, DependencyPropertyChangedEventArgs e)
        {
            FolderControl folderControl = dobj as FolderControl;
            if (folderControl != null)
            {
                // The element is hosted directly, and null empties the content area.
                folderControl.contentData.Content = e.NewValue;
            }
        }
    }
}
