// Stand-in for the RecentFileList MRU menu control: Common.RecentFileList, a "Recent Files" menu item whose entries raise MenuClick.
using System;
using System.Windows.Controls;
using RecentFileListLib;

namespace Common
{
    public class RecentFileList : MenuItem
    {
        private const int MaxNumberOfFiles = 9;
        private readonly FilePersister persister = new FilePersister();

        public RecentFileList()
        {
            Header = "_Recent Files";
            Refresh();
        }

        public event EventHandler<MenuClickEventArgs> MenuClick;

        public void InsertFile(string filepath)
        {
            persister.InsertFile(filepath, MaxNumberOfFiles);
            Refresh();
        }

        private void Refresh()
        {
            Items.Clear();
            foreach (string file in persister.RecentFiles())
            {
                var item = new MenuItem { Header = "_" + (Items.Count + 1) + " " + file.Replace("_", "__") };
                item.Click += (sender, e) => MenuClick?.Invoke(this, new MenuClickEventArgs(file));
                Items.Add(item);
            }
            IsEnabled = Items.Count > 0;
        }
    }

    public class MenuClickEventArgs : EventArgs
    {
        public MenuClickEventArgs(string filepath)
        {
            Filepath = filepath;
        }

        public string Filepath { get; }
    }
}
