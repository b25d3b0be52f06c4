// Stand-in for the suite's core (Sage.GoldInterop.tsxCore): it keeps the session started by
// Initialize and opens the data files of its data folder, handing out file numbers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Sage.GoldInterop
{
    public static class tsxCore
    {
        /// <summary>Status of an open call for a file that is not in the data folder.</summary>
        public const short FileNotFound = 12;

        static readonly Dictionary<int, string> _open = new Dictionary<int, string>();
        static int _lastFileNum;

        public static string DataFolder { get; private set; }
        public static string UserID { get; private set; }
        public static string Password { get; private set; }

        public static void Initialize(string dataFolder, string userId, string password)
        {
            DataFolder = dataFolder;
            UserID = userId;
            Password = password;
        }

        /// <summary>The path of NAME.EXT in a folder, the extension matched without regard to case; null when missing.</summary>
        public static string FindFile(string folder, string name, string extension)
        {
            if (folder == null || !Directory.Exists(folder)) return null;
            return Directory.GetFiles(folder).FirstOrDefault(f =>
                Path.GetFileNameWithoutExtension(f) == name &&
                string.Equals(Path.GetExtension(f), "." + extension, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Opens NAME.EXT of the session's data folder: 0 and a file number, or a nonzero status and 0.</summary>
        public static short OpenFile(string name, string extension, out int fileNum)
        {
            fileNum = 0;
            string path = FindFile(DataFolder, name, extension);
            if (path == null) return FileNotFound;
            lock (_open)
            {
                fileNum = ++_lastFileNum;
                _open[fileNum] = path;
            }
            return 0;
        }

        public static string FilePath(int fileNum)
        {
            lock (_open) return _open.TryGetValue(fileNum, out string path) ? path : null;
        }

        public static void CloseFile(int fileNum)
        {
            lock (_open) _open.Remove(fileNum);
        }
    }
}
