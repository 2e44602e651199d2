// Stand-in for the phone's Silverlight runtime: the System.Windows types that src/ calls and its XAML names.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Interop;

namespace System.Windows
{
    public class Application
    {
        public static Application Current { get; private set; }
        public Host Host { get; } = new Host();
        public FrameworkElement RootVisual { get; set; }
        // Never raised by this stand-in.
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException { add { } remove { } }

        public Application()
        {
            Current = this;
        }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Build(XamlLoader.Read(resourceLocator).Root, component, null, component);
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs { }

    public class FrameworkElement
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();
        public Dictionary<object, object> Resources { get; } = new Dictionary<object, object>();
        public object DataContext { get; set; }

        public object FindName(string name)
        {
            return Names.GetValueOrDefault(name);
        }
    }

    public class DataTemplate
    {
        internal Func<object, object> Build;
    }
}

namespace System.Windows.Interop
{
    public class Host
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : EventArgs { }
}

namespace System.Windows.Ink
{
    internal class Stroke { }
}

namespace System.Windows.Media.Animation
{
    internal class Storyboard { }
}

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        private readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }
    }

    public class NavigationEventArgs : EventArgs { }

    public class NavigationFailedEventArgs : EventArgs
    {
        public Uri Uri { get; internal set; }
    }
}

namespace System.Windows.Controls
{
    public class Panel : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
    }

    public class Grid : Panel { }

    public class StackPanel : Panel { }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class Image : FrameworkElement
    {
        public event EventHandler<Input.GestureEventArgs> Tap;

        internal void OnTap()
        {
            Tap?.Invoke(this, new Input.GestureEventArgs());
        }
    }

    public class ContentControl : FrameworkElement
    {
        public object Content { get; set; }
    }

    public class ItemsControl : FrameworkElement
    {
        private IEnumerable itemsSource;
        public List<object> Items { get; } = new List<object>();
        public DataTemplate ItemTemplate { get; set; }

        /// <summary>
        /// Realizes ItemTemplate once for each item, with the item as its DataContext.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set
            {
                itemsSource = value;
                Items.Clear();
                // Items receives the elements built from ItemTemplate rather than the data items,
                // ItemTemplate must already be set, and later changes to the source are not
                // followed. Silverlight exposes the source's data items, builds containers itself
                // and tracks collection changes.
                Items.AddRange(value.Cast<object>().Select(ItemTemplate.Build));
            }
        }
    }

    public class ListBox : ItemsControl { }

    public class SelectionChangedEventArgs : EventArgs { }
}
