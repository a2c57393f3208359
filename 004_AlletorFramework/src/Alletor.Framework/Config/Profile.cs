/*
 * Reads and writes string values under HKEY_CURRENT_USER\Software\<profile>\<key> in the Windows
 * registry, creating the key on first write.
 */
using System;
using Microsoft.Win32;

namespace Alletor.Framework.Config
{
    internal static class Profile
    {
        public static void WriteString(string profileName, string key, string valueName, string value)
        {
            string keyname = string.Format(@"Software\{0}\{1}", profileName, key);
            RegistryKey rkey = Registry.CurrentUser.OpenSubKey(keyname, true);

            if (rkey == null)
            {
                Registry.CurrentUser.CreateSubKey(keyname).Close();
                rkey = Registry.CurrentUser.OpenSubKey(keyname, true);
            }

            rkey.SetValue(valueName, value, RegistryValueKind.String);
            rkey.Close();
        }

        public static string ReadString(string profileName, string key, string valueName, string defaultValue)
        {
            string keyname = string.Format(@"Software\{0}\{1}", profileName, key);
            RegistryKey rkey = Registry.CurrentUser.OpenSubKey(keyname);

            // A missing key is created with the default stored, so the default is both returned
            // and persisted; a missing value in an existing key returns the default without
            // writing.
            if(rkey == null)
            {
                WriteString(profileName, key, valueName, defaultValue);
                return defaultValue;
            }

            object value = rkey.GetValue(valueName);
            rkey.Close();
            if (value != null)
                return value.ToString();

            return defaultValue;
        }
    }
}
