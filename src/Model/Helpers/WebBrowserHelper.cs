/*
 * Attached Body and Url properties that let a binding drive a WebBrowser: changing Body navigates
 * to that HTML string, and changing Url navigates to that address. Null, empty or whitespace
 * values are ignored, so clearing the binding leaves the current page in place.
 */
using System.Windows;
using System.Windows.Controls;

namespace SyriZa.Model.Helpers
{
    public class WebBrowserHelper
    {
        public static readonly DependencyProperty BodyProperty =
            DependencyProperty.RegisterAttached("Body", typeof(string), typeof(WebBrowserHelper),
                new PropertyMetadata(OnBodyChanged));

        public static string GetBody(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(BodyProperty);
        }

        public static void SetBody(DependencyObject dependencyObject, string body)
        {
            dependencyObject.SetValue(BodyProperty, body);
        }

        private static void OnBodyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null) return;
            // The target must be a WebBrowser; any other element makes this cast throw.
            var web_browser = (WebBrowser)d;
            if (!string.IsNullOrWhiteSpace((string)e.NewValue))
                web_browser.NavigateToString((string)e.NewValue);
        }

        public static readonly DependencyProperty UrlProperty =
            DependencyProperty.RegisterAttached("Url", typeof(string), typeof(WebBrowserHelper),
                new PropertyMetadata(OnUrlChanged));

        public static string GetUrl(DependencyObject dependencyObject)
        {
            return (string)dependencyObject.GetValue(UrlProperty);
        }

        public static void SetUrl(DependencyObject dependencyObject, string url)
        {
            dependencyObject.SetValue(UrlProperty, url);
        }

        private static void OnUrlChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue == null) return;
            var web_browser = (WebBrowser)d;
            // Callbacks fire only when the value changes, so setting the same URL again does not
            // reload the page.
            if (!string.IsNullOrWhiteSpace((string)e.NewValue))
                web_browser.Navigate((string)e.NewValue);
        }
    }
}
