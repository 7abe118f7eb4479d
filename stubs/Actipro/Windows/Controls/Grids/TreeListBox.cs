// Stand-in for Actipro Grids 17.2: ActiproSoftware.Windows.Controls.Grids.TreeListBox (a TreeView over Name/Children/IsExpanded items).
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace ActiproSoftware.Windows.Controls.Grids
{
    public class TreeListBox : TreeView
    {
        private object rootItem;

        public TreeListBox()
        {
            var name = new FrameworkElementFactory(typeof(TextBlock));
            name.SetBinding(TextBlock.TextProperty, new Binding("Name"));
            ItemTemplate = new HierarchicalDataTemplate { ItemsSource = new Binding("Children"), VisualTree = name };
            ItemContainerStyle = new Style(typeof(TreeViewItem));
            ItemContainerStyle.Setters.Add(new Setter(TreeViewItem.IsExpandedProperty, new Binding("IsExpanded") { Mode = BindingMode.TwoWay }));
            AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(OnItemExpanded));
        }

        public object RootItem
        {
            get => rootItem;
            set
            {
                rootItem = value;
                ItemsSource = value == null ? null : new[] { value };
            }
        }

        public event EventHandler<TreeListBoxItemExpansionEventArgs> ItemExpanding;
        public event EventHandler<TreeListBoxItemEventArgs> ItemDefaultActionExecuting;

        private void OnItemExpanded(object sender, RoutedEventArgs e)
        {
            // This stub raises ItemExpanding from TreeViewItem's Expanded event, after the item
            // has already expanded, and any Cancel a handler sets has no effect; Actipro's
            // TreeListBox raises it before the item expands.
            if (e.OriginalSource is TreeViewItem container)
                ItemExpanding?.Invoke(this, new TreeListBoxItemExpansionEventArgs(container.DataContext));
        }

        // A double-click runs the item's default action; unless a handler cancels it, the item toggles its expansion as a TreeViewItem does
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseLeftButtonDown(e);
            if (e.ClickCount != 2)
                return;
            DependencyObject node = e.OriginalSource as DependencyObject;
            while (node is Visual && !(node is TreeViewItem))
                node = VisualTreeHelper.GetParent(node);
            if (node is TreeViewItem container)
            {
                var args = new TreeListBoxItemEventArgs(container.DataContext);
                ItemDefaultActionExecuting?.Invoke(this, args);
                e.Handled = args.Cancel;
            }
        }
    }

    public class TreeListBoxItemEventArgs : CancelEventArgs
    {
        public TreeListBoxItemEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; }
    }

    public class TreeListBoxItemExpansionEventArgs : TreeListBoxItemEventArgs
    {
        public TreeListBoxItemExpansionEventArgs(object item) : base(item) { }
    }
}
