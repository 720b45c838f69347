using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace SimUtil.Licensing
{
    /// <summary>
    /// Licence keys: the expiry date followed by a signature that binds it
    /// to the company, the person and the application.
    /// </summary>
    public static class LicenseKeyUtil
    {
        /// <summary>
        /// The invariant culture gives the same eight digits on every machine, and
        /// computeExpirationDate reads back exactly this many leading characters.
        /// </summary>
        private const string dateFormat = "yyyyMMdd";
        private const string secret = "Bratelix-EmMwd-License";

        public static string buildLicenseKey(DateTime expDate, string companyName, string personName, string appName)
        {
            string date = expDate.ToString(dateFormat, CultureInfo.InvariantCulture);
            string sig = signature(date, companyName, personName, appName);
            // Key layout is 8 date digits and then three groups of 5 hex characters, e.g.
            // 20991231-XXXXX-XXXXX-XXXXX, 26 characters in all.
            return date + "-" + sig.Substring(0, 5) + "-" + sig.Substring(5, 5) + "-" + sig.Substring(10, 5);
        }

        /// <summary>
        /// The expiry date the key carries when it was built for these names,
        /// else DateTime.MinValue
        /// </summary>
        public static DateTime computeExpirationDate(string licenseKey, string companyName, string personName, string appName)
        {
            DateTime expDate;
            // A key is valid only if rebuilding it from its own date and the given names gives the
            // identical string. Any difference in case, spacing or separators fails, as does a
            // wrong name.
            if (licenseKey == null || licenseKey.Length < dateFormat.Length
                || !DateTime.TryParseExact(licenseKey.Substring(0, dateFormat.Length), dateFormat,
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out expDate)
                || licenseKey != buildLicenseKey(expDate, companyName, personName, appName))
                return DateTime.MinValue;
            return expDate;
        }

        private static string signature(string date, string companyName, string personName, string appName)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(
                    string.Join("|", date, companyName, personName, appName, secret)));
                // The hex form of the 32-byte hash is 64 uppercase characters once the dashes go.
                // The first 15 become the three key groups.
                return BitConverter.ToString(hash).Replace("-", "").Substring(0, 15);
            }
        }
    }
}
