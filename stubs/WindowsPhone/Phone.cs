// Stand-in for the phone's Microsoft.Phone assembly and Coding4Fun's ProgressOverlay: the frame that
// navigates to the app's XAML pages, the page base and the application service with its lifetime events.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : ContentControl
    {
        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        /// <summary>Creates the x:Class page of the XAML at source in the app's assembly and shows it.</summary>
        public void Navigate(Uri source)
        {
            try
            {
                var assembly = Application.Current.GetType().Assembly;
                var page = Application.ReadXaml(assembly, source.OriginalString.TrimStart('/'));
                Content = Activator.CreateInstance(assembly.GetType((string)page.Attribute(Application.Xaml + "Class"), true));
            }
            catch (Exception)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                return;
            }
            Navigated?.Invoke(this, new NavigationEventArgs());
        }
    }

    public class PhoneApplicationPage : FrameworkElement
    {
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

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

        /// <summary>The host's part: the app is started fresh.</summary>
        public void RaiseLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());

        /// <summary>The host's part: the app is closed.</summary>
        public void RaiseClosing() => Closing?.Invoke(this, new ClosingEventArgs());
    }
}

namespace Coding4Fun.Phone.Controls
{
    public class ProgressOverlay : ContentControl
    {
    }
}
