// Plain stand-in for WMI, a Windows host service that Mono leaves empty: it answers only the two
// queries LantaLia makes (Win32_processor ProcessorId, Win32_BaseBoard SerialNumber) with values
// read from this Linux machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace System.Management
{
    public class ManagementObject : Dictionary<string, object>
    {
    }

    public class ManagementObjectCollection : List<ManagementObject>
    {
    }

    public class ManagementObjectSearcher
    {
        readonly string property;
        readonly string wmiClass;

        /// <summary>Takes a query of the form "SELECT property FROM class".</summary>
        public ManagementObjectSearcher(string query)
        {
            string[] words = query.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            property = words[1];
            wmiClass = words[3].ToLower();
        }

        public ManagementObjectCollection Get()
        {
            string value;
            if (wmiClass == "win32_processor")
            {
                // The first processor's lines of /proc/cpuinfo, its clock left out, as 16 hex digits.
                IEnumerable<string> cpu = File.ReadLines("/proc/cpuinfo").TakeWhile(l => l.Trim().Length != 0).Where(l => !l.Contains("MHz"));
                byte[] hash = SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(string.Join("\n", cpu)));
                value = BitConverter.ToString(hash, 0, 8).Replace("-", "");
            }
            else if (wmiClass == "win32_baseboard")
            {
                value = File.ReadAllText("/etc/machine-id").Trim();
            }
            else
            {
                throw new NotSupportedException(wmiClass);
            }
            return new ManagementObjectCollection { new ManagementObject { { property, value } } };
        }
    }
}
