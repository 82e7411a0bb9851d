// Stand-in for the phone's Silverlight runtime (System.Windows): element base types, the controls that
// MainPage uses, navigation event arguments and the UI thread's dispatcher. Plain: no layout, drawing,
// input scopes, styles or resources.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Threading;

namespace System.Windows
{
    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exceptionObject)
        {
            ExceptionObject = exceptionObject;
        }

        public Exception ExceptionObject { get; }

        public bool Handled { get; set; }
    }

    public class DependencyObject
    {
        public Dispatcher Dispatcher => Dispatcher.UiThread;
    }

    public enum Visibility { Visible, Collapsed }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        public object FindName(string name) => names.TryGetValue(name, out var found) ? found : null;
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public enum MessageBoxButton { OK }

    public enum MessageBoxResult { OK }

    public static class MessageBox
    {
        /// <summary>Writes caption and text to the console; the user answers OK.</summary>
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine(caption + " / " + messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}

namespace System.Windows.Controls
{
    public class Grid : FrameworkElement
    {
    }

    public class StackPanel : FrameworkElement
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; } = "";
    }

    public class ProgressBar : FrameworkElement
    {
        public bool IsIndeterminate { get; set; }
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        /// <summary>The host's part: a finger taps the button.</summary>
        public void Tap() => Click?.Invoke(this, new RoutedEventArgs());
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }
}

namespace System.Windows.Threading
{
    /// <summary>Queues work for the UI thread; the host runs the queue on its own thread.</summary>
    public class Dispatcher
    {
        internal static readonly Dispatcher UiThread = new Dispatcher();

        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        public void BeginInvoke(Action a) => queue.Add(a);

        /// <summary>The host's part: waits for the next work item and runs it. An exception that escapes
        /// it raises Application.UnhandledException and, unless handled, goes on.</summary>
        public void RunNext()
        {
            var work = queue.Take();
            try
            {
                work();
            }
            catch (Exception e)
            {
                var args = new ApplicationUnhandledExceptionEventArgs(e);
                Application.Current.OnUnhandledException(args);
                if (!args.Handled)
                    throw;
            }
        }
    }
}
