// Stand-in for Actipro Grids 17.2: ActiproSoftware.Windows.Controls.Grids.PropertyGrid (holds its object, draws nothing).
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Grids
{
    public class PropertyGrid : Control
    {
        public object DataObject { get; set; }
        public bool IsReadOnly { get; set; }
    }
}
