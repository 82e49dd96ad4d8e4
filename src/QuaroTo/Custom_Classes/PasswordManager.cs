using System;
using System.Security.Cryptography;
using System.Text;

namespace QuaroTo.Custom_Classes
{
    internal static class PasswordManager
    {
        #region vars

        /// <summary>
        /// Lowercase hex SHA-256 of the factory code. Login accepts it only while no custom password
        /// is set.
        /// </summary>
        private static string factoryPassword = "314ad4407c22bb23ef11ff0cd7fc957bde17f960807a2c73b09d3c25fce1031f";
        private static string customPassword = "";
        private static bool loggedin = false;

        #endregion vars

        #region methods

        /// <summary>
        /// Expects an already hashed hex string and stores it unchanged; UpdatePassword is the one
        /// that hashes plain text.
        /// </summary>
        public static void LoadPassword(string sha256)
        {
            customPassword = sha256;
        }

        internal static void UpdatePassword(string text)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                //Grab the hash for custom...
                customPassword = GetHash(sha256, text);
            }
        }

        public static void logout()
        {
            loggedin = false;
        }

        public static bool login(string enteredCode)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                // GetHash gives the custom hash once one is set, else the factory hash, so a
                // custom password replaces the factory code.
                if (VerifyHash(sha256, enteredCode, GetHash()))
                {
                    loggedin = true;
                    return true;
                }
            }
            // A failed attempt also ends an existing login.
            loggedin = false;
            return false;
        }

        public static bool isLoggedIn()
        {
            return loggedin;
        }

        public static string GetHash(HashAlgorithm hashAlgorithm, string input)
        {
            // Convert the input string to a byte array and compute the hash.
            byte[] data = hashAlgorithm.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            StringBuilder sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data
            // and format each one as a hexadecimal string.
            for (int i = 0; i < data.Length; i++)
            {
                // Two lowercase hex digits per byte, so a SHA-256 hash becomes 64 characters.
                sBuilder.Append(data[i].ToString("x2"));
            }

            // Return the hexadecimal string.
            return sBuilder.ToString();
        }

        // Verify a hash against a string.
        public static bool VerifyHash(HashAlgorithm hashAlgorithm, string input, string hash)
        {
            // Hash the input.
            var hashOfInput = GetHash(hashAlgorithm, input);

            // Create a StringComparer an compare the hashes.
            StringComparer comparer = StringComparer.OrdinalIgnoreCase;

            // Ordinal ignore-case, so a stored hash in uppercase hex still matches the lowercase
            // output of GetHash.
            return comparer.Compare(hashOfInput, hash) == 0;
        }

        internal static string GetHash()
        {
            // Falls back to the factory hash under the same more-than-one-character rule that
            // login uses.
            if (customPassword.Trim().Length > 1) return customPassword;

            return factoryPassword;
        }

        #endregion methods
    }
}
