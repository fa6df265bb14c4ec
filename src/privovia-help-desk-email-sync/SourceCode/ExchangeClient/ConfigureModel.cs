/*
 * Holds the settings the form saves with BinaryFormatter. Just before writing, the two passwords
 * are encrypted with Windows data protection for the current user. After writing and after reading
 * they are decrypted again, so the object in memory always keeps plain passwords.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;

namespace ExchangeClient
{
    [Serializable]
    public class ConfigureModel
    {
        public string SPSite { get; set; }
        public string Account { get; set; }
        public string Password { get; set; }
        public string Category { get; set; }
        public string SubCategory { get; set; }
        public string SubCategoryId { get; set; }
        public string CategoryId { get; set; }
        public string Email { get; set; }
        public string AssignedToEmail { get; set; }
        public string ExchangeUserName { get; set; }
        public string ExchangePwd { get; set; }
        public string IsWindowsAuth { get; set; }
        public string IsSPOnline { get; set; }

        // The passwords are written encrypted for the current Windows user, so that the settings file does not hold them in plain text.
        [OnSerializing]
        private void ProtectPasswords(StreamingContext context)
        {
            Password = Protect(Password);
            ExchangePwd = Protect(ExchangePwd);
        }

        [OnSerialized]
        [OnDeserialized]
        private void UnprotectPasswords(StreamingContext context)
        {
            // Undoing the encryption after writing keeps the saved object usable; saving it twice
            // would otherwise encrypt the passwords twice.
            Password = Unprotect(Password);
            ExchangePwd = Unprotect(ExchangePwd);
        }

        private static string Protect(string value)
        {
            // A null password makes GetBytes throw, so both passwords must be set, if only to an
            // empty string, before saving.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser));
        }

        private static string Unprotect(string value)
        {
            // A file written under another Windows user also fails to decrypt, and then the stored
            // text is returned as is.
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
            {
                // A settings file written before the passwords were encrypted holds them as they are.
                return value;
            }
        }
    }
}
