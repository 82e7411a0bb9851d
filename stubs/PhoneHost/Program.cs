// Stand-in for the phone's part: starts the app as its manifest says, then, for each line of standard
// input, types it into the number box, taps 查询 and prints what the page shows.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Shell;
using Mobile_phone_number_inquiry;

namespace PhoneHost
{
    public static class Program
    {
        /// <summary>Creates App, raises Launching and navigates to the manifest's DefaultTask page.</summary>
        public static App Start()
        {
            var app = new App();
            PhoneApplicationService.Current.RaiseLaunching();
            var manifest = XDocument.Load(typeof(App).Assembly.GetManifestResourceStream("WMAppManifest.xml"));
            var page = (string)manifest.Descendants("DefaultTask").Single().Attribute("NavigationPage");
            app.RootFrame.Navigate(new Uri("/" + page, UriKind.Relative));
            return app;
        }

        /// <summary>Types the number into TxtPhoneNumber and taps BtnCheck.</summary>
        public static void Enter(FrameworkElement page, string number)
        {
            ((TextBox)page.FindName("TxtPhoneNumber")).Text = number;
            ((Button)page.FindName("BtnCheck")).Tap();
        }

        public static void Main()
        {
            var page = (FrameworkElement)Start().RootFrame.Content;
            var overlay = (UIElement)page.FindName("progressOverlay");
            for (string line; (line = Console.ReadLine()) != null;)
            {
                Enter(page, line);
                if (overlay.Visibility == Visibility.Visible)
                    page.Dispatcher.RunNext();
                Console.WriteLine(((TextBlock)page.FindName("TbMessage")).Text);
            }
            PhoneApplicationService.Current.RaiseClosing();
        }
    }
}
