/*
 * Carries the newly chosen Lenses value as an event payload.
 */
using System;

namespace TalvaVel.TrueView.Utilities;

class LensesChangedEventArgs : EventArgs
{
    public Lenses Value { get; }

    public LensesChangedEventArgs(Lenses value)
    {
        Value = value;
    }
}
