/*
 * Gathers the names and look shared across the application: folder names and file extensions for
 * archives, logs and parameter files, the window titles, a scale factor and the colour scheme for
 * panels, graphs and gauges. The const members are fixed when compiled, while the static fields
 * are ordinary mutable fields, so a value assigned at run time is seen by every later reader.
 */
using System.Drawing;

namespace JalteLio
{
    public class Globals
    {
        public const string ArchiveFolder = "Archive";
        public const string ImuLogsFolder = "IMU_Logs";
        public const string PositionLogsFolder = "Position_Logs";
        /// <summary>
        /// This extension and the one below include the leading dot, so they can be appended
        /// straight to a file name.
        /// </summary>
        public const string FactoryExtension = ".factory";
        public const string LastParametersExtension = ".last";
        /// <summary>
        /// Unlike the two extensions above, this one has no leading dot, so callers must add it
        /// when they build a file name.
        /// </summary>
        public const string RecordedFileExt = "csv";
        public const char CsvSeparatorChar = ',';

        /// <summary>
        /// A plain static field rather than a const, so it can be reassigned at run time; it starts
        /// at 1.0.
        /// </summary>
        public static float ApplicationScale = 1.0f;
        public static string ApplicationName = "Electric Encoder™ Explorer for TELTANOR";
        public static string ApplicationBetaName = "Electric Encoder™ Explorer for TELTANOR [Beta]";

        public static Color ApplicationBackgroundColor = Color.LightGray;
        public static Color TitleForgroundColor = Color.FromArgb(0, 0, 0);
        public static Color TitleBackgroundColor = Color.FromArgb(255, 255, 255);
        public static Color PanelForgroundColor = Color.FromArgb(0, 0, 0);
        public static Color PanelBackgroundColor = Color.FromArgb(185, 209, 234);
        public static Color PanelEmphasizeBorderColor = Color.FromArgb(215, 251, 94);
        public static Color ShadowBackgroundColor = Color.FromArgb(128, 128, 128);
        public static Color SecondaryPanelBackgroundColor = Color.FromArgb(167, 191, 216);

        public static Color GraphOutsideBackgroundColor = Color.FromArgb(157, 181, 206);
        /// <summary>
        /// Starts with the same colour as the outside background, so the plot area and its margin
        /// look like one surface until one of them is changed.
        /// </summary>
        public static Color GraphInsideBackgroundColor = Color.FromArgb(157, 181, 206);
        public static Color FirstAxisForgroundColor = Color.Blue;
        public static Color SecondAxisForgroundColor = Color.LightGreen;
        public static Color ThirdAxisForgroundColor = Color.Red;

        public static Color GaugeCircleColor = Color.FromArgb(255, 0, 0);
    }
}
