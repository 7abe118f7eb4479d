// Stand-in for Actipro Docking 17.2: ActiproSoftware.Windows.Controls.Docking.DockSite (documents go to its TabbedMdiHost; Ctrl+F4 closes the primary one).
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ActiproSoftware.Windows.Controls.Docking
{
    public class DockSite : ContentControl
    {
        public DockSite()
        {
            DocumentWindows.CollectionChanged += OnDocumentWindowsChanged;
        }

        public ObservableCollection<DocumentWindow> DocumentWindows { get; } = new ObservableCollection<DocumentWindow>();
        public DocumentWindow PrimaryDocument { get; private set; }
        public DockingWindow ActiveWindow { get; private set; }

        public event EventHandler<DockingWindowEventArgs> PrimaryDocumentChanged;
        public event EventHandler<DockingWindowsEventArgs> WindowsClosing;

        internal void Activate(DockingWindow window)
        {
            ActiveWindow = window;
            if (window is DocumentWindow document && document != PrimaryDocument)
            {
                PrimaryDocument = document;
                PrimaryDocumentChanged?.Invoke(this, new DockingWindowEventArgs());
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key != Key.F4 || Keyboard.Modifiers != ModifierKeys.Control || PrimaryDocument == null)
                return;
            e.Handled = true;
            DocumentWindow window = PrimaryDocument;
            var args = new DockingWindowsEventArgs(new DockingWindow[] { window });
            WindowsClosing?.Invoke(this, args);
            if (args.Cancel)
                return;
            PrimaryDocument = null;
            ActiveWindow = null;
            DocumentWindows.Remove(window);
            // The host selects and activates the next document, if any
            if (PrimaryDocument == null)
                PrimaryDocumentChanged?.Invoke(this, new DockingWindowEventArgs());
        }

        private void OnDocumentWindowsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            TabbedMdiHost host = FindHost(this);
            foreach (DocumentWindow window in e.OldItems ?? new DocumentWindow[0])
                host.Items.Remove(window);
            foreach (DocumentWindow window in e.NewItems ?? new DocumentWindow[0])
                host.Items.Add(window);
        }

        private static TabbedMdiHost FindHost(object node)
        {
            if (node is TabbedMdiHost host)
                return host;
            if (node is DependencyObject element)
                foreach (object child in LogicalTreeHelper.GetChildren(element))
                    if ((host = FindHost(child)) != null)
                        return host;
            return null;
        }
    }
}
