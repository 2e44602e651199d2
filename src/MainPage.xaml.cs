/*
 * Builds a fixed directory of service phone numbers, shows it in four lists by group, and places a
 * call when an entry's image is tapped. The constructor fills the pn array once, then binds each
 * list to a filtered query over it. Image_Tap reads the tapped item back from its data context and
 * passes its name and number to the platform dialer. An application bar handler opens the About
 * page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using System.Linq;

namespace PhoneNumber
{
    public partial class PivotPage : PhoneApplicationPage
    {
        /// <summary>
        /// Relative path shared by every entry, so all list items show the same picture.
        /// </summary>
        const string imageUrl = "../images/phone.png";
        /// <summary>
        /// Master list of all entries; the per-group lists are queries over it, so it must be
        /// filled before they are enumerated.
        /// </summary>
        PhoneNumber[] pn;
        public PivotPage()
        {
            InitializeComponent();

            // Each entry is (image, display name, dialed number, group key). The group key must
            // match one of the four strings filtered below exactly, including case, or the entry
            // appears in no list. Entries keyed "SH" and "BJ" match none of the filters, and
            // repeated entries are kept as separate items.
            pn = new PhoneNumber[] {
                new PhoneNumber(imageUrl, "中国电信","10000","c"),
                new PhoneNumber(imageUrl, "中国移动","10086","c"),
                new PhoneNumber(imageUrl, "中国网通","10060","c"),
                new PhoneNumber(imageUrl, "中国铁通","10050","c"),
                new PhoneNumber(imageUrl, "中国邮政","11185","c"),
                new PhoneNumber(imageUrl, "邮编查询台","184","c"),
                new PhoneNumber(imageUrl, "铁路查询台","962585","c"),
                new PhoneNumber(imageUrl, "招商银行","95555","bank"),
                new PhoneNumber(imageUrl, "中国银行","95566","bank"),
                new PhoneNumber(imageUrl, "建设银行","95533","bank"),
                new PhoneNumber(imageUrl, "工商银行","95588","bank"),
                new PhoneNumber(imageUrl, "中信银行","95558","bank"),
                new PhoneNumber(imageUrl, "农业银行","95599","bank"),
                new PhoneNumber(imageUrl, "民生银行","95568","bank"),
                new PhoneNumber(imageUrl, "光大银行","95595","bank"),
                new PhoneNumber(imageUrl, "交通银行","95559","bank"),
                new PhoneNumber(imageUrl, "广发银行","95508","bank"),
                new PhoneNumber(imageUrl, "浦发银行","95528","bank"),
                new PhoneNumber(imageUrl, "深发银行","95501","bank"),
                new PhoneNumber(imageUrl, "华夏银行","95577","bank"),
                new PhoneNumber(imageUrl, "兴业银行","95561","bank"),
                new PhoneNumber(imageUrl, "EMS","11185","transfer"),
                new PhoneNumber(imageUrl ,"申通快递","02139206666","transfer"),
                new PhoneNumber(imageUrl ,"顺风快递","4008111111","transfer"),
                new PhoneNumber(imageUrl ,"圆通速递","02169777888","transfer"),
                new PhoneNumber(imageUrl ,"韵达快运","02139207888","transfer"),
                new PhoneNumber(imageUrl ,"中通速递","02159130789","transfer"),
                new PhoneNumber(imageUrl ,"天天快递","4007160170","transfer"),
                new PhoneNumber(imageUrl ,"宅急送","4006789000","transfer"),
                new PhoneNumber(imageUrl, "肯德基", "4008823823", "life"),
                new PhoneNumber(imageUrl, "必胜客", "4008123123", "life"),
                new PhoneNumber(imageUrl, "麦当劳", "4008517517", "life"),
                new PhoneNumber(imageUrl, "饭统网", "4007161717", "life"),
                new PhoneNumber(imageUrl, "携程旅行网", "4008206666", "life"),
                new PhoneNumber(imageUrl, "途牛旅游网", "4007999999", "life"),
                new PhoneNumber(imageUrl, "驴妈妈", "4006666699", "life"),
                new PhoneNumber(imageUrl, "上海", "123","SH"),
                new PhoneNumber(imageUrl, "北京", "456", "BJ"),
                new PhoneNumber(imageUrl, "北京", "456", "BJ"),
                new PhoneNumber(imageUrl, "北京", "456", "BJ")
             };
            // Where/Select is lazy: the list enumerates it when it binds, and each enumeration
            // creates fresh PhoneNumber copies, so displayed items are not the objects held in pn.
            // Order within a list follows pn; for example, bankList starts with the 95555 entry.
            bankList.ItemsSource = pn.Where(p => p.Group == "bank").Select(p => new PhoneNumber(p.ImageUrl, p.Name, p.Number, p.Group));
            comunicateList.ItemsSource = pn.Where(p => p.Group == "c").Select(p => new PhoneNumber(p.ImageUrl, p.Name, p.Number, p.Group));
            transferList.ItemsSource = pn.Where(p => p.Group == "transfer").Select(p => new PhoneNumber(p.ImageUrl, p.Name, p.Number, p.Group));
            lifeList.ItemsSource = pn.Where(p => p.Group == "life").Select(p => new PhoneNumber(p.ImageUrl, p.Name, p.Number, p.Group));
        }

        private void Image_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {

            // The Image's DataContext is the item it renders. If the sender is not an Image,
            // reading DataContext throws. If the item is not a PhoneNumber, p is null and the next
            // line throws.
            PhoneNumber p = (sender as Image).DataContext as PhoneNumber;
            PhoneCallTask phoneCallTask = new PhoneCallTask { DisplayName = p.Name, PhoneNumber = p.Number };
            // Show opens the system phone call UI for this number.
            phoneCallTask.Show();
        }

        private void About_Click(object sender, EventArgs e)
        {
            // Uses the same "/assembly;component/page" URI form that the About page uses to reach
            // MainPage.
            NavigationService.Navigate(new Uri("/PhoneNumber;component/About.xaml", UriKind.Relative));
        }

        private void ListPicker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
    }
}
