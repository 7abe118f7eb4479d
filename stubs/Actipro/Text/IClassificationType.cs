// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.IClassificationType.
namespace ActiproSoftware.Text
{
    public interface IClassificationType
    {
        string Key { get; }
    }
}
