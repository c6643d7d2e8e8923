// The start: a console program that plays the phone's part, and no more. It reads the start page
// from the manifest, creates App, raises Launching (or Activated after `resume`), navigates to the
// page, then taps each element named on the command line and prints what the page shows.
// Usage: dotnet run --project example -- [resume] NAME...
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using FrenchHelper;
using Microsoft.Phone.Shell;

var manifest = XDocument.Load(typeof(App).Assembly.GetManifestResourceStream("FrenchHelper.Properties.WMAppManifest.xml"));
string startPage = (string)manifest.Descendants("DefaultTask").First().Attribute("NavigationPage");

var app = new App();
bool resume = args.FirstOrDefault() == "resume";
if (resume)
    PhoneApplicationService.Current.RaiseActivated(); // restarted after it was ended in the background
else
    PhoneApplicationService.Current.RaiseLaunching();
app.RootFrame.Navigate(new Uri("/" + startPage, UriKind.Relative));
var page = (FrameworkElement)app.RootFrame.Content;
PrintRows();

foreach (string name in args.Skip(resume ? 1 : 0))
{
    var element = page.FindName(name);
    if (element == null)
    {
        Console.WriteLine(name + ": not on the page");
        continue;
    }

    Console.WriteLine("tap " + name);
    try
    {
        if (element is Button button)
            button.RaiseClick();
        else
            ((UIElement)element).RaiseMouseLeftButtonDown();
    }
    catch (Exception e) when (app.RaiseUnhandledException(e))
    {
    }

    foreach (string text in new[] { "txtResult", "txtResult1", "txtResult2" })
        Console.WriteLine("  " + text + ": " + ((TextBlock)page.FindName(text)).Text);
}

PrintRows();
PhoneApplicationService.Current.RaiseClosing(); // Back on the start page

void PrintRows()
{
    foreach (var item in ((MainViewModel)page.DataContext).Items)
        Console.WriteLine(item.LineOne + " " + item.LineTwo + " " + item.LineThree);
}
