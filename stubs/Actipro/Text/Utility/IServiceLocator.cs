// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Utility.IServiceLocator.
namespace ActiproSoftware.Text.Utility
{
    public interface IServiceLocator
    {
        T GetService<T>() where T : class;
    }
}
