// Stand-in for Actipro SyntaxEditor 17.2: IntelliPrompt content providers and common images (IContentProvider, HtmlContentProvider, CommonImageSourceProvider, ...).
using System.Net;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt
{
    public interface IContentProvider
    {
        object GetContent();
    }

    public interface IParameterizedContentProvider : IContentProvider
    {
    }
}

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    public class PlainTextContentProvider : IContentProvider
    {
        private readonly string text;

        public PlainTextContentProvider(string text)
        {
            this.text = text;
        }

        public object GetContent() => text;
    }

    // The content is the HTML markup itself: rendering it would need WPF.
    public class HtmlContentProvider : IContentProvider
    {
        private readonly string htmlSnippet;

        public HtmlContentProvider(string htmlSnippet)
        {
            this.htmlSnippet = htmlSnippet;
        }

        public static string Escape(string text) => WebUtility.HtmlEncode(text);

        public object GetContent() => htmlSnippet;
    }

    public enum CommonImage
    {
        ConstantPublic,
        EnumerationMemberInternal,
        FieldPublic,
        FunctionReference,
        MethodInternal,
        MethodPublic
    }

    public enum CommonImageSet
    {
        Classic,
        MetroLight,
        MetroDark
    }

    public class CommonImageSourceProvider
    {
        /// <summary>
        /// The image argument is ignored by this stub, which yields no image, unlike Actipro's
        /// provider, which supplies the image of the given common image.
        /// </summary>
        public CommonImageSourceProvider(CommonImage image)
        {
        }

        public static CommonImageSet DefaultImageSet { get; set; }
    }
}
