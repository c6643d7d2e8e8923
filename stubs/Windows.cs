// Stand-in for the Windows Phone SDK, not the real one: the System.Windows application and element
// model that FrenchHelper calls, plus the Raise* members that the host (example/) uses to raise events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Interop;

namespace System.Windows
{
    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public UIElement RootVisual { get; set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public IList ApplicationLifetimeObjects { get; } = new List<object>();

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>Builds the XAML that the URI names ("/Assembly;component/Path") into the component.</summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            Xaml.Load(component, resourceLocator);
        }

        /// <summary>The host's part: offers an exception to UnhandledException; true if a handler marked it handled.</summary>
        public bool RaiseUnhandledException(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(exception);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exception)
        {
            ExceptionObject = exception;
        }

        public Exception ExceptionObject { get; private set; }

        public bool Handled { get; set; }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class UIElement
    {
        public event MouseButtonEventHandler MouseLeftButtonDown;

        /// <summary>The host's part: a tap on this element.</summary>
        public void RaiseMouseLeftButtonDown()
        {
            MouseLeftButtonDown?.Invoke(this, new MouseButtonEventArgs());
        }
    }

    public class FrameworkElement : UIElement
    {
        // The names that x:Name gave in this element's XAML, when it is the root of one.
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public string Name { get; set; }

        public object DataContext { get; set; }

        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            return names.TryGetValue(name, out var element) ? element : null;
        }

        /// <summary>The host's part: the element is laid out and shown.</summary>
        public void RaiseLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Input
{
    public class MouseButtonEventArgs : RoutedEventArgs
    {
    }

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);

    public class NavigationFailedEventArgs : EventArgs
    {
        public NavigationFailedEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; private set; }

        public bool Handled { get; set; }
    }

    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);
}

// Imported by the first commit's files and not used: one type each, so that the usings resolve.
namespace System.Windows.Ink
{
    public class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
    }
}
