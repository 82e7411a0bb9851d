/*
 * Application root of a Windows Phone app. The constructor wires the unhandled-exception handler,
 * loads XAML, then builds the root frame; the frame becomes RootVisual only after its first
 * navigation. While a debugger is attached it shows the frame-rate counter and disables user idle
 * detection. The lifecycle handlers have empty bodies, and the failure handlers act only by
 * breaking into an attached debugger.
 */
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Mobile_phone_number_inquiry
{
    public partial class App : Application
    {
        /// <summary>
        /// Set once in InitializePhoneApplication; only this class can replace it.
        /// </summary>
        public PhoneApplicationFrame RootFrame { get; private set; }

        /// <summary>
        /// Guard so the frame and its event handlers are created and wired at most once.
        /// </summary>
        private bool phoneApplicationInitialized = false;

        // 构造函数
        public App()
        {
            // 全局处理未捕获的异常
            UnhandledException += Application_UnhandledException;

            // 标准 Silverlight 初始化
            InitializeComponent();

            // Phone-specific 初始化
            InitializePhoneApplication();

            // 显示当前配置文件的图形分析信息。
            if (Debugger.IsAttached)
            {
                // 显示当前帧速率计数器
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // 禁用用于帧速率计数器的应用程序空闲检测。
                // 仅在调试模式下应使用此属性，因为禁用
                // 应用程序模式下的空闲检测会增加电池耗电量。
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }

        }

        // 启动应用程序(如从开始菜单或应用程序列表中启动)时执行的代码
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // 激活应用程序(将其置于前台)时执行的代码
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
        }

        // 停用应用程序(将其置入后台)时执行的代码
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // 关闭应用程序(如用户点击“后退”)时执行的代码
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // 导航失败时执行的代码
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Without a debugger the failure passes through with no handling here.
            if (Debugger.IsAttached)
            {
                // 导航已失败；  中断到调试器中
                Debugger.Break();
            }
        }

        // 出现未处理的异常时执行的代码
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // Nothing here marks the exception as handled; with no debugger the handler does
            // nothing.
            if (Debugger.IsAttached)
            {
                // 出现未处理的异常；  中断到调试器中
                Debugger.Break();
            }
        }

        #region Phone application initialization

        // 避免双重初始化
        private void InitializePhoneApplication()
        {
            // A second call returns here, so no second frame is created and no handler is attached
            // twice.
            if (phoneApplicationInitialized)
                return;

            // 创建帧但先不要将它设置为 RootVisual；
            // 这样，在初始屏幕保持活动状态时，可使启动
            // 屏幕顺利完成渲染。
            RootFrame = new PhoneApplicationFrame();
            // Assigning RootVisual waits until this first Navigated event;
            // CompleteInitializePhoneApplication then detaches itself, so later navigations do not
            // reach it.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // 处理导航失败
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // 确保不会再次初始化
            phoneApplicationInitialized = true;
        }

        // 首次导航完成后设置应用程序的 RootVisual
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // 设置根视觉效果允许应用程序呈现
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // 删除此处理程序，因为将不再需要它
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion
    }
}
