/*
 * Checks pure helpers: the frame CRC, degree–minute–second text, count-to-unit conversion, and the
 * quadro XOR checksum and packed text.
 */
using Shared.Code;
using Shared.Enums;
using Xunit;

public class UtilitiesTests
{
    [Fact]
    public void CrcOfATeltanorFrameIsCcittFalseStoredHighByteFirst()
    {
        // 0x29B1 is the well-known CRC-16/CCITT-FALSE check value for the ASCII digits 1 to 9.
        Assert.Equal(0x29B1, Utilities.CalculateCRC("123456789"u8.ToArray(), 9));

        var packet = new Communication.TELTANOR.TELTANOR_Communication("/dev/no-such-port").CreatePacket(0x01, []);
        var crc = Utilities.CalculateCRC(packet, 5);
        // The CRC over the first five packet bytes is appended high byte first.
        Assert.Equal(new byte[] { 0xAA, 0xAA, 0x00, 0x03, 0x01, (byte)(crc >> 8), (byte)crc }, packet);
    }

    /// <summary>
    /// For -0.5 the degrees part is 0, so the minus sign is carried by the minutes (-30) and by the
    /// text.
    /// </summary>
    [Theory]
    [InlineData(12.0513889, "12° 3′ 5″", 12, 3, 5)]
    [InlineData(-0.5, "-0° 30′ 0″", 0, -30, 0)]
    public void DegreesMinutesSecondsKeepTheSign(double value, string text, int d, int m, int s)
    {
        Assert.Equal(text, Utilities.ConvertDecimalDegreesToDegreeMinutesSeconds(value, out int degrees, out int minutes, out int seconds));
        Assert.Equal((d, m, s), (degrees, minutes, seconds));
    }

    [Theory]
    [InlineData(PositionUnit.Degree, 90.0)]
    [InlineData(PositionUnit.Radian, Math.PI / 2)]
    [InlineData(PositionUnit.MiliRad, 500 * Math.PI)]
    [InlineData(PositionUnit.Revolution, 0.25)]
    [InlineData(PositionUnit.Count, 131072.0)]
    public void CountsToPositionPerUnit(PositionUnit unit, double expected)
    {
        // 131072 counts at 19 bits is a quarter of 524288, giving 90°, π/2 rad, 500π mrad and 0.25
        // rev, while the Count unit leaves the value unchanged.
        Assert.Equal(expected, 131072.ConvertCountsToPosition(19, unit), 9);
    }

    [Fact]
    public void QuadroChecksumAndPackedText()
    {
        // 0xB0 ^ 0x10 = 0xA0, and 0xA0 ^ 0x83 = 0x23, so a last byte of 0x24 fails verification.
        Assert.Equal(0x23, Utilities.CalcXorChecksum([0xB0, 0x10, 0x83]));
        Assert.True(Utilities.VerifyChecksum(Utilities.AppendChecksum([0xB0, 0x10, 0x83])));
        Assert.False(Utilities.VerifyChecksum([0xB0, 0x10, 0x83, 0x24]));
        Assert.Equal("DS90", Utilities.NumToString(0x44533930));
        Assert.Equal("AB", Utilities.NumToString(0x00414200));
    }
}
