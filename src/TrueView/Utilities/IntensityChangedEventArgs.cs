/*
 * Carries a new strength value as the payload of an event.
 */
using System;

namespace TalvaVel.TrueView.Utilities;

class IntensityChangedEventArgs : EventArgs
{
    public float Value { get; }

    public IntensityChangedEventArgs(float value)
    {
        Value = value;
    }
}
