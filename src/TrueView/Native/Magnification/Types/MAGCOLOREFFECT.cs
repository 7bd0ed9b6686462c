/*
 * The colour matrix the Magnification API takes: 25 floats, a 5x5 row-major matrix.
 */
using System.Runtime.InteropServices;

namespace TalvaVel.TrueView.Native.Magnification.Types;

[StructLayout(LayoutKind.Sequential)]
struct MAGCOLOREFFECT
{
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 25)]
    public float[] transform;
}
