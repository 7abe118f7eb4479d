// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Analysis.IExampleTextProvider.
namespace ActiproSoftware.Text.Analysis
{
    public interface IExampleTextProvider
    {
    }
}
