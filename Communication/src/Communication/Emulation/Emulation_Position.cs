/*
 * Returns constant emulated readings: a fixed position value and a fixed count.
 */
namespace Communication.Emulation

{
    public class Emulation_Position
    {
        public static double GetPosition()
        {
            return 129;
        }

        public static uint GetCounts()
        {
              return 71113;
        }

    }
}
