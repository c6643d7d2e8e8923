/*
 * Drives the phone app end to end under xUnit. Each test builds a fresh App, raises the phone
 * service's lifecycle events, and navigates the root frame to the start page named in the embedded
 * manifest. It then raises clicks and taps on named controls and checks the text blocks and the
 * view model's rows. App.ViewModel, PhoneApplicationService.Current and Console.Out are shared by
 * every test, so NewApp resets the view model first and test parallelization is switched off.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using FrenchHelper;
using Microsoft.Phone.Shell;
using Xunit;

// App.ViewModel, Application.Current and PhoneApplicationService.Current are process-wide.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FrenchHelper.Tests
{
    /// <summary>Drives the app as example/ does: a new App, the lifecycle event, the manifest's page, taps.</summary>
    public class AppTests
    {
        /// <summary>A new App in what stands for a new process: App.ViewModel starts over.</summary>
        private static App NewApp()
        {
            // Clearing the private static field makes App.ViewModel be rebuilt, so rows loaded by
            // an earlier test never leak into this one. This only works while the field is still
            // named viewModel.
            typeof(App).GetField("viewModel", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return new App();
        }

        private static FrameworkElement Navigate(App app)
        {
            // The start page comes from the manifest's DefaultTask, so the tests follow whatever
            // page it names. First throws if the manifest has no DefaultTask element.
            var manifest = XDocument.Load(typeof(App).Assembly.GetManifestResourceStream("FrenchHelper.Properties.WMAppManifest.xml"));
            string startPage = (string)manifest.Descendants("DefaultTask").First().Attribute("NavigationPage");
            // The leading slash turns the manifest's page path into an app-rooted relative Uri, so
            // a NavigationPage of X.xaml becomes /X.xaml.
            app.RootFrame.Navigate(new Uri("/" + startPage, UriKind.Relative));
            // The cast is unchecked, so content that is not a FrameworkElement throws here.
            return (FrameworkElement)app.RootFrame.Content;
        }

        private static FrameworkElement Launch()
        {
            var app = NewApp();
            PhoneApplicationService.Current.RaiseLaunching();
            return Navigate(app);
        }

        private static string Text(FrameworkElement page, string name)
        {
            return ((TextBlock)page.FindName(name)).Text;
        }

        private static string[] Rows()
        {
            // Each row joins its three lines with single spaces, so the tests can compare items as
            // plain strings.
            return App.ViewModel.Items.Select(item => item.LineOne + " " + item.LineTwo + " " + item.LineThree).ToArray();
        }

        [Fact]
        public void Start_shows_MainPage_on_the_shared_view_model_with_the_two_sample_rows()
        {
            var app = NewApp();
            PhoneApplicationService.Current.RaiseLaunching();
            // Before any navigation the root visual is still unset. After navigation the frame
            // itself must become the root visual.
            Assert.Null(app.RootVisual);

            var page = Navigate(app);

            Assert.IsType<MainPage>(page);
            Assert.Same(app.RootFrame, app.RootVisual);
            Assert.Same(App.ViewModel, page.DataContext);
            Assert.Equal(new[] { "1 你好 Bonjour", "2 晚安 Bonsoir" }, Rows());
        }

        [Theory]
        [InlineData("but51", "txtResult", "Bonjour")]
        [InlineData("but2", "txtResult1", "Je veux une bière")]
        [InlineData("but31", "txtResult2", "Au secours!")]
        public void A_tap_shows_the_phrase_in_its_sections_text_block_only(string button, string shown, string phrase)
        {
            var page = Launch();

            ((Button)page.FindName(button)).RaiseClick();

            // Every other section's block must still be null, not empty, so a handler that writes
            // to the wrong block fails here.
            foreach (string text in new[] { "txtResult", "txtResult1", "txtResult2" })
                Assert.Equal(text == shown ? phrase : null, Text(page, text));
        }

        [Fact]
        public void A_tap_on_txtemail_hands_the_composer_the_feedback_mail_and_the_return_adds_no_rows()
        {
            var page = Launch();
            var output = new StringWriter();
            // The composer's output is captured by swapping Console.Out. Restoring it in finally
            // keeps later tests on the real console even if the tap throws.
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                ((UIElement)page.FindName("txtemail")).RaiseMouseLeftButtonDown();
            }
            finally
            {
                Console.SetOut(console);
            }

            // RemoveEmptyEntries drops the trailing empty piece after the last newline, so exactly
            // three lines are compared.
            Assert.Equal(new[] { "To: feedback@mail.example", "Subject: 法语助手 反馈邮件", "Body: 我正在使用法语助手，我有一些建议。" },
                output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
            // A count of 2 shows the tap left the view model's rows unchanged.
            Assert.Equal(2, App.ViewModel.Items.Count);
        }

        [Fact]
        public void After_a_restart_Activated_loads_the_rows_and_Loaded_adds_none()
        {
            var app = NewApp();

            // With no Launching raised, Activated alone must load the two rows.
            PhoneApplicationService.Current.RaiseActivated();
            Assert.Equal(2, App.ViewModel.Items.Count);

            // Navigating afterwards must not append a second pair, which would make 4 rows.
            Navigate(app);
            Assert.Equal(2, App.ViewModel.Items.Count);
        }

        [Fact]
        public void Lifecycle_events_reach_Apps_handlers_and_failures_are_left_unhandled_outside_a_debugger()
        {
            var app = NewApp();

            foreach (string name in new[] { "Launching", "Activated", "Deactivated", "Closing" })
            {
                // This reads each event's private backing delegate. A missing subscriber gives
                // null here and fails the test. Checking Target and the method name proves App
                // subscribed its own handler.
                var handler = (Delegate)typeof(PhoneApplicationService).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(PhoneApplicationService.Current);
                Assert.Same(app, handler.Target);
                Assert.Equal("Application_" + name, handler.Method.Name);
            }

            // A false return means the exception is left unhandled.
            Assert.False(app.RaiseUnhandledException(new InvalidOperationException()));
            // A navigation failure must reach the caller rather than being swallowed.
            Assert.Throws<InvalidOperationException>(() => app.RootFrame.Navigate(new Uri("/Missing.xaml", UriKind.Relative)));
        }

        [Fact]
        public void Section_handlers_ignore_a_sender_that_is_no_Button_and_names_of_other_sections()
        {
            var page = Launch();

            // Each tuple pairs a section handler with its text block and a button that belongs to
            // a different section.
            foreach (var (handler, text, other) in new[] { ("Button_Click", "txtResult", "but1"), ("Button2_Click", "txtResult1", "but19"), ("Button3_Click", "txtResult2", "but51") })
            {
                var method = typeof(MainPage).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance);
                ((TextBlock)page.FindName(text)).Text = "kept";
                // First a sender that is not a Button, then another section's button. Neither may
                // overwrite "kept".
                method.Invoke(page, new[] { page.FindName("txtemail"), new RoutedEventArgs() });
                method.Invoke(page, new[] { page.FindName(other), new RoutedEventArgs() });
                Assert.Equal("kept", Text(page, text));
            }
        }

        [Fact]
        public void View_models_raise_PropertyChanged_only_on_a_real_change()
        {
            var item = new ItemViewModel();
            var model = new MainViewModel();
            var raised = new System.Collections.Generic.List<string>();
            item.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
            model.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            // The second pass sets the same values again and must raise nothing, so each name
            // appears exactly once.
            for (int i = 0; i < 2; i++)
            {
                item.LineOne = "1";
                item.LineTwo = "你好";
                item.LineThree = "Bonjour";
                model.SampleProperty = "Bonsoir";
            }

            Assert.Equal(new[] { "LineOne", "LineTwo", "LineThree", "SampleProperty" }, raised);
        }

        [Fact]
        public void LoadData_appends_the_two_sample_rows_and_sets_IsDataLoaded()
        {
            var model = new MainViewModel();
            Assert.False(model.IsDataLoaded);

            model.LoadData();
            // LoadData appends on every call: two rows per call gives 4, and IsDataLoaded does not
            // stop the second call.
            model.LoadData();

            Assert.True(model.IsDataLoaded);
            Assert.Equal(4, model.Items.Count);
        }
    }
}
