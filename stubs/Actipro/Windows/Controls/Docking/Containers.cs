// Stand-in for Actipro Docking 17.2: the layout containers SplitContainer, ToolWindowContainer, Workspace and TabbedMdiHost.
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace ActiproSoftware.Windows.Controls.Docking
{
    public class SplitContainer : UniformGrid
    {
        public SplitContainer()
        {
            // Children get equal cells in one row, with none of the draggable splitters of
            // Actipro's SplitContainer.
            Rows = 1;
        }
    }

    public class ToolWindowContainer : TabControl
    {
    }

    public class Workspace : ContentControl
    {
    }

    public class TabbedMdiHost : TabControl
    {
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            (SelectedItem as DocumentWindow)?.Activate(false);
        }
    }
}
