using System;
using System.Security.Cryptography;
using System.Text;

namespace DL4m
{
    /// <summary>
    /// The software license belongs to the computer's serial number: 20 characters, entered in
    /// FormGetSwLicense as four groups of 5.
    /// </summary>
    public class License
    {
        // 32 characters that cannot be mistaken for one another (no 0/O, no 1/I).
        private const string strKeyCharacters = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

        /// <summary>
        /// Each of the 20 bytes of the SHA-1 digest of the serial number picks one key character,
        /// so an empty serial number still gets a full key and never matches an empty entry.
        /// </summary>
        public string ComputeLicense(string serialNumber)
        {
            SHA1 sha1 = new SHA1Managed();
            byte[] digest = sha1.ComputeHash(Encoding.UTF8.GetBytes("DL4m/" + serialNumber));

            StringBuilder license = new StringBuilder();
            for (int i = 0; i < 20; i++)
            {
                license.Append(strKeyCharacters[digest[i] % strKeyCharacters.Length]);
            }
            return license.ToString();
        }
    }
}
