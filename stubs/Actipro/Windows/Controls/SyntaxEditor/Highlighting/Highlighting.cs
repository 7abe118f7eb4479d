// Stand-in for Actipro SyntaxEditor 17.2: highlighting styles and their registry (IHighlightingStyleRegistry, AmbientHighlightingStyleRegistry, HighlightingStyle, DisplayItemClassificationTypeProvider).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting
{
    public enum HighlightingStyleLineStyle
    {
        Default,
        Solid
    }

    public enum HighlightingStyleBorderCornerStyle
    {
        Rounded
    }

    public interface IHighlightingStyleRegistry
    {
        IClassificationType GetClassificationType(string key);
        void Register(IClassificationType classificationType, HighlightingStyle style);
    }

    public sealed class AmbientHighlightingStyleRegistry : IHighlightingStyleRegistry
    {
        private readonly Dictionary<IClassificationType, HighlightingStyle> styles = new Dictionary<IClassificationType, HighlightingStyle>();

        public static AmbientHighlightingStyleRegistry Instance { get; } = new AmbientHighlightingStyleRegistry();

        public IEnumerable<IClassificationType> ClassificationTypes => styles.Keys;

        public HighlightingStyle this[IClassificationType classificationType] =>
            styles.TryGetValue(classificationType, out var style) ? style : null;

        public IClassificationType GetClassificationType(string key) => styles.Keys.FirstOrDefault(t => t.Key == key);

        public void Register(IClassificationType classificationType, HighlightingStyle style) => styles[classificationType] = style;

        public void Unregister(IClassificationType classificationType) => styles.Remove(classificationType);

        // Highlighting-style XML is not read by the stand-in: the registered styles stay as they are.
        public void ImportHighlightingStyles(Stream stream)
        {
        }
    }

    public class DisplayItemClassificationTypeProvider
    {
        private static readonly IClassificationType delimiterMatching = new ClassificationType("DelimiterMatching", "Delimiter Matching");

        public IClassificationType DelimiterMatching => delimiterMatching;

        /// <summary>
        /// Only DelimiterMatching is registered here, with an empty style, while Actipro's provider
        /// registers all of its display item types with default styles.
        /// </summary>
        public void RegisterAll()
        {
            if (AmbientHighlightingStyleRegistry.Instance[delimiterMatching] == null)
                AmbientHighlightingStyleRegistry.Instance.Register(delimiterMatching, new HighlightingStyle());
        }
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation
{
    public class HighlightingStyle
    {
        /// <summary>
        /// Only the background is kept, while Actipro's HighlightingStyle also stores the
        /// foreground, bold, italic and underline settings passed in.
        /// </summary>
        public HighlightingStyle(Brush foreground = null, Brush background = null, bool? bold = null, bool? italic = null,
            HighlightingStyleLineStyle underlineStyle = HighlightingStyleLineStyle.Default, Brush underlineBrush = null)
        {
            Background = background;
        }

        public Brush Background { get; set; }
        public Brush BorderBrush { get; set; }
        public HighlightingStyleBorderCornerStyle BorderCornerStyle { get; set; }
        public HighlightingStyleLineStyle BorderStyle { get; set; }
    }
}
