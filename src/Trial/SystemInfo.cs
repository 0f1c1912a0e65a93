/*
 * Builds a 25-character machine identifier from the program version and selected WMI properties.
 * The static Use flags choose which sources are appended. On each pass the chosen values are
 * concatenated and RemoveUseLess strips everything except ASCII letters and digits. The loop
 * repeats, appending to the already filtered text, until at least 25 characters remain. The first
 * 25 characters are returned in upper case, so changing a flag or any queried value changes the
 * identifier.
 */
using System;
using System.Collections.Generic;
using System.Management;

namespace Norrarel.Trial
{
    public class SystemInfo
    {
        public static bool UseSoftwareVersion = true;
        public static bool UseProcessorID = true;
        public static bool UseBaseBoardProduct = true;
        public static bool UseBaseBoardManufacturer = true;
        public static bool UseDiskDriveSignature = false;
        public static bool UseVideoControllerCaption = false;
        public static bool UsePhysicalMediaSerialNumber = false;
        public static bool UseBiosVersion = false;
        public static bool UseBiosManufacturer = false;
        public static bool UseWindowsSerialNumber = true;

        public static string GetSystemInfo()
        {
            string info = string.Empty;
            bool veryshort;
            do
            {
                if (UseSoftwareVersion) info += Commons.Version;
                if (UseProcessorID) info += RunQuery("Processor", "ProcessorId");
                if (UseBaseBoardProduct) info += RunQuery("BaseBoard", "Product");
                if (UseBaseBoardManufacturer) info += RunQuery("BaseBoard", "Manufacturer");
                if (UseDiskDriveSignature) info += RunQuery("DiskDrive", "Signature");
                if (UseVideoControllerCaption) info += RunQuery("VideoController", "Caption");
                if (UsePhysicalMediaSerialNumber) info += RunQuery("PhysicalMedia", "SerialNumber");
                if (UseBiosVersion) info += RunQuery("BIOS", "Version");
                if (UseWindowsSerialNumber) info += RunQuery("OperatingSystem", "SerialNumber");

                info = RemoveUseLess(info);
                veryshort = (info.Length < 25);
            }while(veryshort);
            // The loop guarantees at least 25 characters, so Substring cannot run past the end.
            return info.Substring(0,25).ToUpper();
        }

        /// <summary>
        /// Queries the WMI class named Win32_ plus TableName and returns the named property of the
        /// first instance found. It returns "Error" if reading or converting the property throws,
        /// for example when the property is null, and "NoData" when the query returns no instances.
        /// </summary>
        private static string RunQuery(string TableName, string MethodName)
        {
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_" + TableName);
            foreach (ManagementObject info in searcher.Get())
            {
                try
                {
                    return info[MethodName].ToString();
                }
                catch
                {
                    return "Error";
                }
            }
            return "NoData";
        }

        private static string RemoveUseLess(string st)
        {
            char x;

            // Walks backwards so that removing a character does not shift the indices still to be
            // visited; for example, "ab-1 2" becomes "ab12".
            for (int i = st.Length - 1; i >= 0; i--)
            {
                x = char.ToUpper(st[i]);
                if (x < 'A' || x > 'Z')
                    if (x < '0' || x > '9')
                        st = st.Remove(i, 1);
            }

            return st;
        }
    }
}
