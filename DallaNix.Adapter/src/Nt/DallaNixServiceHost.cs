/*
 * Supplies the settings for connecting to the two WCF services and guards against a second running
 * instance. Each service address comes from appSettings, with a local named-pipe address as the
 * default, and BindingFor picks the binding from that address's scheme. A named mutex marks the
 * single instance, and two folder paths are read from one HKLM registry key.
 */
using System.Configuration;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using Microsoft.Win32;

namespace DallaNix.Adapter.Nt
{
    /// <summary>
    /// Represents helper methods related to DallaNixService
    /// </summary>
    internal static class DallaNixServiceHost
    {
        public static string DallaNixServiceAddress
        {
            // The default applies only when the key is absent; an empty value is returned as it
            // is.
            get { return ConfigurationManager.AppSettings["DallaNixServiceAddress"] ?? "net.pipe://localhost/DallaNixService"; }
        }

        public static string NinjaTraderServiceAddress
        {
            get { return ConfigurationManager.AppSettings["NinjaTraderServiceAddress"] ?? "net.pipe://localhost/NinjaTraderService"; }
        }

        public static Binding BindingFor(string address)
        {
            return address.StartsWith("net.tcp:") ? new NetTcpBinding(SecurityMode.None) : (Binding)new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
        }

        /// <summary>
        /// Returns the newly created mutex when no other instance holds it; otherwise returns null
        /// </summary>
        public static Mutex TryAcquireInstanceMutex()
        {
            bool created;
            // The calling thread owns the mutex only when this call created it, so the caller must
            // keep the returned mutex alive to go on holding it.
            Mutex mutex = new Mutex(true, UNIQUE_MUTEX_NAME, out created);
            return created ? mutex : null;
        }

        public static string GetWorkingDirectory()
        {
            using (var hk = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\DallaNix\\DallaNix_Ninja"))
            {
                // A missing key, or a value that is not a string, yields null.
                return hk == null ? null : hk.GetValue("WorkingDir") as string;
            }
        }

        public static string GetRunningDirectory()
        {
            using (var hk = Registry.LocalMachine.OpenSubKey("Software\\Wow6432Node\\DallaNix\\DallaNix_Ninja"))
            {
                return hk == null ? null : hk.GetValue("UserFolder") as string;
            }
        }

        private const string UNIQUE_MUTEX_NAME = "{715958FE-7843-4CCE-B80E-D86F7CE38974}";
    }
}
