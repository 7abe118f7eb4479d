/*
 * Input binding that accepts only a ChordGesture, throwing ArgumentException for any other
 * gesture.
 */
using System;
using System.Windows.Input;
using System.ComponentModel;

public sealed class GestureInputBinding : InputBinding
{
    [TypeConverter(typeof(KeyGestureConverter))]
    public override InputGesture Gesture
    {
        get => base.Gesture as ChordGesture;
        set
        {

            if (!(value is ChordGesture))
                throw new ArgumentException();
            base.Gesture = value;
        }
    }
}
