/*
 * Binds a licence key to the machine's disks and to an expiry date. DiskSerialNumber hashes the
 * disk device IDs into a machine identifier. Encrypt hashes that identifier with a salt and a
 * date, then appends the date as text. IsValid rebuilds the key from the date carried in its last
 * ten characters and compares, while StoreKey and ReadKey keep the key in a file beside the
 * program.
 */
using System;
using System.Linq;
using System.Management;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;

namespace 聚划算商家自动出价器
{
    public class LicenceValidator
    {
        /// <summary>
        /// The file sits in the application's base directory.
        /// </summary>
        private static string keyFile = AppDomain.CurrentDomain.BaseDirectory + "bit.dat";

        public static string DiskSerialNumber
        {
            get
            {
                string hdid = "";
                try
                {
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_DiskDrive");
                    ManagementObjectCollection moc = searcher.Get();
                    foreach (ManagementObject mo in moc)
                        hdid += mo["PNPDeviceID"].ToString().Trim();
                }
                catch
                {
                }
                string numberSerial = "";
                // Each character becomes its decimal code, so "AB" becomes "6566".
                hdid.ToCharArray().ToList().ForEach(c => numberSerial += (int)c);
                return Md5(numberSerial + "<DISK_ID_SALT_PLACEHOLDER>");
            }
        }

        public static bool IsValid()
        {
            string key = ReadKey();
            return IsValid(key);
        }

        public static bool IsValid(string key)
        {
            // The hash is 16 to 32 hex characters and the date adds 10, so a real key is 26 to 42
            // long; shorter inputs are rejected here.
            if (string.IsNullOrEmpty(key) || key.Length < 30)
                return false;
            var dt = new DateTime();
            // If the last ten characters are not a date, dt is the default year 1 value, which
            // then fails the later-than-now test.
            DateTime.TryParse(key.Substring(key.Length - 10), out dt);
            // Both parts must hold, so a key whose date has passed fails even when its hash
            // matches this machine.
            return (Encrypt(DiskSerialNumber, dt) == key) && dt.CompareTo(DateTime.Now) > 0;
        }

        public static void StoreKey(string key)
        {
            try
            {
                // CreateText replaces any earlier key, and write errors are swallowed without
                // telling the caller.
                using (StreamWriter sw = File.CreateText(keyFile))
                {
                    sw.Write(key);
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception)
            {
            }

        }

        public static string ReadKey()
        {
            try
            {
                using (StreamReader sr = File.OpenText(keyFile))
                {
                    return sr.ReadToEnd();
                }
            }
            catch (Exception)
            {
                // A missing or unreadable file yields an empty string, which IsValid rejects.
                return "";
            }

        }



        public static string Encrypt(string sn, DateTime dt)
        {
            string str = dt.ToString("yyyy-MM-dd");
            return Md5(sn + "<LICENCE_SALT_PLACEHOLDER>" + str) + str;
        }

        public static string Md5(string key)
        {
            string ret = "";
            MD5 md5 = MD5.Create();
            byte[] data = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
            for (int i = 0; i < data.Length; i++)
            {
                // "X" has no fixed width, so byte 0x0A gives "A" while 0xFF gives "FF", and the
                // result is 16 to 32 characters long.
                ret += data[i].ToString("X");
            }
            return ret;
        }

    }
}
