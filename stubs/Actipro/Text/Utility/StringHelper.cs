// Stand-in for Actipro SyntaxEditor 17.2: ActiproSoftware.Text.Utility.StringHelper.
namespace ActiproSoftware.Text.Utility
{
    public static class StringHelper
    {
        public static string GetIndentText(bool autoConvertTabsToSpaces, int tabSize, int indentAmount)
        {
            if (indentAmount <= 0)
                return string.Empty;
            if (autoConvertTabsToSpaces || tabSize <= 0)
                return new string(' ', indentAmount);
            return new string('\t', indentAmount / tabSize) + new string(' ', indentAmount % tabSize);
        }
    }
}
