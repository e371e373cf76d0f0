// Stand-in for WMI (System.Management), a Windows service these machines lack and that Mono's
// System.Management does not implement: only the members LicenceValidator calls. It answers its
// one query, SELECT * FROM Win32_DiskDrive, from this machine's real disks under /sys/block, one
// object per disk in name order, its PNPDeviceID the disk's device path under /sys/devices.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace System.Management
{
    public class ManagementObjectSearcher
    {
        public ManagementObjectSearcher(string queryString)
        {
        }

        public ManagementObjectCollection Get()
        {
            // Loop, ram and zram devices have no "device" entry: they are not disks.
            return new ManagementObjectCollection(Directory.GetFileSystemEntries("/sys/block")
                .Where(path => Directory.Exists(Path.Combine(path, "device")))
                .OrderBy(path => path, StringComparer.Ordinal)
                .Select(path => new ManagementObject("PNPDeviceID", DevicePath(path)))
                .ToList());
        }

        [DllImport("libc")]
        private static extern int readlink(string path, byte[] buffer, int size);

        /// <summary>
        /// /sys/block/vda links to ../devices/.../block/vda; that device path is returned.
        /// </summary>
        private static string DevicePath(string blockPath)
        {
            var buffer = new byte[4096];
            int length = readlink(blockPath, buffer, buffer.Length);
            return Path.GetFullPath(Path.Combine("/sys/block", Encoding.UTF8.GetString(buffer, 0, length)));
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementObject> objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        internal ManagementObject(string name, object value)
        {
            properties[name] = value;
        }

        public object this[string propertyName]
        {
            get { return properties[propertyName]; }
        }
    }
}
