/*
 * Holds a settable application version string with a fixed initial value.
 */
namespace BusinessLogicLayer
{
    public static class Version
    {

        public static string EEC_Version { get; set; } = "01.02.16.38";

    }
}
