/*
 * Mutable address record with nullable-unaware string fields; Copy overwrites all six fields from
 * another IAddress.
 */
#nullable disable

namespace Zaldefen.Common.Model;

public class Address : IAddress
{
    public string Line1 { get; set; }
    public string Line2 { get; set; }
    public string City { get; set; }
    public string State { get; set; }
    public string Zip { get; set; }
    public string Country { get; set; }

    public void Copy( IAddress other )
    {
        Line1 = other.Line1;
        Line2 = other.Line2;
        City = other.City;
        State = other.State;
        Zip = other.Zip;
        Country = other.Country;
    }
}
