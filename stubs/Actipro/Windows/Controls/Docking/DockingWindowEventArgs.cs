// Stand-in for Actipro Docking 17.2: DockingWindowEventArgs and DockingWindowsEventArgs.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ActiproSoftware.Windows.Controls.Docking
{
    /// <summary>
    /// Unlike Actipro's DockingWindowEventArgs, these args carry no window.
    /// </summary>
    public class DockingWindowEventArgs : EventArgs
    {
    }

    public class DockingWindowsEventArgs : CancelEventArgs
    {
        public DockingWindowsEventArgs(IList<DockingWindow> windows)
        {
            Windows = windows;
        }

        public IList<DockingWindow> Windows { get; }
    }
}
