using System.Text;
using MyCOMLibrary;
using Tordenia.CRC16;

namespace Tests.Base;

public class CrcTests
{
    [Fact]
    public void Crc8Maxim_GivesTheStandardCheckValue_AndBothFormsAgree()
    {
        var data = Encoding.ASCII.GetBytes("123456789");
        Assert.Equal(0xA1, CrcCalculator.Calculate8BitCRC(data));
        Assert.Equal(0xA1, CrcCalculator.CalculateCrc8(data, data.Length));
    }

    [Fact]
    public void Crc16Kermit_TableForm_GivesTheStandardCheckValue()
    {
        var crc = new Crc16();
        object text = "123456789";
        Assert.Equal((ushort)0x2189, crc.ComputeChecksumFromByteArray(Encoding.ASCII.GetBytes("123456789")));
        Assert.Equal((ushort)0x2189, crc.ComputeChecksumFromString(ref text));
    }
}
