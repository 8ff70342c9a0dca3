using Microsoft.Win32;

namespace Flare.Framework.Utility
{
    /// <summary>
    /// Reads values from the local machine registry.
    /// </summary>
    public static class Win32Registry
    {
        /// <summary>
        /// Gets a value under HKEY_LOCAL_MACHINE. Throws when the key does not exist; returns null when the value does not.
        /// </summary>
        /// <param name="keyPath">The key path below HKEY_LOCAL_MACHINE.</param>
        /// <param name="valueName">The value name.</param>
        /// <returns>The value as a string.</returns>
        public static string GetLocalMachineData(string keyPath, string valueName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath))
            {
                if (key == null)
                {
                    throw new System.IO.IOException("Registry key not found: HKEY_LOCAL_MACHINE\\" + keyPath);
                }

                return (string)key.GetValue(valueName);
            }
        }
    }
}
