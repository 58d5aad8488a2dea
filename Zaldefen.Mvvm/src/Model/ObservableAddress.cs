/*
 * Mutable address whose six string parts each raise PropertyChanged through SetProperty when their
 * value actually changes, and whose Copy overwrites all six from another IAddress.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zaldefen.Common.Model;

namespace Zaldefen.Mvvm.Model
{
    /// <summary>
    /// Object-Oriented representation of a building address.
    /// Observable version which raises PropertyChanged events
    /// </summary>
    public class ObservableAddress : ObservableObject, IAddress
    {
        public string Line1 { get => line1; set => SetProperty(ref line1, value); }
        public string Line2 { get => line2; set => SetProperty(ref line2, value); }
        public string City { get => city; set => SetProperty(ref city, value); }
        public string State { get => state; set => SetProperty(ref state, value); }
        public string Zip { get => zip; set => SetProperty(ref zip, value); }
        public string Country { get => country; set => SetProperty(ref country, value); }

        /// <summary>
        /// Copies through the setters in Line1-to-Country order, so listeners can get up to six
        /// separate notifications and may see a partly copied address between them; a null argument
        /// throws before any part changes.
        /// </summary>
        public void Copy(IAddress other)
        {
            this.Line1 = other.Line1;
            this.Line2 = other.Line2;
            this.City = other.City;
            this.State = other.State;
            this.Zip = other.Zip;
            this.Country = other.Country;
        }

        /// <summary>
        /// No constructor sets these backing fields, so a new instance reports null for every part
        /// until assigned.
        /// </summary>
        private string line1;
        private string line2;
        private string city;
        private string state;
        private string zip;
        private string country;
    }
}
