/*
 * Drives the app through its root frame. xUnit builds a new AppTests, and so a new App, for each
 * test. Start navigates to MainPage.xaml, and the tests then read controls by their XAML names or
 * fire OnTap and OnClick. Press acts on whichever page is current, so it follows navigation that
 * earlier presses made.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Xunit;

namespace PhoneNumber.Tests
{
    // One class: the app and the console are the phone's, shared by every test.
    public class AppTests
    {
        private readonly App app = new App();

        private PhoneApplicationPage Page => (PhoneApplicationPage)app.RootFrame.Content;

        private PhoneApplicationPage Start()
        {
            Assert.True(app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative)));
            return Assert.IsType<PivotPage>(Page);
        }

        private static string Entries(PhoneApplicationPage page, string list)
        {
            // Each ListBox item is the StackPanel its template built. Child 0 is the tappable
            // Image, and child 1 is a StackPanel of TextBlocks that are joined here by spaces, so
            // an entry reads like "申通快递 02139206666".
            return string.Join(", ", ((ListBox)page.FindName(list)).Items.Select(entry =>
                string.Join(" ", ((StackPanel)((StackPanel)entry).Children[1]).Children.Select(text => ((TextBlock)text).Text))));
        }

        private void Press(string text)
        {
            Page.ApplicationBar.Buttons.Single(button => button.Text == text).OnClick();
        }

        [Fact]
        public void MainPageShowsTheFourLists()
        {
            var page = Start();
            Assert.Equal("中国电信 10000, 中国移动 10086, 中国网通 10060, 中国铁通 10050, 中国邮政 11185, 邮编查询台 184, 铁路查询台 962585",
                Entries(page, "comunicateList"));
            Assert.Equal("招商银行 95555, 中国银行 95566, 建设银行 95533, 工商银行 95588, 中信银行 95558, 农业银行 95599, 民生银行 95568, "
                + "光大银行 95595, 交通银行 95559, 广发银行 95508, 浦发银行 95528, 深发银行 95501, 华夏银行 95577, 兴业银行 95561",
                Entries(page, "bankList"));
            Assert.Equal("EMS 11185, 申通快递 02139206666, 顺风快递 4008111111, 圆通速递 02169777888, 韵达快运 02139207888, "
                + "中通速递 02159130789, 天天快递 4007160170, 宅急送 4006789000", Entries(page, "transferList"));
            Assert.Equal("肯德基 4008823823, 必胜客 4008123123, 麦当劳 4008517517, 饭统网 4007161717, 携程旅行网 4008206666, "
                + "途牛旅游网 4007999999, 驴妈妈 4006666699", Entries(page, "lifeList"));
            Assert.Same(app.RootFrame, app.RootVisual);
        }

        [Fact]
        public void TappingAnIconCallsItsEntry()
        {
            var entry = (StackPanel)((ListBox)Start().FindName("transferList")).Items[1];
            var output = new StringWriter();
            // Console.SetOut redirects output for the whole process, so the one line that
            // PhoneCallTask.Show writes lands here; Trim drops its line break.
            Console.SetOut(output);
            ((Image)entry.Children[0]).OnTap();
            Assert.Equal("call 02139206666 (申通快递)", output.ToString().Trim());
        }

        [Fact]
        public void AboutAndBackNavigateTheApp()
        {
            Start();
            Press("about");
            Assert.Equal("about", ((TextBlock)Assert.IsType<About>(Page).FindName("PageTitle")).Text);
            Press("back");
            Assert.Equal(7, ((ListBox)Assert.IsType<PivotPage>(Page).FindName("lifeList")).Items.Count);
            Press("about");
            Assert.IsType<About>(Page);
        }

        [Fact]
        public void NavigatingToNoPageFailsAndKeepsThePage()
        {
            var page = Start();
            var failed = "";
            app.RootFrame.NavigationFailed += (sender, e) => failed += e.Uri + " ";
            // The first URI names an assembly other than the app's, and the second names no XAML
            // resource of the app. Both fail and raise NavigationFailed, and the handler records
            // their URIs in that order.
            Assert.False(app.RootFrame.Navigate(new Uri("/Other;component/About.xaml", UriKind.Relative)));
            Assert.False(app.RootFrame.Navigate(new Uri("/Missing.xaml", UriKind.Relative)));
            Assert.Equal("/Other;component/About.xaml /Missing.xaml ", failed);
            // A failed Navigate returns before Content is set, so the pivot page stays current.
            Assert.Same(page, Page);
        }
    }
}
