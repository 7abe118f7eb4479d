// Stand-in for Actipro WPF Controls 17.2: ActiproSoftware.Windows.BooleanPropertyChangedRoutedEventArgs.
using System.Windows;

namespace ActiproSoftware.Windows
{
    public class BooleanPropertyChangedRoutedEventArgs : RoutedEventArgs
    {
    }
}
