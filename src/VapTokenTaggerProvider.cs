using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Text.Utility;
using BrabeZo;
using System;
using System.CodeDom.Compiler;

[GeneratedCode(
    "LanguageDesigner",
    "17.2.661.0")]
public sealed partial class VapTokenTaggerProvider : TaggerProviderBase<VAPTokenTagger>, ICodeDocumentTaggerProvider
{
    private IClassificationTypeProvider _classificationTypeProvider;
    /// <summary>
    /// Initializes a new <see cref="VapTokenTaggerProvider"/> instance.
    /// </summary>
    public VapTokenTaggerProvider(IClassificationTypeProvider classificationTypeProvider)
    {
        if (classificationTypeProvider == null)
            throw new ArgumentNullException(nameof(classificationTypeProvider));
        _classificationTypeProvider = classificationTypeProvider;
    }
    #region GetTagger

    /// <summary>
    /// Returns a tagger for the specified type if available.
    /// </summary>
    /// <typeparam name="T">The type of the tagger.</typeparam>
    /// <param name="document">The document on which the tagger was requested to operate.</param>
    /// <returns>
    ///   An <see cref="ITagger&lt;T&gt;"/> instance.
    /// </returns>
    public ActiproSoftware.Text.Tagging.ITagger<T> GetTagger<T>(ActiproSoftware.Text.ICodeDocument document) where T : ActiproSoftware.Text.Tagging.ITag
    {
        // Token Tagger
        if (typeof(ActiproSoftware.Text.Tagging.ITagger<T>).IsAssignableFrom(typeof(VAPTokenTagger))) {
            TaggerCreationContext context = new TaggerCreationContext(this, document);
            return document.Properties.GetOrCreateSingleton<VAPTokenTagger>(typeof(ActiproSoftware.Text.Tagging.ITagger<ITokenTag>), new PropertyDictionary.Creator<VAPTokenTagger>(context.CreateTagger)) as ActiproSoftware.Text.Tagging.ITagger<T>;
        }

        return null;
    }

    #endregion

    public sealed partial class TaggerCreationContext
    {
        private ActiproSoftware.Text.ICodeDocument _document;
        private VapTokenTaggerProvider _provider;

        internal TaggerCreationContext(VapTokenTaggerProvider provider, ActiproSoftware.Text.ICodeDocument document)
        {
            _provider = provider;
            _document = document;
        }
    }
}
