/*
 * Defines the PhoneNumber record of image path, name, dialed number and group key used by the
 * pages, plus a PhoneNumbers list type whose helpers return empty results.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;


namespace PhoneNumber
{
    public class PhoneNumbers: List<PhoneNumber>
    {

        const string imageUrl = "../images/Call.png";

        public ObservableCollection<PhoneNumber> DataCollection { get; set; }

        public PhoneNumbers() {}

        public PhoneNumber[] result()
        {
            // Returns a new empty array on each call and does not read the list's contents.
            return new PhoneNumber[]{};
        }

        public ObservableCollection<PhoneNumber> BuildCollection()
        {
            // Each call replaces DataCollection with a new empty collection, dropping any earlier
            // one.
            DataCollection = new ObservableCollection<PhoneNumber>();

            return this.DataCollection;
        }
    }

    public class PhoneNumber {
        public string ImageUrl { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public string Group { get; set; }
        public PhoneNumber(string imageUrl, string name, string number, string group) {
            this.ImageUrl = imageUrl;
            this.Name = name;
            this.Number = number;
            this.Group = group;
        }
    }
}
