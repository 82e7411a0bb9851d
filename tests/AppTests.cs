/*
 * Drives MainPage end to end through PhoneHost.Program: each test starts the app, types a number,
 * taps the button and checks named elements. Network tests point WebRequest.DefaultWebProxy at a
 * local port, and a queued reply is handled only when the test calls Dispatcher.RunNext, which
 * blocks until work arrives.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Mobile_phone_number_inquiry;
using PhoneHost;
using Xunit;

public class AppTests
{
    static FrameworkElement StartOnMainPage() => (FrameworkElement)Program.Start().RootFrame.Content;

    static T Find<T>(FrameworkElement page, string name) => (T)page.FindName(name);

    static void UseProxyAt(int port) => WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);

    [Fact]
    public void StartNavigatesToTheManifestsPage()
    {
        var app = Program.Start();
        Assert.IsType<MainPage>(app.RootFrame.Content);
        // Start only navigates and never sets RootVisual, so the app itself must make the frame
        // the root visual.
        Assert.Same(app.RootFrame, app.RootVisual);
    }

    [Theory]
    [InlineData("12345")]
    [InlineData("")]
    public void WrongLengthShowsMessageBox(string number)
    {
        var page = StartOnMainPage();
        var console = new StringWriter();
        Console.SetOut(console);
        Program.Enter(page, number);
        // The MessageBox stub writes caption, " / " and text as one console line; the overlay
        // staying Collapsed shows no lookup began.
        Assert.Equal("提示 / 手机号码格式不正确. . ." + Environment.NewLine, console.ToString());
        Assert.Equal(Visibility.Collapsed, Find<UIElement>(page, "progressOverlay").Visibility);
    }

    [Fact]
    public async Task LookUpShowsTheReplyText()
    {
        var server = new TcpListener(IPAddress.Loopback, 0);
        server.Start();
        UseProxyAt(((IPEndPoint)server.LocalEndpoint).Port);
        var request = Task.Run(() =>
        {
            using var client = server.AcceptTcpClient();
            var stream = client.GetStream();
            var reader = new StreamReader(stream);
            var requestLine = reader.ReadLine();
            // Skips the request headers up to their blank line, then answers without reading any
            // body.
            while (reader.ReadLine() != "") { }
            var body = Encoding.UTF8.GetBytes("<r><a>&lt;span class=H&gt;13800138000&lt;/span&gt;：</a><b>北京 北京 移动全球通卡</b></r>");
            stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/xml; charset=utf-8\r\nContent-Length: "
                + body.Length + "\r\nConnection: close\r\n\r\n"));
            stream.Write(body);
            return requestLine;
        });
        var page = StartOnMainPage();
        Program.Enter(page, "13800138000");
        // Still Visible because the reply is handled only on the work item that RunNext takes
        // next.
        Assert.Equal(Visibility.Visible, Find<UIElement>(page, "progressOverlay").Visibility);
        page.Dispatcher.RunNext();
        server.Stop();
        Assert.Contains("?mobileCode=13800138000&userID= ", await request);
        Assert.Equal("13800138000：北京 北京 移动全球通卡", Find<TextBlock>(page, "TbMessage").Text);
        Assert.Equal(Visibility.Collapsed, Find<UIElement>(page, "progressOverlay").Visibility);
        Assert.Equal(Visibility.Collapsed, Find<UIElement>(page, "tbloading").Visibility);
        Assert.Equal(Visibility.Collapsed, Find<ProgressBar>(page, "progressBar1").Visibility);
        Assert.False(Find<ProgressBar>(page, "progressBar1").IsIndeterminate);
    }

    [Fact]
    public void NetworkFailureShowsMessageAndFreesThePage()
    {
        var closed = new TcpListener(IPAddress.Loopback, 0);
        closed.Start();
        closed.Stop();
        // Started then stopped, the listener leaves a port with nothing listening, so the
        // connection fails and the page's failure handling runs on RunNext.
        UseProxyAt(((IPEndPoint)closed.LocalEndpoint).Port);
        var page = StartOnMainPage();
        Program.Enter(page, "13800138000");
        page.Dispatcher.RunNext();
        Assert.Equal("网络连接失败,请检查网络连接. . .", Find<TextBlock>(page, "TbMessage").Text);
        Assert.Equal(Visibility.Collapsed, Find<UIElement>(page, "progressOverlay").Visibility);
        Assert.Equal(Visibility.Collapsed, Find<ProgressBar>(page, "progressBar1").Visibility);
    }
}
