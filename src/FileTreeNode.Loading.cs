using System;
using System.IO;
using System.Linq;
using System.Windows;

public sealed partial class FileTreeNode {
    /// <summary>
    /// Gets or sets whether the node is a folder of the user's own, whose children are not loaded from disk.
    /// </summary>
    public bool IsUserFolder { get; set; }

    /// <summary>
    /// Loads the children: the drives under the root node, else the folders and then the files of this folder.
    /// Safe to call from a worker thread; the children are added on the UI thread.
    /// </summary>
    public void LoadFoldersAndFiles() {
        // A null Path marks the root, which lists drives instead of a folder.
        string[] folders, files;
        try {
            // Drives that are not ready are left out.
            folders = Path == null
                ? DriveInfo.GetDrives().Where(d => d.IsReady).Select(d => d.RootDirectory.FullName).ToArray()
                : Directory.GetDirectories(Path);
            files = Path == null ? new string[0] : Directory.GetFiles(Path);
        }
        catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) {
            // On an I/O or access error nothing is added and the node stays empty. Other
            // exceptions propagate to the caller.
            return;
        }

        // Invoke blocks the worker until the children are in place, so the caller's next step sees
        // them. Folders come before files.
        Application.Current.Dispatcher.Invoke(new Action(() => {
            foreach (string folder in folders) {
                // Under the root the full path is the name, because Path.GetFileName of a drive
                // root such as C:\ is empty.
                Children.Add(new FileTreeNode() { Name = Path == null ? folder : System.IO.Path.GetFileName(folder), Path = folder });
            }
            foreach (string file in files) {
                Children.Add(new FileTreeNode() { Name = System.IO.Path.GetFileName(file), Path = file, IsFile = true });
            }
        }));
    }
}
