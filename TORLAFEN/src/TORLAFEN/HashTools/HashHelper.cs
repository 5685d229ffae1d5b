/*
 * Computes Base64 hashes of files with the hash algorithm type T. It hashes either a single file
 * or several files streamed in order into one hash, so the result depends on both the contents and
 * the order of the files.
 */
#region Using Directives

using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;

#endregion

namespace TORLAFEN.HashTools {
    internal class HashHelper<T> where T : HashAlgorithm, new() {
        private const int MaxSize = 1024*1024;

        public static string ComputeFileHash(string fileName) {
            var hasher = new T();
            using (var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read, MaxSize)) {
                string result = Convert.ToBase64String(hasher.ComputeHash(fs));
                fs.Close();
                return result;
            }
        }

        /// <summary>
        /// Hashes the modules' files in array order.
        /// </summary>
        public static string ComputeFilesHash(ProcessModule[] modules) {
            return ComputeFilesHash(Array.ConvertAll(modules, module => module.FileName));
        }

        /// <summary>
        /// Each file is fed in blocks of MaxSize bytes, and a read shorter than MaxSize ends that
        /// file. Only the last file's tail goes to TransformFinalBlock, so all files chain into one
        /// digest. An empty array returns an empty string without hashing anything.
        /// </summary>
        public static string ComputeFilesHash(string[] fileNames) {
            var hasher = new T();
            bool succeed = false;
            if (fileNames.Length > 0) {
                for (int f = 0; f < fileNames.Length; f++) {
                    string path = fileNames[f];
                    using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, MaxSize)) {
                        var buffer = new byte[MaxSize];
                        int read = fs.Read(buffer, 0, MaxSize);
                        while (read == MaxSize) {
                            hasher.TransformBlock(buffer, 0, read, buffer, 0);
                            read = fs.Read(buffer, 0, MaxSize);
                        }
                        if (f == fileNames.Length - 1) {
                            hasher.TransformFinalBlock(buffer, 0, read);
                        } else {
                            hasher.TransformBlock(buffer, 0, read, buffer, 0);
                        }
                        fs.Close();
                    }
                }
                succeed = true;
            }
            return succeed
                       ? Convert.ToBase64String(hasher.Hash)
                       : "";
        }
    }
}
