// Stand-in for the Windows Phone SDK, not the real one: the Microsoft.Phone frame, page, lifetime
// service and mail composer that FrenchHelper calls, with the Raise* members the host (example/) uses.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Shell;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
    }

    public class PhoneApplicationFrame : ContentControl
    {
        public event NavigatedEventHandler Navigated;

        public event NavigationFailedEventHandler NavigationFailed;

        /// <summary>
        /// Creates the page whose XAML (x:Class) the URI names in the application's assembly, shows it as
        /// Content, raises Navigated and then the page's Loaded. A page that can't be found raises
        /// NavigationFailed, and the failure is thrown unless a handler marked it handled.
        /// </summary>
        public void Navigate(Uri source)
        {
            var assembly = Application.Current.GetType().Assembly;
            var xaml = Xaml.Open(assembly, source.OriginalString.TrimStart('/'));
            var type = xaml == null ? null : assembly.GetType((string)xaml.Attribute(Xaml.X + "Class"));
            if (type == null)
            {
                var failed = new NavigationFailedEventArgs(new InvalidOperationException("No page at " + source));
                NavigationFailed?.Invoke(this, failed);
                if (!failed.Handled)
                    throw failed.Exception;
                return;
            }

            var page = (FrameworkElement)Activator.CreateInstance(type);
            Content = page;
            Navigated?.Invoke(this, new NavigationEventArgs());
            page.RaiseLoaded();
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    /// <summary>Made by App.xaml's ApplicationLifetimeObjects; the host raises its four events.</summary>
    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;

        public void RaiseLaunching()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }

        public void RaiseActivated()
        {
            Activated?.Invoke(this, new ActivatedEventArgs());
        }

        public void RaiseDeactivated()
        {
            Deactivated?.Invoke(this, new DeactivatedEventArgs());
        }

        public void RaiseClosing()
        {
            Closing?.Invoke(this, new ClosingEventArgs());
        }
    }
}

namespace Microsoft.Phone.Tasks
{
    public class EmailComposeTask
    {
        public string To { get; set; }

        public string Subject { get; set; }

        public string Body { get; set; }

        /// <summary>
        /// Stands in for the phone's mail composer: writes the mail to standard output. Then, as on the
        /// phone when the user leaves for the composer and comes back, the app is deactivated and activated.
        /// </summary>
        public void Show()
        {
            Console.WriteLine("To: " + To);
            Console.WriteLine("Subject: " + Subject);
            Console.WriteLine("Body: " + Body);
            PhoneApplicationService.Current.RaiseDeactivated();
            PhoneApplicationService.Current.RaiseActivated();
        }
    }
}

// Imported by App.xaml.cs and not used: one type, so that the using resolves.
namespace Microsoft.Phone.Info
{
    public static class DeviceStatus
    {
    }
}
