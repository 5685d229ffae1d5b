/*
 * Supplies the settings shared by both ends of the WCF link. It reads the two service addresses
 * from app settings, falling back to local named-pipe addresses, and picks a binding from an
 * address's scheme. It also offers a named mutex owned by whichever caller creates it first, and
 * two folder paths read from the 32-bit view of the local machine registry.
 */
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using Microsoft.Win32;

namespace DallaNix.Adapter.Nt
{
    internal static class DallaNixServiceHost
    {
        private const string UNIQUE_MUTEX_NAME = "{715958FE-7843-4CCE-B80E-D86F7CE38974}";

        public static string DallaNixServiceAddress => ConfigurationManager.AppSettings["DallaNixServiceAddress"] ?? "net.pipe://localhost/DallaNixService";

        public static string NinjaTraderServiceAddress => ConfigurationManager.AppSettings["NinjaTraderServiceAddress"] ?? "net.pipe://localhost/NinjaTraderService";

        /// <summary>
        /// Any address beginning with "net.tcp:" gets a TCP binding, and everything else, including
        /// the net.pipe defaults, gets a named-pipe binding; security is off on both.
        /// </summary>
        public static Binding BindingFor(string address) => address.StartsWith("net.tcp:") ? new NetTcpBinding(SecurityMode.None) : (Binding)new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);

        public static Mutex TryAcquireInstanceMutex()
        {
            bool createdNew;
            var mutex = new Mutex(true, UNIQUE_MUTEX_NAME, out createdNew);
            // When the name already exists, null is returned. A non-null result means the caller
            // owns the mutex and must keep it alive for as long as it holds the instance.
            if (!createdNew) return null;
            return mutex;
        }

        public static string GetWorkingDirectory()
        {
            using (var key = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\DallaNix\\DallaNix_Ninja"))
            {
                // Null when the key or value is missing or the value isn't a string;
                // GetRunningDirectory below behaves the same way for "UserFolder".
                return key?.GetValue("WorkingDir") as string;
            }
        }

        public static string GetRunningDirectory()
        {
            using (var key = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\DallaNix\\DallaNix_Ninja"))
            {
                return key?.GetValue("UserFolder") as string;
            }
        }
    }
}
