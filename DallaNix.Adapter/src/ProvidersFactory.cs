/*
 * Builds provider objects for several trading adapters, each wrapping the caller's listener. For
 * the Tt and Ta providers, the native DLL search directory is first pointed at a subfolder of the
 * application folder, or of the current directory when no folder was set. An AssemblyResolve
 * handler is then added that loads matching managed assemblies from that same subfolder.
 * SetApplicationFolder writes shared static state, so it must run before those two create methods
 * for its folder to be used.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using DallaNix.Adapter.Cqg;
using DallaNix.Adapter.Nt;
using DallaNix.Adapter.S5;
using DallaNix.Adapter.Ta;
using DallaNix.Adapter.Tt;

namespace DallaNix.Adapter
{
    public static class ProvidersFactory
    {
        private const string TtApiFolder = "TTAPI";
        private const string TaApiFolder = "TAAPI";

        /// <summary>
        /// SetDllDirectory keeps only one extra search directory per process, so each call replaces
        /// the one set by an earlier Tt or Ta creation.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError=true)]
        private static extern bool SetDllDirectory(string lpPathName);

        /// <summary>
        /// Stays null until SetApplicationFolder is called; the Tt and Ta factories then use
        /// Environment.CurrentDirectory instead.
        /// </summary>
        private static string _applicationFolder;
        public static void SetApplicationFolder(string applicationFolder)
        {
            _applicationFolder = applicationFolder;
        }

        public static ICqgProvider CreateCqgProvider(ICqgListener listener)
        {
            return new CqgProvider(listener);
        }

        public static INtProvider CreateNtProvider(INtListener listener, string synchronizationObjectName)
        {
            return new NtProvider(listener, synchronizationObjectName);
        }

        public static IS5Provider CreateS5Provider(IS5Listener listener)
        {
            return new S5Provider(listener);
        }

        public static ITtProvider CreateTtProvider(ITtListener listener)
        {
            // With application folder "App" this gives "App\TTAPI", used both for native DLL
            // search and for the resolve handler below.
            var fullTtApiBinariesPath = Path.Combine(_applicationFolder ?? Environment.CurrentDirectory, TtApiFolder);
            SetDllDirectory(fullTtApiBinariesPath);

            // The handler only runs when normal binding cannot find an assembly, and it is added
            // before the provider is constructed, so assemblies requested during construction
            // already go through it.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                // args.Name is a full display name; taking AssemblyName.Name keeps just the simple
                // name, e.g. "LanvoVan.X, Culture=neutral" becomes "LanvoVan.X", loaded as
                // "LanvoVan.X.dll".
                var assemblyName = new AssemblyName(args.Name).Name;
                // Only LanvoVan assemblies are loaded from this folder; returning null
                // lets other handlers or the default probing try.
                if (assemblyName.StartsWith("LanvoVan.", StringComparison.Ordinal))
                {
                    return Assembly.LoadFrom(Path.Combine(fullTtApiBinariesPath, assemblyName + ".dll"));
                }

                return null;
            };

            return new TtProvider(listener);
        }

        public static ITaProvider CreateTaProvider(ITaListener listener)
        {
            var fullTaApiBinariesPath = Path.Combine(_applicationFolder ?? Environment.CurrentDirectory, TaApiFolder);
            SetDllDirectory(fullTaApiBinariesPath);

            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                var assemblyName = new AssemblyName(args.Name).Name;
                // "TA" has no trailing dot, so any simple name starting with those two capitals
                // matches; all other names return null.
                if (
                    assemblyName.StartsWith("Transact.", StringComparison.Ordinal)
                    || assemblyName.StartsWith("TA", StringComparison.Ordinal)
                    )
                {
                    return Assembly.LoadFrom(Path.Combine(fullTaApiBinariesPath, assemblyName + ".dll"));
                }

                return null;
            };

            return new TaProvider(listener);
        }
    }
}
