using System;
using System.Configuration;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;


namespace TalveBex
{
    /// <summary>
    /// The AppConfig class conatins functions to verify, read and write to the applications
    /// config file
    /// </summary>
    public class AppConfig
    {
        #region Fields

        /// <summary>
        /// Protect and Unprotect must be given these same bytes. If they change, every value
        /// already stored can no longer be decrypted.
        /// </summary>
        private static byte[] entropy = Encoding.Unicode.GetBytes("Salt Is Not A Password");

        #endregion

        #region Methods

        /// <summary>
        /// Sets and Encrypts a string.
        /// </summary>
        /// <param name="input">A string that needs encyrpting.</param>
        /// <returns>An encyrpted string</returns>
        public static string EncryptString(SecureString input)
        {
            // With CurrentUser scope, only the same Windows user account can unprotect the value.
            // Base64 turns the protected bytes into text that fits in a config value.
            byte[] encryptedData = System.Security.Cryptography.ProtectedData.Protect(Encoding.Unicode.GetBytes(ToInsecureString(input)), entropy, DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(encryptedData);
        }

        /// <summary>
        /// Sets and Decrypts a string.
        /// </summary>
        /// <param name="encryptedData">A string that needs decyrpting.</param>
        /// <returns>A decyrpted string</returns>
        public static SecureString DecryptString(string encryptedData)
        {
            // Any failure (bad Base64, a different user or different entropy) returns an empty
            // SecureString instead of throwing. Callers cannot tell this apart from an empty
            // stored value.
            try
            {
                byte[] decryptedData = System.Security.Cryptography.ProtectedData.Unprotect(Convert.FromBase64String(encryptedData), entropy, DataProtectionScope.CurrentUser);
                // This must use Unicode (UTF-16) to match the encoding used in EncryptString.
                return ToSecureString(Encoding.Unicode.GetString(decryptedData));
            }
            catch
            {
                return new SecureString();
            }
        }

        /// <summary>
        /// Returns a read-only copy of the characters. Empty input gives an empty read-only
        /// instance.
        /// </summary>
        public static SecureString ToSecureString(string input)
        {
            SecureString secure = new SecureString();
            foreach (char c in input)
            {
                secure.AppendChar(c);
            }
            secure.MakeReadOnly();
            return secure;
        }

        public static string ToInsecureString(SecureString input)
        {
            string returnValue = string.Empty;
            // The plain text sits in unmanaged memory. The finally block zeroes and frees it even
            // if the copy throws.
            IntPtr ptr = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(input);
            try
            {
                returnValue = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(ptr);
            }
            return returnValue;
        }

        /// <summary>
        /// Gets all the key names in the application configs file, these key 
        /// names are then placed in an array 
        /// </summary>
        /// <returns></returns>
        public static string[] GetAllKeyNames()
        {
            try
            {
                return ConfigurationSettings.AppSettings.AllKeys;
            }
            catch
            {
                return null;
            }
        }

        public static string GetConnectionString(string connName)
        {
            string result = string.Empty;

            // If no connection string has that name, the indexer returns null and this line
            // throws. The exception is not caught here.
            result = ConfigurationManager.ConnectionStrings[connName].ConnectionString;
            return result;
        }

        /// <summary>
        /// Records the number of keys that are in the appplications config files. 
        /// </summary>
        /// <returns></returns>
        public static int GetNumberOfKeys()
        {
            try
            {
                return ConfigurationSettings.AppSettings.Count;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the key value.
        /// </summary>
        /// <param name="name">Accepts a string parameter that specifes the key name.</param>
        /// <returns>Returns a string value that is the key value.</returns>
        public static string GetKeyValue(string name)
        {
            try
            {
                // A missing key makes the indexer return null and ToString throw. So a missing key
                // and any read failure both return null.
                return ConfigurationSettings.AppSettings[name].ToString();
            }
            catch
            {
                return null;
            }
        }


        public static string GetKeyValue(int keyIndex)
        {
            try
            {
                // An index out of range throws and is turned into null.
                return ConfigurationSettings.AppSettings[keyIndex].ToString();
            }
            catch
            {
                return null;
            }
        }
        
        /// <summary>
        /// Gets the key name using key index to find key name.
        /// </summary>
        /// <param name="keyIndex">A int value that is used as a key index, to get the key name</param>
        /// <returns></returns>
        public static string GetKeyName(int keyIndex)
        {
            try
            {
                return ConfigurationSettings.AppSettings.GetKey(keyIndex);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Saves the key's name and it's value to the apps config file, if file does not exist, 
        /// file is created.
        /// </summary>
        /// <param name="name">A string value that contains the key name.</param>
        /// <param name="value">A string value that contains the key value.</param>
        public static void SaveConfig(string name, string value)
        {
            // Opens the config file of the running executable, not a per-user file.
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);

            try
            {
                // Any exception from Remove is ignored, so the Add in finally always runs and the
                // key holds only the new value.
                config.AppSettings.Settings.Remove(name);
            }
            catch { }
            finally
            { 
                config.AppSettings.Settings.Add(name, value); 
            }

            // RefreshSection makes the next read return the saved value instead of the cached
            // section.
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }

        #endregion Methods
    }
}
