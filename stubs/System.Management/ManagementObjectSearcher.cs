// Stand-in for the Windows WMI service (System.Management), which cannot be had here: on Mono
// ManagementObjectSearcher.Get() throws NotImplementedException. Only the members
// src/Trial/SystemInfo.cs calls are present. The Win32_Processor, Win32_BaseBoard and
// Win32_OperatingSystem values it reads are taken from this machine's own data: /proc/cpuinfo,
// /sys/class/dmi/id and /etc/machine-id. A value that cannot be read is null; any other class
// has no instances.
using System.Collections.Generic;
using System.IO;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        private readonly string ClassName;

        public ManagementObjectSearcher(string queryString)
        {
            // "Select * from Win32_X" -> "Win32_X"
            ClassName = queryString.Substring(queryString.LastIndexOf(' ') + 1);
        }

        public ManagementObject[] Get()
        {
            switch (ClassName.ToLowerInvariant())
            {
                case "win32_processor":
                    return new ManagementObject[] { new ManagementObject("ProcessorId", ProcessorId()) };
                case "win32_baseboard":
                    return new ManagementObject[] { new ManagementObject("Product", ReadLine("/sys/class/dmi/id/board_name"), "Manufacturer", ReadLine("/sys/class/dmi/id/board_vendor")) };
                case "win32_operatingsystem":
                    return new ManagementObject[] { new ManagementObject("SerialNumber", ReadLine("/etc/machine-id")) };
            }
            return new ManagementObject[0];
        }

        private static string ReadLine(string path)
        {
            try
            {
                string s = File.ReadAllText(path).Trim();
                return s.Length == 0 ? null : s;
            }
            catch (Exception)
            {
                return null;
            }
        }

        // CPUID leaf 1 EDX bits, in the names /proc/cpuinfo gives them (bits 10 and 20 are reserved).
        private static readonly string[] EdxFlags = { "fpu", "vme", "de", "pse", "tsc", "msr", "pae", "mce", "cx8", "apic", "", "sep", "mtrr", "pge", "mca", "cmov", "pat", "pse36", "pn", "clflush", "", "dts", "acpi", "mmx", "fxsr", "sse", "sse2", "ss", "ht", "tm", "ia64", "pbe" };

        /// <summary>
        /// As WMI does on x86: CPUID leaf 1 EDX (feature flags) then EAX (signature), 16 hex digits,
        /// rebuilt from the first processor in /proc/cpuinfo. Null where those fields are absent.
        /// </summary>
        private static string ProcessorId()
        {
            Dictionary<string, string> cpu = new Dictionary<string, string>();
            try
            {
                foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
                {
                    if (line.Trim().Length == 0) break;
                    int colon = line.IndexOf(':');
                    if (colon > 0) cpu[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }
            catch (Exception)
            {
                return null;
            }
            int family, model, stepping;
            if (!cpu.ContainsKey("flags") || !cpu.ContainsKey("cpu family") || !int.TryParse(cpu["cpu family"], out family)
                || !cpu.ContainsKey("model") || !int.TryParse(cpu["model"], out model)
                || !cpu.ContainsKey("stepping") || !int.TryParse(cpu["stepping"], out stepping))
                return null;

            List<string> flags = new List<string>(cpu["flags"].Split(' '));
            uint edx = 0;
            for (int bit = 0; bit < EdxFlags.Length; bit++)
                if (EdxFlags[bit].Length > 0 && flags.Contains(EdxFlags[bit])) edx |= 1u << bit;

            // Family 15 and above keeps 15 in the base field and the rest in the extended field.
            int baseFamily = Math.Min(family, 15);
            uint eax = (uint)(((family - baseFamily) << 20) | ((model >> 4) << 16) | (baseFamily << 8) | ((model & 0xF) << 4) | (stepping & 0xF));
            return edx.ToString("X8") + eax.ToString("X8");
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> Properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        internal ManagementObject(params string[] namesAndValues)
        {
            for (int i = 0; i + 1 < namesAndValues.Length; i += 2)
                Properties[namesAndValues[i]] = namesAndValues[i + 1];
        }

        /// <summary>
        /// The named property, or null when this machine has no value for it.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                object value;
                Properties.TryGetValue(propertyName, out value);
                return value;
            }
        }
    }
}
