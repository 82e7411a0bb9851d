/*
 * Looks up a mobile number: the click handler checks the entered text, shows a loading overlay and
 * starts an asynchronous HTTP GET. The response callback reads the whole reply on a background
 * thread, then hands it to the UI thread, which flattens the XML to text with
 * ReadXmlHelper.ReadXml and hides the overlay. The overlay stays up from the click until the
 * callback finishes.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Net.NetworkInformation;
using System.IO;
using Common;
using System.Windows.Threading;

namespace Mobile_phone_number_inquiry
{
    public partial class MainPage : PhoneApplicationPage
    {
        // 构造函数
        public MainPage()
        {
            InitializeComponent();

        }
        private void BtnCheck_Click(object sender, RoutedEventArgs e)
        {
            string phonenumber = TxtPhoneNumber.Text;
            // Only the length is checked; any text that is not exactly 11 characters, empty
            // included, falls to the message box and no request starts.
            if (phonenumber != "" && phonenumber.Length == 11)
            {
                // The overlay goes up before the request so the user sees progress until the
                // callback hides it.
                progressBar1.Visibility = Visibility.Visible;
                progressBar1.IsIndeterminate = true;
                progressOverlay.Visibility = Visibility.Visible;
                tbloading.Visibility = Visibility.Visible;
                var url = "http://www.webxml.com.cn/WebServices/MobileCodeWS.asmx/getMobileCodeInfo?mobileCode=" +
                          phonenumber + "&userID=";
                // The number is inserted into the query string unencoded and userID is sent empty.
                HttpWebRequest theRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
                theRequest.BeginGetResponse(WebResponseCallback, theRequest);
            }
            else if (phonenumber.Length!=11)
            {
                MessageBox.Show("手机号码格式不正确. . .", "提示", MessageBoxButton.OK);
            }
        }
        void WebResponseCallback(IAsyncResult result)
        {
            try
            {
                HttpWebRequest theRequest = (HttpWebRequest)result.AsyncState;
                // EndGetResponse throws on network or HTTP errors; these and stream-reading errors
                // reach the catch below.
                using var response = theRequest.EndGetResponse(result);
                using StreamReader sr = new StreamReader(response.GetResponseStream());
                var data = sr.ReadToEnd();
                // The callback runs off the UI thread, so control updates must go through the
                // Dispatcher.
                Dispatcher.BeginInvoke(() =>
                {
                    // Parsing runs in the dispatched delegate after the try block has exited, so
                    // the catch below does not cover XML errors.
                    var message = ReadXmlHelper.ReadXml(data).Replace("<span class=H>", null)
                    .Replace("</span>", null);
                    TbMessage.Text = message;
                    progressBar1.Visibility = Visibility.Collapsed;
                    progressBar1.IsIndeterminate = false;
                    progressOverlay.Visibility = Visibility.Collapsed;
                    tbloading.Visibility = Visibility.Collapsed;
                });
            }
            catch
            {
                Dispatcher.BeginInvoke(() =>
                {
                    // On failure the message shows in TbMessage and the overlay comes down, so the
                    // query can be tried again.
                    TbMessage.Text = "网络连接失败,请检查网络连接. . .";
                    progressBar1.Visibility = Visibility.Collapsed;
                    progressBar1.IsIndeterminate = false;
                    progressOverlay.Visibility = Visibility.Collapsed;
                    tbloading.Visibility = Visibility.Collapsed;
                });
            }

        }
    }
}
