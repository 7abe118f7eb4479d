// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Utility.Ordering and OrderPlacement.
namespace ActiproSoftware.Text.Utility
{
    public enum OrderPlacement
    {
        Before,
        After
    }

    public class Ordering
    {
        public Ordering(string key, OrderPlacement placement)
        {
        }
    }
}
