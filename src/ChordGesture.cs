using System.Collections.Generic;
using System.Windows.Input;

/// <summary>
/// A key gesture of several keys pressed one after another while the same modifiers are held (e.g. Ctrl+K, C).
/// </summary>
public sealed class ChordGesture : InputGesture
{
    private readonly List<Key> keys;
    private readonly ModifierKeys modifiers;
    private int matched;

    public ChordGesture(List<Key> keys, ModifierKeys modifiers)
    {
        this.keys = keys;
        this.modifiers = modifiers;
    }

    public override bool Matches(object targetElement, InputEventArgs inputEventArgs)
    {
        var keyArgs = inputEventArgs as KeyEventArgs;
        if (keyArgs == null || !keyArgs.IsDown)
            return false;

        var key = keyArgs.Key == Key.System ? keyArgs.SystemKey : keyArgs.Key;
        if (key == Key.LeftCtrl || key == Key.RightCtrl || key == Key.LeftAlt || key == Key.RightAlt
            || key == Key.LeftShift || key == Key.RightShift || key == Key.LWin || key == Key.RWin)
            return false;

        if (Keyboard.Modifiers != modifiers)
        {
            matched = 0;
            return false;
        }

        // A wrong key starts the chord over
        if (key != keys[matched])
            matched = 0;
        if (key != keys[matched])
            return false;

        if (++matched < keys.Count)
        {
            inputEventArgs.Handled = true;
            return false;
        }

        matched = 0;
        return true;
    }
}
