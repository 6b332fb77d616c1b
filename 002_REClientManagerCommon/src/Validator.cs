/*
 * Decides whether the add-in may run, using keys derived from an email, a license label and the
 * assembly's major version. The stored key, email and Base64-encoded dates in
 * Configuration.AppConfiguration are checked against those keys. DoValidation fills in missing
 * values and accepts either a key that Validate accepts or a 30-day trial counted from the install
 * date. Beta keys expire 90 days and extended-trial keys 30 days after the registration date
 * written by SetRegistry, while release keys have no expiry. Every check compares the stored key
 * with GenerateHash output for each label in turn.
 */
using System;
using System.Linq;
using System.Text;
using REClientManager.Common.Properties;
using System.Security.Cryptography;
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Reflection;
using System.Xml.Serialization;

namespace REClientManager.Common
{
    public static class Validator
    {
        /// <summary>
        /// Salt text read from the resources and used by every key derivation, so changing it
        /// changes every generated key.
        /// </summary>
        static string salt;
        static byte[] saltValueBytes;
        static Regex regex;

        static Validator()
        {
            salt = SomeResource.zePepper;
            regex = new Regex(@"^[\w\d\.\-_]+@[a-zA-Z0-9][\w\.-]*[a-zA-Z0-9]\.[a-zA-Z][a-zA-Z\.]*[a-zA-Z]$");
            Configuration.Load();
        }

        public static string GenerateHash(string email, string version, string versionNumber)
        {
            // An email the regex rejects yields the text "Invalid email" instead of a key, and
            // that text never equals a key in the dashed format.
            if (!regex.IsMatch(email))
                return "Invalid email";

            saltValueBytes = Encoding.ASCII.GetBytes(salt);
            // PBKDF2 turns the version number, used as the password, and the salt into a 16-byte
            // key, which MACTripleDES accepts as a two-part Triple DES key. The MAC computed over
            // the label followed by the email is 8 bytes long.
            Rfc2898DeriveBytes pwdGen = new Rfc2898DeriveBytes(versionNumber, saltValueBytes);
            byte[] result = pwdGen.GetBytes(16);

            MACTripleDES MAC = new MACTripleDES(result);
            MAC.ComputeHash(Encoding.ASCII.GetBytes(version + email));
            // The 8 MAC bytes encode to 12 Base64 characters ending in one '='. ExtractText drops
            // '=', '+' and '/', leaving at most 11 characters, so ComplementHash always pads at
            // least one. AddDashes then gives a 15-character key shaped like AB-CDEF-GHIJ-KL.
            string hash = Convert.ToBase64String(MAC.Hash);
            int removed_chars;
            string newHash = ExtractText(hash, out removed_chars);
            newHash = ComplementHash(newHash);
            newHash = AddDashes(newHash);
            return newHash;
        }

        public static bool IsValidEmail(string email)
        {
            return regex.IsMatch(email);
        }

        public static bool DoValidation()
        {
            Configuration.Load();
            // Missing values become "-1". With both key and email at "-1", Validate fails: the key
            // is not empty, so no install-date fallback applies, and "-1" fails the email regex.
            // The result then comes from IsTrial alone.
            if (Configuration.AppConfiguration.Value == null)
                Configuration.AppConfiguration.Value = "-1";
            if (Configuration.AppConfiguration.Value2 == null)
                Configuration.AppConfiguration.Value2 = "-1";
            // The install date restarts when none is stored or when the new-version flag is "1".
            // The flag is then cleared, so later calls keep the date until the flag is set to "1"
            // again.
            if (Configuration.AppConfiguration.Value3 == null || Configuration.AppConfiguration.NewVersionInstalled == "1")
            {
                SetInstallDateToToday();
                Configuration.AppConfiguration.NewVersionInstalled = "0";
            }
            if (Configuration.AppConfiguration.Value4 == null)
                Configuration.AppConfiguration.Value4 = "-1";

            Configuration.Save();
            Configuration.Load();
            string key = Configuration.AppConfiguration.Value;
            string email = Configuration.AppConfiguration.Value4;
            DateTime dt;
            int daysLeft;
            return (Validate(key, email) || IsTrial(out dt, out daysLeft));
        }

        /// <summary>
        /// A trial is possible only when Validate rejects the stored key. For example, an install
        /// 10 days ago gives a finishDate 20 days ahead and daysLeft of 20, so the result is true.
        /// On day 30, daysLeft is 0 and the result is false. When the key is valid, date stays
        /// default(DateTime) and daysLeft stays -1.
        /// </summary>
        public static bool IsTrial(out DateTime date, out int daysLeft)
        {
            string key = Configuration.AppConfiguration.Value;
            string email = Configuration.AppConfiguration.Value4;
            date = new DateTime();
            daysLeft = -1;
            if (!Validate(key, email))
            {
                date = Validator.GetInstallDate();
                DateTime finishDate = date.AddDays(30);
                TimeSpan ts = finishDate - DateTime.Today;
                daysLeft = (int)ts.TotalDays;
                if (daysLeft > 0)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Works like Validate but only checks that the key matches one of the three labels,
        /// without the expiry counted from the registration date. An empty key still falls back to
        /// the 30-day window from the install date.
        /// </summary>
        public static bool ValidateRegister(string hash, string email)
        {
            if (string.IsNullOrEmpty(hash))
            {
                DateTime installDate = GetInstallDate();
                if (installDate != default(DateTime) && DateTime.Today - installDate < TimeSpan.FromDays(30))
                    return true;
                else
                    return false;
            }
            else
            {
                if (string.IsNullOrEmpty(email))
                    return false;
                Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
                bool isValid = (hash == GenerateHash(email, "beta", currentVersion.Major.ToString()));
                if (isValid)
                    return isValid;
                else
                {
                    isValid = (hash == GenerateHash(email, "extendedTrial", currentVersion.Major.ToString()));
                    if (isValid)
                        return isValid;
                    else
                        return (hash == GenerateHash(email, "release", currentVersion.Major.ToString()));
                }
            }
        }

        /// <summary>
        /// Checks the labels in the order beta, extended trial, release, and each check derives the
        /// key again. The comparison is exact and case-sensitive, so a key typed in lower case or
        /// without dashes is rejected. Beta keys need a registration date less than 90 days old and
        /// extended-trial keys one less than 30 days old. An unreadable registration date comes
        /// back as default(DateTime), which rejects the key.
        /// </summary>
        public static bool Validate(string hash, string email)
        {
            // Only the major version enters the key, so a key stays valid across minor versions
            // and stops matching when the major version changes.
            Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
            DateTime regDate;
            if (string.IsNullOrEmpty(hash))
            {
                regDate = GetInstallDate();
                if (regDate != default(DateTime) && DateTime.Today - regDate < TimeSpan.FromDays(30))
                    return true;
                else
                    return false;
            }
            else
            {
                if (string.IsNullOrEmpty(email))
                    return false;
                bool isValid = (hash == GenerateHash(email, "beta", currentVersion.Major.ToString()));
                if (isValid)
                {
                    regDate = GetRegDate();
                    if (regDate != default(DateTime) && DateTime.Today - regDate < TimeSpan.FromDays(90))
                        return true;
                    else
                        return false;
                }
                else
                {
                    isValid = (hash == GenerateHash(email, "extendedTrial", currentVersion.Major.ToString()));
                    if (isValid)
                    {
                        regDate = GetRegDate();
                        if (regDate != default(DateTime) && DateTime.Today - regDate < TimeSpan.FromDays(30))
                            return true;
                        else
                            return false;
                    }
                    else
                    {
                        isValid = (hash == GenerateHash(email, "release", currentVersion.Major.ToString()));
                        return isValid;
                    }
                }
            }
        }

        /// <summary>
        /// Value2 holds the Base64 form of the ASCII invariant-culture date text written by
        /// SetRegistry, so the date parses the same on any machine locale. Text that is not a date
        /// gives default(DateTime), and a value that is not valid Base64 makes
        /// Convert.FromBase64String throw FormatException.
        /// </summary>
        public static DateTime GetRegDate()
        {
            string regDateString = Configuration.AppConfiguration.Value2;
            byte[] regDateBytes = Convert.FromBase64String(regDateString);
            string regDateText = Encoding.ASCII.GetString(regDateBytes);
            DateTime regDate;
            if (!(DateTime.TryParse(regDateText, CultureInfo.InvariantCulture, DateTimeStyles.None, out regDate)))
                return default(DateTime);
            else
                return regDate;
        }

        /// <summary>
        /// The registration date is written for the keys that expire from it (beta and extended
        /// trial, isBeta true); for a release key Value2 keeps its previous content.
        /// </summary>
        public static void SetRegistry(string appKey, DateTime regDate, bool isBeta, string email )
        {
            Configuration.AppConfiguration.Value = appKey;
            Configuration.AppConfiguration.Value4 = email;
            if (isBeta)
            {
                string regDateText = regDate.ToString(CultureInfo.InvariantCulture);
                byte[] regDateBytes = Encoding.ASCII.GetBytes(regDateText);
                string regDateString = Convert.ToBase64String(regDateBytes);
                Configuration.AppConfiguration.Value2 = regDateString;
            }
            Configuration.Save();
        }

        /// <summary>
        /// DateTime.Today has no time of day, so the day counts in IsTrial and Validate work in
        /// whole days.
        /// </summary>
        public static void SetInstallDateToToday()
        {
            string regDateText = DateTime.Today.ToString(CultureInfo.InvariantCulture);
            byte[] regDateBytes = Encoding.ASCII.GetBytes(regDateText);
            string regDateString = Convert.ToBase64String(regDateBytes);
            Configuration.AppConfiguration.Value3 = regDateString;
            Configuration.Save();
        }

        public static bool IsBetaKey(string key, string email)
        {
            Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
            return (key == GenerateHash(email, "beta", currentVersion.Major.ToString()));
        }

        public static bool IsBetaKey(out DateTime date)
        {
            // Value2 is read only when the stored key is a beta key, so the registration date is
            // never decoded for other keys.
            string key = Configuration.AppConfiguration.Value;
            string email = Configuration.AppConfiguration.Value4;
            bool isBetaKey = IsBetaKey(key, email);
            if (isBetaKey)
                date = GetRegDate();
            else
                date = default(DateTime);
            return isBetaKey;
        }

        public static bool IsExtendedTrialKey(string key, string email)
        {
            Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;
            return (key == GenerateHash(email, "extendedTrial", currentVersion.Major.ToString()));
        }

        public static bool IsExtendedTrialKey(out DateTime date)
        {
            // Uses the same pattern as the beta overload: the registration date is decoded only
            // for an extended-trial key.
            string key = Configuration.AppConfiguration.Value;
            string email = Configuration.AppConfiguration.Value4;
            bool isExtendedKey = IsExtendedTrialKey(key, email);
            if (isExtendedKey)
                date = GetRegDate();
            else
                date = default(DateTime);
            return isExtendedKey;
        }

        #region helpers

        /// <summary>
        /// Needs at least 12 characters and splits the first 12 into groups of 2, 4, 4 and 2.
        /// ComplementHash always supplies exactly 12.
        /// </summary>
        static string AddDashes(string newHash)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(newHash.Substring(0, 2));
            sb.Append("-");
            sb.Append(newHash.Substring(2, 4));
            sb.Append("-");
            sb.Append(newHash.Substring(6, 4));
            sb.Append("-");
            sb.Append(newHash.Substring(10, 2));
            return sb.ToString();
        }

        /// <summary>
        /// Cuts or pads the text to exactly 12 characters. Padding takes the first 12 minus length
        /// characters of SomeResource.zeAddon, which must be at least that long or Substring
        /// throws. For example, a 10-character text gains zeAddon's first 2 characters.
        /// </summary>
        static string ComplementHash(string newHash)
        {
            if (newHash.Length > 12)
                return newHash.Substring(0, 12);
            else if (newHash.Length == 12)
                return newHash;
            else
            {
                string zeAddon = SomeResource.zeAddon;
                int zeLen = newHash.Length;
                return newHash + zeAddon.Substring(0, 12 - zeLen);
            }
        }

        /// <summary>
        /// Keeps letters and digits in order, Unicode letters included since Char.IsLetterOrDigit
        /// is used, and upper-cases the result. removedSymbols reports how many characters were
        /// dropped.
        /// </summary>
        static string ExtractText(string hash, out int removedSymbols)
        {
            StringBuilder sb = new StringBuilder();
            removedSymbols = 0;
            foreach (char character in hash)
            {
                if (Char.IsLetterOrDigit(character))
                    sb.Append(character);
                else
                    removedSymbols++;
            }
            return sb.ToString().ToUpper();
        }

        /// <summary>
        /// Applies the same Base64 and invariant-date decoding as GetRegDate to Value3, the install
        /// date written by SetInstallDateToToday.
        /// </summary>
        static DateTime GetInstallDate()
        {
            string regDateString = Configuration.AppConfiguration.Value3;
            byte[] regDateBytes = Convert.FromBase64String(regDateString);
            string regDateText = Encoding.ASCII.GetString(regDateBytes);
            DateTime regDate;
            if (!(DateTime.TryParse(regDateText, CultureInfo.InvariantCulture, DateTimeStyles.None, out regDate)))
                return default(DateTime);
            else
                return regDate;
        }

        #endregion
    }
}
