// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.ISyntaxLanguage, ITextFormatter, ITextBufferReader.
using ActiproSoftware.Text.Utility;

namespace ActiproSoftware.Text
{
    public interface ISyntaxLanguage : IServiceLocator
    {
        void RegisterService<T>(T service) where T : class;
    }

    public interface ITextFormatter
    {
    }

    public interface ITextBufferReader
    {
        ITextSnapshot Snapshot { get; }
    }
}
