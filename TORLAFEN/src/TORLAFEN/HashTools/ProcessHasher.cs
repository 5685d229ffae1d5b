/*
 * Identifies a running application by name, file version and one MD5 hash over the modules loaded
 * from its own folder. Calculate walks the process's modules, keeps those under the main module's
 * directory, and drops managed assemblies whose public key token matches TORLAFENKeyToken. The
 * main module is always kept, and the rest are hashed through HashHelper. The result is cached
 * after the first run, and reading AppModulesHash or Certificate triggers the calculation when
 * needed.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

#endregion

namespace TORLAFEN.HashTools {
    /// <summary>
    ///     Helper class to calculate hash and version of the app. Can filter modules by their key tokens
    /// </summary>
    internal class ProcessHasher {
        private const string TORLAFENKeyToken = @"b6b45f27e2749b17";
        private readonly string _appName = "";
        private readonly Process _process;
        private readonly string _version = "";
        private string _appModulesHash;
        private bool _calculated;

        public ProcessHasher(Process process) {
            _process = process;
            // Name and version are read from the main module once, at construction.
            _appName = Path.GetFileNameWithoutExtension(_process.MainModule.ModuleName);
            _version = _process.MainModule.FileVersionInfo.FileVersion;
            _appModulesHash = string.Empty;
        }

        public bool Calculated {
            get { return _calculated; }
        }

        public string AppModulesHash {
            get {
                Calculate(false);
                return _appModulesHash;
            }
        }

        public Certificate Certificate {
            get { return new Certificate(_appName, _version, AppModulesHash); }
        }

        // compares first 128 bytes (aka windows header) for 'MZ' letters and offset to CLR header structure
        protected bool IsClrImage(string fileName) {
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
                byte[] buffer = new byte[300];

                // read dos stub block, 'MZ' compare
                fs.Read(buffer, 0, 128);
                if (buffer[0] != 'M' || buffer[1] != 'Z') return false;

                // In the PE format, the DOS header stores the PE header's file offset as a 32-bit
                // value at 0x3c.
                int headerOffset = BitConverter.ToInt32(buffer, 0x3c);
                fs.Seek(headerOffset, SeekOrigin.Begin);

                // read pe manifest, 'PE' compare
                fs.Read(buffer, 0, 24);
                // The 24 bytes just read are the 4-byte signature plus the 20-byte file header, so
                // the next read starts at the optional header.
                if (buffer[0] != 'P' || buffer[1] != 'E') return false;

                // that's it 'PE' manifest contents are ignored

                // read information header
                fs.Read(buffer, 0, 224);

                // check optional header magic (PE32)
                if (buffer[0] != 0x0b || buffer[1] != 0x01) return false;

                // In a PE32 optional header, offset 208 holds the RVA of the CLR runtime header
                // directory entry. A non-zero value marks a managed image.
                int ncOffset = BitConverter.ToInt32(buffer, 208);
                return (ncOffset != 0);
            }
        }

        /// <summary>
        /// Runs only once unless force is set. Any failure during the walk stores "&lt;unknown&gt;"
        /// as the hash, and Calculated becomes true even then.
        /// </summary>
        public void Calculate(bool force) {
            if (!_calculated || force)
                try {
                    _process.Refresh();
                    var hashModules = new List<ProcessModule>(_process.Modules.Count);
                    string applicationPath = Path.GetDirectoryName(_process.MainModule.FileName);
                    foreach (ProcessModule module in _process.Modules) {
                        // Modules outside the application's directory are skipped by a prefix
                        // match on the directory path.
                        if (!Path.GetDirectoryName(module.FileName).StartsWith(applicationPath)) continue;
                        if (!module.FileName.Equals(_process.MainModule.FileName)) {
                            // A module that can't be read, or isn't an assembly, throws inside
                            // this block. The exception is swallowed, so that module is hashed
                            // rather than filtered out.
                            try {
                                if (IsClrImage(module.FileName)) {
                                    var tokenBuilder = new StringBuilder(16);
                                    // Each byte of the token is formatted in lowercase hex before
                                    // the comparison with TORLAFENKeyToken.
                                    foreach (byte b in AssemblyName.GetAssemblyName(module.FileName).GetPublicKeyToken()) {
                                        tokenBuilder.AppendFormat("{0:x}", b);
                                    }
                                    if (tokenBuilder.ToString().Equals(TORLAFENKeyToken)) {
                                        continue;
                                    }
                                }
                            } catch {
                            }
                        }
                        hashModules.Add(module);
                    }
                    // Modules are hashed in the order the process lists them, so the same files in
                    // a different load order give a different hash.
                    _appModulesHash = HashHelper<MD5CryptoServiceProvider>.ComputeFilesHash(hashModules.ToArray());
                } catch {
                    _appModulesHash = @"<unknown>";
                } finally {
                    _calculated = true;
                }
        }
    }
}
