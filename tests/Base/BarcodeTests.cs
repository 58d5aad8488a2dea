using Tordenia.Barcodes;

namespace Tests.Base;

// Runs on the stand-in code tables embedded in 019 (src/Properties/*.csv).
public class BarcodeTests
{
    [Fact]
    public void Parse_ReadsEveryField_AndGetBarcodeBuildsTheSameText()
    {
        Assert.True(IXDEVOBarcodeParser.ParseBarcode("02B123456789UTILXY", out var data));
        Assert.Equal(("2", "240", "7.2", "3"), (data.MeterForm, data.Test_Voltage, data.Kh, data.Wire));
        Assert.Equal(("Maker B", "123456789", "UTIL", "XY"), (data.Manufacturer_Name, data.Serial_Number, data.Utility_Name, data.Extra_Data));
        Assert.Equal("02B123456789UTILXY", data.GetBarcode());
    }

    [Fact]
    public void Parse_RefusesShortOrUnknownCodes_AndDropsAPartialUtility()
    {
        Assert.False(IXDEVOBarcodeParser.ParseBarcode("02B12345678", out var data));
        Assert.Null(data);
        Assert.False(IXDEVOBarcodeParser.ParseBarcode("99B123456789", out _));
        Assert.False(IXDEVOBarcodeParser.ParseBarcode("02Z123456789", out _));
        Assert.True(IXDEVOBarcodeParser.ParseBarcode("01A123456789UT", out data));
        Assert.Equal(("", ""), (data.Utility_Name, data.Extra_Data));
    }
}
