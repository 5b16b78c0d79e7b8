/*
 * Fixed link status for emulation: establishment always reports true, the alive check always
 * false.
 */
namespace Communication.Emulation
{
    public class Emulation_Communication
    {
        public static bool IsCommunicationEstablished()
        {
            return true;
        }

        public static bool IsCommunicationAlive()
        {
            return false;
        }
    }
}
