// Stand-in for the phone's own libraries: the Microsoft.Phone types that src/ calls and its XAML names.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        public NavigationService NavigationService { get; internal set; }
        public Shell.ApplicationBar ApplicationBar { get; set; }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        private readonly NavigationService navigationService;
        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public PhoneApplicationFrame()
        {
            navigationService = new NavigationService(this);
        }

        /// <summary>
        /// Shows the page whose XAML the URI names in the app's assembly; raises NavigationFailed when it names none.
        /// </summary>
        public bool Navigate(Uri source)
        {
            // Navigation finishes before Navigate returns: the page is built and shown, and
            // Navigated raised, at once. No back stack is kept. The phone's frame navigates
            // asynchronously and records history for going back.
            var type = XamlLoader.Read(source)?.Root.Attribute(XamlLoader.X + "Class") is { } name
                ? Application.Current.GetType().Assembly.GetType(name.Value) : null;
            if (type == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs { Uri = source });
                return false;
            }
            var page = (PhoneApplicationPage)Activator.CreateInstance(type);
            page.NavigationService = navigationService;
            Content = page;
            Navigated?.Invoke(this, new NavigationEventArgs());
            return true;
        }
    }

    public class Pivot : ItemsControl
    {
        public string Title { get; set; }
    }

    public class PivotItem : ContentControl
    {
        public string Header { get; set; }
    }
}

namespace Microsoft.Phone.Shell
{
    public class ApplicationBar
    {
        public bool IsVisible { get; set; }
        public List<ApplicationBarIconButton> Buttons { get; } = new List<ApplicationBarIconButton>();
    }

    public class ApplicationBarIconButton
    {
        public Uri IconUri { get; set; }
        public string Text { get; set; }
        public event EventHandler<EventArgs> Click;

        internal void OnClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class PhoneApplicationService
    {
        public static PhoneApplicationService Current { get; } = new PhoneApplicationService();
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
    }

    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs { }

    public class ActivatedEventArgs : EventArgs { }

    public class DeactivatedEventArgs : EventArgs { }

    public class ClosingEventArgs : EventArgs { }
}

namespace Microsoft.Phone.Tasks
{
    public class PhoneCallTask
    {
        public string DisplayName { get; set; }
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Prints the call that the phone would place.
        /// </summary>
        public void Show()
        {
            // The phone's PhoneCallTask.Show opens the call screen and asks the user to confirm;
            // here nothing is dialled and the call returns at once.
            Console.WriteLine("call " + PhoneNumber + " (" + DisplayName + ")");
        }
    }
}
