/*
 * Defines five routed UI commands as static fields, which the runtime creates when the class is
 * first used. Each command gets its display text and name from LocalizedStrings lookups.
 */
using System.Windows.Input;

namespace BrabeZo
{
    internal static class Commands
    {
        /// <summary>
        /// The first lookup supplies the command's display text and the second its name, and
        /// typeof(Commands) makes this class the command's owner type.
        /// </summary>
        public static RoutedUICommand OpenWorkDirectoryCommand = new RoutedUICommand(LocalizedStrings.GetString(-1870990809), LocalizedStrings.GetString(-1870990780), typeof(Commands));
        public static RoutedUICommand FindReplaceCommand = new RoutedUICommand(LocalizedStrings.GetString(-1870990740), LocalizedStrings.GetString(-1870990707), typeof(Commands));
        public static RoutedUICommand RegisterCommand = new RoutedUICommand(LocalizedStrings.GetString(-1870990657), LocalizedStrings.GetString(-1870990681), typeof(Commands));
        public static RoutedUICommand ClearSavedTimeCommand = new RoutedUICommand(LocalizedStrings.GetString(-1870990634), LocalizedStrings.GetString(-1870990595), typeof(Commands));
        public static RoutedUICommand CheckUpdateCommand = new RoutedUICommand(LocalizedStrings.GetString(-1870990614), LocalizedStrings.GetString(-1870990570), typeof(Commands));
    }
}
