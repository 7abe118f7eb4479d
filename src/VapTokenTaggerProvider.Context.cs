/*
 * Builds a VAP token tagger from the context's document and its provider's classification types.
 */
using BrabeZo;

public sealed partial class VapTokenTaggerProvider
{
    public sealed partial class TaggerCreationContext
    {
        public VAPTokenTagger CreateTagger()
        {
            return new VAPTokenTagger(_document, _provider._classificationTypeProvider);
        }
    }
}
