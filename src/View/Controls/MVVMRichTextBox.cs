/*
 * Adds an attached property that rebuilds a RichTextBox's FlowDocument from a collection of lines.
 * Each line becomes one paragraph of runs, and each run keeps its part's brush and font weight.
 */
using static SyriZa.Model.Views.MainTabs.TabGeneral.InfoTabs.TabChat.ChatControl;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SyriZa.View.Controls
{
    public class MVVMRichTextBox
    {
        public static readonly DependencyProperty DocumentTextProperty = DependencyProperty.RegisterAttached("DocumentText", typeof(object), typeof(MVVMRichTextBox), new PropertyMetadata(null, OnDocumentText));

        public static void SetDocumentText(DependencyObject source, object value) => source.SetValue(DocumentTextProperty, value);

        public static object GetDocumentText(DependencyObject source) => source.GetValue(DocumentTextProperty);

        private static void OnDocumentText(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The target must be a RichTextBox, or this cast throws.
            RichTextBox rtb = (RichTextBox)d;
            FlowDocument doc = new FlowDocument();
            // A null value produces an empty document.
            ObservableCollection<RTB_line> _v = (ObservableCollection<RTB_line>)e.NewValue;
            if(_v != null)
            {
                foreach (RTB_line line in _v)
                {
                    // Lines with null parts are skipped and do not add an empty paragraph.
                    if(line.parts!=null)
                    {
                        Paragraph par = new Paragraph();
                        foreach (RTB_part part in line.parts)
                        {
                            par.Inlines.Add(new Run(part.text)
                            {
                                Foreground = part.brush,
                                FontWeight = part.fontWeight
                            });
                        }
                        doc.Blocks.Add(par);
                    }
                }
            }
            // The whole document is replaced, but only when the property is set to a different
            // collection. Adding items to the same collection does not rebuild it.
            rtb.Document = doc;
        }
    }
}
