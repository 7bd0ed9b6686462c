/*
 * Wraps the Windows Magnification API. Initiate starts its runtime and returns a handle whose
 * disposal shuts it down, and ColorScreen applies a Scheme's matrix to the whole screen, which
 * needs that runtime started first.
 */
using System;
using TalvaVel.Common.Utilities;
using TalvaVel.TrueView.Native.Libraries;
using TalvaVel.TrueView.Native.Magnification.Types;

namespace TalvaVel.TrueView.Utilities;

static class Magnifier
{
    private static readonly object _guard = new object();
    private static IDisposable _instance;

    public static IDisposable Initiate()
    {
        lock (_guard)
        {
            // A repeat call first disposes the earlier handle, uninitializing once before
            // initializing again. The lock Terminate takes is the same one and is reentrant on
            // this thread.
            _instance?.Dispose();
            _instance = null;

            Magnification.MagInitialize();

            _instance = new Disposer(() => Terminate());

            return _instance;
        }
    }

    public static void ColorScreen(Scheme scheme)
    {
        if (scheme == null)
        {
            throw new ArgumentNullException(nameof(scheme));
        }

        // Data yields a copy, so the shared preset stays intact.
        var effect = new MAGCOLOREFFECT { transform = scheme.Data };
        Magnification.MagSetFullscreenColorEffect(ref effect);
    }

    private static void Terminate()
    {
        lock (_guard)
        {
            Magnification.MagUninitialize();
        }
    }
}
