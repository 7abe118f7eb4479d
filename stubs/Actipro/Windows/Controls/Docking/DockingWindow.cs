// Stand-in for Actipro Docking 17.2: DockingWindow, DocumentWindow and ToolWindow (tabs of their containers).
using System.Windows;
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Docking
{
    public class DockingWindow : TabItem
    {
        public string Title
        {
            get => Header as string;
            set => Header = value;
        }

        public void Activate() => Activate(true);

        public void Activate(bool focus)
        {
            IsSelected = true;
            for (DependencyObject node = this; node != null; node = LogicalTreeHelper.GetParent(node))
                if (node is DockSite site)
                    site.Activate(this);
            if (focus)
                (Content as UIElement)?.Focus();
        }

        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            if ((bool)e.NewValue)
                Activate(false);
        }
    }

    public class DocumentWindow : DockingWindow
    {
    }

    public class ToolWindow : DockingWindow
    {
        public bool IsOpen => Parent != null;
    }
}
