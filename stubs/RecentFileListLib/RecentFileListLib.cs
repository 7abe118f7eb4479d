// Stand-in for RecentFileListLib's persister: keeps the recent files, newest first, in a text file under %APPDATA%.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace RecentFileListLib
{
    public sealed class FilePersister
    {
        private readonly string storePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "RecentFileList", (Assembly.GetEntryAssembly()?.GetName().Name ?? "RecentFileList") + ".txt");

        public List<string> RecentFiles()
        {
            try
            {
                return File.ReadAllLines(storePath).Where(l => l.Length > 0).ToList();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return new List<string>();
            }
        }

        public void InsertFile(string filepath, int max)
        {
            var files = RecentFiles().Where(f => !string.Equals(f, filepath, StringComparison.OrdinalIgnoreCase)).Take(max - 1).ToList();
            files.Insert(0, filepath);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(storePath));
                File.WriteAllLines(storePath, files);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
            }
        }
    }
}
