// Stand-in for the Windows Phone SDK, not the real one: the System.Windows.Controls elements that
// MainPage.xaml uses, and Button's RaiseClick for the host (example/).
using System.Collections.Generic;

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Grid : Panel
    {
    }

    public class StackPanel : Panel
    {
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class ScrollViewer : ContentControl
    {
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        /// <summary>The host's part: a tap on the button.</summary>
        public void RaiseClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }
}
