/*
 * Returns fixed encoder identity text for emulation: firmware version, catalog number, serial
 * number and resolution, each a constant string with no device access.
 */
namespace Communication.Emulation
{
    public class Emulation_EncoderInfo
    {
        public static string GetFwVersion()
        {
            return "4.3.21";
        }

        public static string GetCatlogNumber()
        {
            return "DS-90-SH-SC";
        }

        public static string GetSerialNumber()
        {
            return "240700211";
        }

        public static string GetResolution()
        {
            return "524288 CPR (19 bits)";
        }
    }
}
