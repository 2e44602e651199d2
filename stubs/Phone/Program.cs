// Stand-in phone: does the host's part of the phone. It starts the app at the DefaultTask of its
// WMAppManifest.xml, shows the current page as text and reads "tap N" and "press TEXT" from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using PhoneNumber;

// Show prints the current page by walking its content with Lines, numbering each Image in order
// into icons, which "tap N" indexes from 1. Every accepted command reprints the page; anything
// else only prints a hint.
var app = new App();
var manifest = XDocument.Load(typeof(App).Assembly.GetManifestResourceStream("WMAppManifest.xml"));
var start = manifest.Descendants().Single(e => e.Name.LocalName == "DefaultTask").Attribute("NavigationPage").Value;
app.RootFrame.Navigate(new Uri("/" + start, UriKind.Relative));

var icons = new List<Image>();
PhoneApplicationPage Page() => (PhoneApplicationPage)app.RootFrame.Content;

IEnumerable<string> Lines(object element) => element switch
{
    TextBlock text => new[] { text.Text },
    Image icon => Icon(icon),
    Panel panel => panel.Children.SelectMany(Lines),
    Pivot pivot => pivot.Items.SelectMany(Lines).Prepend(pivot.Title),
    PivotItem item => Lines(item.Content).Prepend("  " + item.Header),
    ListBox list => list.Items.Select(entry => "    " + string.Join(" ", Lines(entry))),
    _ => Enumerable.Empty<string>()
};

IEnumerable<string> Icon(Image icon)
{
    icons.Add(icon);
    yield return "(" + icons.Count + ")";
}

void Show()
{
    icons.Clear();
    foreach (var line in Lines(Page().Content)) Console.WriteLine(line);
    foreach (var button in Page().ApplicationBar.Buttons) Console.WriteLine("[" + button.Text + "]");
}

Show();
for (string command; (command = Console.ReadLine()) != null;)
{
    var verb = command.Split(' ')[0];
    var argument = command.Substring(verb.Length).Trim();
    if (verb == "tap" && int.TryParse(argument, out var number) && number >= 1 && number <= icons.Count)
        icons[number - 1].OnTap();
    else if (verb == "press" && Page().ApplicationBar.Buttons.FirstOrDefault(b => b.Text == argument) is { } button)
        button.OnClick();
    else
    {
        Console.WriteLine("unknown command: " + command + " (try: tap N, press TEXT)");
        continue;
    }
    Show();
}
