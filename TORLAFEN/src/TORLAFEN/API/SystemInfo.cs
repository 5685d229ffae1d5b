/*
 * Reports the highest .NET Framework version recorded under the machine's Active Setup registry
 * entries, and the operating system version with a shortened service pack name. Both public
 * properties catch any exception and return "Unknown", so registry and parse failures never reach
 * callers.
 */
using System;
using Microsoft.Win32;

namespace TORLAFEN.API
{
// ReSharper disable InconsistentNaming
    internal class SystemInfo
    {
        public static string FrameworkVersion
        {
            get
            {
                try
                {
                    return GetHighestVersion();
                }
                catch
                {
                    return "Unknown";
                }
            }
        }

        public static string OSVersion
        {
            get
            {
                try
                {
                    return GetOSVersion();
                }
                catch
                {
                    return "Unknown";
                }
            }
        }

        /// <summary>
        /// Scans installed components whose default value mentions .NET Framework, and keeps the
        /// highest comma-separated version that has at least four parts. A non-numeric part throws,
        /// and so does finding no match, where highestVersion stays null; FrameworkVersion turns both into
        /// "Unknown".
        /// </summary>
        private static string GetHighestVersion()
        {
            RegistryKey regKey;
            string regSubKey;
            // Opening the registry key
            regKey = Registry.LocalMachine.OpenSubKey(
                @"SOFTWARE\Microsoft\Active Setup\Installed Components");
            // Get a list of subkeys
            string[] str = regKey.GetSubKeyNames();
            int[] highestVersion = null;
            foreach (string keyName in str)
            {
                regSubKey = keyName;
                // OpenSubKey with only a name opens the subkey read-only.
                RegistryKey rk = regKey.OpenSubKey(regSubKey);
                var installed = (string) rk.GetValue(null);
                if (null == installed || !installed.Contains(".NET Framework"))
                    continue;

                string v = (string) rk.GetValue("Version");

                if (string.IsNullOrEmpty(v))
                    continue;

                int[] v1 = Array.ConvertAll(v.Split(','), int.Parse);

                if (v1.Length < 4)
                    continue;

                // The first qualifying entry seeds the comparison.
                if (null == highestVersion)
                    highestVersion = v1;
                else if (IsNewVersionHigher(v1, highestVersion))
                    highestVersion = v1;
            }
            return string.Join(".", Array.ConvertAll(highestVersion, i => i.ToString()));
        }

        /// <summary>
        /// Returns Environment.OSVersion.Version followed by the service pack, with "Service Pack
        /// 2" shortened to "SP2". If the replace throws, the pack name is used unchanged.
        /// </summary>
        private static string GetOSVersion()
        {
            string servicePack;
            try
            {
                servicePack = Environment.OSVersion.ServicePack.Replace("Service Pack ", "SP");
            }
            catch
            {
                servicePack = Environment.OSVersion.ServicePack;
            }
            string result = string.Format("{0} {1}", Environment.OSVersion.Version, servicePack);
            return result;
        }

        private static bool IsNewVersionHigher(int[] newVersion, int[] current)
        {
            for (int i = 0; i < newVersion.Length && i < current.Length; i++)
            {
                if (newVersion[i] == current[i]) continue;
                return newVersion[i] > current[i];
            }
            return newVersion.Length > current.Length;
        }
    }
    // ReSharper restore InconsistentNaming
}
