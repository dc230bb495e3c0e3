using System;
using System.Security.Cryptography;
using System.Text;

namespace Valsanex
{
    /// <summary>
    /// Keeps the passwords of the user settings encrypted for the signed-in Windows user.
    /// </summary>
    class Daten
    {
        public Daten()
        {
            
        }

        /// <summary>
        /// Encrypts a password with DPAPI for the current Windows user and gives it as Base64 for
        /// the settings file.
        /// </summary>
        public static string Verschluesseln(string text)
        {
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(text), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Gives back the password that Verschluesseln stored. A value it did not write, such as an
        /// empty slot or a password that an older settings file holds in plain text, comes back
        /// as it is.
        /// </summary>
        public static string Entschluesseln(string gespeichert)
        {
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(gespeichert), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception ex) when (ex is FormatException || ex is CryptographicException)
            {
                return gespeichert;
            }
        }
    }
}
