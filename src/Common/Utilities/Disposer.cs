/*
 * Runs a given action when disposed. Interlocked.Exchange flips the flag atomically, so repeated
 * or concurrent Dispose calls never run the action a second time.
 */
using System;
using System.Threading;

namespace TalvaVel.Common.Utilities;

class Disposer : IDisposable
{
    private readonly Action _action;

    private int _disposed;

    public Disposer(Action action)
    {
        _action = action;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (Interlocked.Exchange(ref _disposed, 1) == 0)
        {
            if (disposing)
            {
                _action();
            }
        }
    }
}
