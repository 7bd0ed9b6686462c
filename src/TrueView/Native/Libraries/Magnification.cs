/*
 * Imports the three calls of Windows' Magnification.dll that Magnifier makes: starting and
 * stopping its runtime, and setting the colour effect of the whole screen.
 */
using System.Runtime.InteropServices;
using TalvaVel.TrueView.Native.Magnification.Types;

namespace TalvaVel.TrueView.Native.Libraries;

static class Magnification
{
    [DllImport("Magnification.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool MagInitialize();

    [DllImport("Magnification.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool MagUninitialize();

    [DllImport("Magnification.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool MagSetFullscreenColorEffect(ref MAGCOLOREFFECT effect);
}
