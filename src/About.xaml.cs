/*
 * Code-behind for an information page; its one application bar button navigates forward to
 * MainPage.xaml.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace PhoneNumber
{
    public partial class About : PhoneApplicationPage
    {
        public About()
        {
            InitializeComponent();
        }

        private void ApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            // Navigate moves forward to a new page instance rather than going back, so it adds an
            // entry to the back stack.
            NavigationService.Navigate(new Uri("/PhoneNumber;component/MainPage.xaml", UriKind.Relative)); 
        }
    }
}
