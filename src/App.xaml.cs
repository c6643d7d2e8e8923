/*
 * Sets up the application object: it hooks the unhandled-exception handler, builds the phone frame
 * in two stages, and exposes one lazily created MainViewModel that every page shares through the
 * static ViewModel property. The frame is created during construction but becomes the root visual
 * only after its first navigation completes, so the startup screen stays up until a page is ready.
 * When the app returns to the foreground, the activation handler loads the view model's data if
 * IsDataLoaded is still false. With a debugger attached, navigation failures and unhandled
 * exceptions break into it.
 */
using System.Diagnostics;
using System.Resources;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Info;
namespace FrenchHelper
{
    public partial class App : Application
    {
        /// <summary>
        /// 为整个 Phone 应用程序提供对 ViewModel 的轻松访问。
        /// </summary>
        private static MainViewModel viewModel = null;
        /// <summary>
        /// ViewModel 的静态访问器。
        /// </summary>
        public static MainViewModel ViewModel
        {
            // The first read creates the view model and later reads return that same instance, so
            // MainPage and the activation handler share one Items collection.
            get
            {
                if (viewModel == null)
                    viewModel = new MainViewModel();

                return viewModel;
            }
        }

        /// <summary>
        /// Phone 应用程序的根框架。
        /// </summary>
        public PhoneApplicationFrame RootFrame
        {
            get;
            // Only InitializePhoneApplication assigns the frame; other code can only read it.
            private set;
        }
        /// <summary>
        /// Phone 应用程序初始化对象。请务必不要使用静态 (Visual Basic 中的共享) 
        /// 构造函数，因为它将导致意外的结果。
        /// </summary>
        public App()
        {
            // 全局 handler 用于未捕获的异常。
            UnhandledException += Application_UnhandledException;

            // 标准 Silverlight 初始化
            InitializeComponent();

            // Phone 特定的初始化
            InitializePhoneApplication();

            // 调试时显示图形分析信息。
            if (Debugger.IsAttached)
            {
                // 显示当前的帧速率计数器。
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // 防止在调试时设备锁定。
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
        }

        // 应用程序启动(例如，从“开始”菜单启动)时执行的代码
        // 此代码在重新激活应用程序时不执行
        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
        }

        // 应用程序激活(被带入到前台)时执行的代码
        // 此代码在首次启动应用程序时不执行
        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            // 确保数据已加载
            if (!ViewModel.IsDataLoaded)
            {
                // LoadData appends items on every call, so the IsDataLoaded check above keeps a
                // reactivation from duplicating the list.
                ViewModel.LoadData();
            }
        }

        // 应用程序停用(发送到后台)时执行的代码
        // 此代码在应用程序关闭时不执行
        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        // 应用程序关闭(例如，用户点击“后退”)时执行的代码
        // 此代码在应用程序停用时不执行
        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        // 导航失败时执行的代码
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Without a debugger the failure is only observed here; the handler neither marks it
            // handled nor navigates elsewhere.
            if (Debugger.IsAttached)
            {
                // 导航已失败；强行进入调试器
                Debugger.Break();
            }

        }

        // 未处理的异常时执行的代码
        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // e.Handled is never set here, so this code leaves the exception unhandled whether or
            // not the debugger breaks.
            if (Debugger.IsAttached)
            {
                // 发生未处理的异常;强行进入调试器
                Debugger.Break();
            }
        }

        #region Phone 应用程序初始化

        // 避免双重初始化
        private bool phoneApplicationInitialized = false;

        // 请勿向此方法添加任何其他代码
        private void InitializePhoneApplication()
        {
            // The flag turns a repeated call into a no-op, so the frame and its event
            // subscriptions are created once.
            if (phoneApplicationInitialized)
                return;

            // 创建框架但先不将它设置为 RootVisual；这允许初始
            // 屏幕保持活动状态，直到准备呈现应用程序。
            RootFrame = new PhoneApplicationFrame();
            // The first Navigated event finishes setup in CompleteInitializePhoneApplication,
            // which then detaches itself so later navigations skip it.
            RootFrame.Navigated += CompleteInitializePhoneApplication;

            // 处理导航故障
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            phoneApplicationInitialized = true;
        }

        // 请勿向此方法添加任何其他代码
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // 将 RootVisual 设置为允许在可用时呈现应用程序。
            if (RootVisual != RootFrame)
                RootVisual = RootFrame;

            // 针对任何进一步的导航事件取消订阅
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        #endregion Phone 应用程序初始化
    }
}
