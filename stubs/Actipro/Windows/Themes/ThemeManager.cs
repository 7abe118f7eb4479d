// Stand-in for Actipro WPF Controls 17.2: ActiproSoftware.Windows.Themes.ThemeManager and ThemeName.
namespace ActiproSoftware.Windows.Themes
{
    public enum ThemeName
    {
        Dark,
    }

    public static class ThemeManager
    {
        public static string CurrentTheme { get; set; }
    }
}
