/*
 * Runs an action on the dispatcher of a WPF object, so that messages published from any thread
 * can touch it.
 */
using System;
using System.Windows.Threading;

namespace TalvaVel.Common.Extensions;

static class DispatcherExtensions
{
    public static void Dispatch(this DispatcherObject target, Action action)
    {
        target.Dispatcher.Invoke(action);
    }
}
