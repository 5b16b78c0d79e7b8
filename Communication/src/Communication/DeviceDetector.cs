/*
 * Lists the system's serial devices that have a COM port and a USB vendor ID, labels each one by
 * its VID and PID, and finds the encoder-family device that goes with a given port. GetComDevices
 * builds the DeviceInfo list with the two private string extractors. TryFindEncoderForNanoMic
 * searches only the list it is given, so its answer depends on the enumeration the caller passes
 * in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace Communication
{
    public class DeviceInfo
    {
        public string Port { get; set; }
        public string VID { get; set; }
        public string PID { get; set; }
        public string UsbLocationPath { get; set; }
        public string DevicePathPrefix { get; set; }
        public string DeviceType { get; set; }
        public override string ToString() => $"{Port} ({DeviceType})";
    }

    public static partial class DeviceDetector
    {
        /// <summary>
        /// Takes the text between the last "(COM" and the ")" after it, so "USB Serial Device
        /// (COM7)" gives "COM7". Null, empty or unmatched names give an empty string.
        /// </summary>
        private static string ExtractComPort(string name)
        {
            if (string.IsNullOrEmpty(name)) return "";
            int i = name.LastIndexOf("(COM");
            if (i < 0) return "";
            int start = name.IndexOf("COM", i);
            int end = name.IndexOf(")", start);
            if (start < 0 || end < 0) return "";
            return name.Substring(start, end - start);
        }

        /// <summary>
        /// Finds the marker case-insensitively and returns the len characters after it in their
        /// original case, so "USB\VID_1a2b&amp;PID_0001" with "VID_" and 4 gives "1a2b". Returns
        /// empty if the marker is missing or the text is too short.
        /// </summary>
        private static string ExtractHex(string text, string marker, int len)
        {
            int i = text.IndexOf(marker, StringComparison.OrdinalIgnoreCase);
            if (i < 0) return "";
            i += marker.Length;
            if (i + len > text.Length) return "";
            return text.Substring(i, len);
        }

        public static List<DeviceInfo> GetComDevices()
        {
            var list = new List<DeviceInfo>();
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity WHERE Name LIKE '%(COM%'"))
            {
                foreach (var obj in searcher.Get())
                {
                    string name = obj["Name"]?.ToString();
                    string deviceId = obj["DeviceID"]?.ToString();
                    // Entries whose device ID has no vendor ID are skipped.
                    if (string.IsNullOrEmpty(deviceId) || !deviceId.Contains("VID_")) continue;

                    var info = new DeviceInfo
                    {
                        Port = ExtractComPort(name),
                        VID = ExtractHex(deviceId, "VID_", 4),
                        PID = ExtractHex(deviceId, "PID_", 4),
                        UsbLocationPath = GetUsbLocationPath(deviceId)
                    };

                    // These are ordinal, case-sensitive matches against upper-case literals, and
                    // their order matters: the VID 0403 and PID pair is checked before the
                    // VID-only branch.
                    if (info.VID == "03EB" && info.PID == "2404") info.DeviceType = "NanoMIC";
                    else if (info.VID == "0403" && info.PID == "6014") info.DeviceType = "FTDI/BlueBox Encoder";
                    else if (info.VID == "0403") info.DeviceType = "FTDI/BlueBox";
                    else if (info.VID == "2238" && info.PID == "0003") info.DeviceType = "ELMO";
                    else info.DeviceType = "Other";

                    list.Add(info);
                }
            }
            return list;
        }

        /// <summary>
        /// Looks for the first device on the same UsbLocationPath whose type carries the label
        /// shared by both VID 0403 branches. Failing that, it takes the first device anywhere with
        /// PID 6014 and "Encoder" in its type. Returns false, with ftdiPort null, if the port is
        /// unknown, its path is empty or nothing matches.
        /// </summary>
        public static bool TryFindEncoderForNanoMic(string nanoMicPort, List<DeviceInfo> devices, out string ftdiPort)
        {
            ftdiPort = null;
            var nano = devices.FirstOrDefault(d => d.Port == nanoMicPort);
            if (nano == null || string.IsNullOrEmpty(nano.UsbLocationPath)) return false;

            var match = devices.FirstOrDefault(d =>
                d.UsbLocationPath == nano.UsbLocationPath && d.DeviceType.Contains("FTDI/BlueBox"));
            if (match != null)
            {
                ftdiPort = match.Port;
                return true;
            }

            var fallback = devices.FirstOrDefault(d => d.PID == "6014" && d.DeviceType.Contains("Encoder"));
            if (fallback != null)
            {
                ftdiPort = fallback.Port;
                return true;
            }

            return false;
        }
    }
}
