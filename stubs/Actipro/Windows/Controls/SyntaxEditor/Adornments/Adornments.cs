// Stand-in for Actipro SyntaxEditor 17.2: adornment layers and managers (AdornmentLayerDefinition, IAdornment, AdornmentManagerBase, AdornmentManagerProvider).
using System;
using System.Windows;
using ActiproSoftware.Text.Utility;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments
{
    public class AdornmentLayerDefinition
    {
        public AdornmentLayerDefinition(string key, params Ordering[] orderings)
        {
            Key = key;
        }

        public string Key { get; }
    }

    public static class AdornmentLayerDefinitions
    {
        public static AdornmentLayerDefinition Selection { get; } = new AdornmentLayerDefinition("Selection");
    }

    public interface IAdornment
    {
        UIElement VisualElement { get; }
        Point Location { get; set; }
    }

    public interface IAdornmentLayer
    {
        IAdornment AddAdornment(UIElement element, Point location, object tag, Action<IAdornment> removedCallback);
        void RemoveAllAdornments();
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation
{
    public abstract class AdornmentManagerBase<TView> where TView : class
    {
        protected AdornmentManagerBase(TView view, AdornmentLayerDefinition layerDefinition)
        {
            View = view;
            AdornmentLayer = new Layer();
        }

        public TView View { get; }
        public bool IsActive { get; set; }
        protected IAdornmentLayer AdornmentLayer { get; }

        protected virtual void OnClosed()
        {
        }

        private sealed class Layer : IAdornmentLayer
        {
            /// <summary>
            /// Adornments made here are never drawn, the tag and removed callback are ignored, and
            /// RemoveAllAdornments does nothing, unlike Actipro, where a layer shows its adornments
            /// over the text area.
            /// </summary>
            public IAdornment AddAdornment(UIElement element, Point location, object tag, Action<IAdornment> removedCallback) =>
                new Adornment { VisualElement = element, Location = location };

            public void RemoveAllAdornments()
            {
            }
        }

        private sealed class Adornment : IAdornment
        {
            public UIElement VisualElement { get; set; }
            public Point Location { get; set; }
        }
    }

    public class AdornmentManagerProvider<T>
    {
        public AdornmentManagerProvider(Type managerType)
        {
        }
    }
}
