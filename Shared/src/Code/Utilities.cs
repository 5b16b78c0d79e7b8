using Shared.Enums;

namespace Shared.Code;

public static class Utilities
{
    /// <summary>CRC-16/CCITT-FALSE (polynomial 0x1021, start 0xFFFF) over the first length bytes.</summary>
    public static ushort CalculateCRC(byte[] data, uint length)
    {
        ushort crc = 0xFFFF;
        for (uint i = 0; i < length; i++)
        {
            crc ^= (ushort)(data[i] << 8);
            for (int bit = 0; bit < 8; bit++)
                crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
        }
        return crc;
    }

    public static double ConvertDegreeToRadian(double degree) => degree * Math.PI / 180.0;

    public static double ConvertDegreeToMiliRad(double degree) => ConvertDegreeToRadian(degree) * 1000.0;

    public static byte[] FloatToByteArray(float value) => BitConverter.GetBytes(value);

    /// <summary>Splits an angle in degrees into whole degrees, minutes and seconds; the sign stays with the text and each part.</summary>
    public static string ConvertDecimalDegreesToDegreeMinutesSeconds(double decimalDegrees, out int degrees, out int minutes, out int seconds)
    {
        int totalSeconds = (int)Math.Round(Math.Abs(decimalDegrees) * 3600.0);
        int sign = decimalDegrees < 0 ? -1 : 1;
        degrees = sign * (totalSeconds / 3600);
        minutes = sign * (totalSeconds / 60 % 60);
        seconds = sign * (totalSeconds % 60);
        return $"{(sign < 0 ? "-" : "")}{totalSeconds / 3600}° {totalSeconds / 60 % 60}′ {totalSeconds % 60}″";
    }

    /// <summary>Up to four ASCII characters packed high byte first in one Quadro parameter; zero bytes are dropped.</summary>
    public static string NumToString(uint value)
    {
        var text = new System.Text.StringBuilder();
        for (int shift = 24; shift >= 0; shift -= 8)
        {
            var c = (byte)(value >> shift);
            if (c != 0)
                text.Append((char)c);
        }
        return text.ToString();
    }

    public static byte CalcXorChecksum(byte[] data)
    {
        byte checksum = 0;
        foreach (var b in data)
            checksum ^= b;
        return checksum;
    }

    public static byte[] AppendChecksum(byte[] data) => [.. data, CalcXorChecksum(data)];

    public static bool VerifyChecksum(byte[] data) =>
        data.Length > 0 && CalcXorChecksum(data.Take(data.Length - 1).ToArray()) == data[data.Length - 1];

    /// <summary>The fraction of a turn, counts / 2^resolution, in the unit asked for.</summary>
    public static double ConvertCountsToPosition(int counts, int resolution, PositionUnit unit = PositionUnit.Degree)
    {
        double turns = counts / Math.Pow(2, resolution);
        return unit switch
        {
            PositionUnit.Degree => turns * 360.0,
            PositionUnit.DegreesMinutesSeconds => turns * 360.0,
            PositionUnit.Radian => turns * 2 * Math.PI,
            PositionUnit.MiliRad => turns * 2000 * Math.PI,
            PositionUnit.Count => counts,
            _ => turns,
        };
    }
}

public static class PositionExtensions
{
    public static double ConvertCountsToPosition(this int counts, int resolution, PositionUnit unit) =>
        Utilities.ConvertCountsToPosition(counts, resolution, unit);
}
