/*
 * Holds a native module loaded from a path with kernel32's LoadLibrary, and frees it with
 * FreeLibrary on Dispose. FindFunction gives an export as a delegate and throws when the module
 * has no export of that name.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;

namespace TalvaVel.Common.Utilities;

class Module : SafeHandleZeroOrMinusOneIsInvalid
{
    public Module(string path) : base(true)
    {
        SetHandle(LoadLibrary(path));
        if (IsInvalid)
        {
            throw new DllNotFoundException(path);
        }
    }

    public T FindFunction<T>(string name) where T : Delegate
    {
        IntPtr address = GetProcAddress(handle, name);
        if (address == IntPtr.Zero)
        {
            throw new EntryPointNotFoundException(name);
        }
        return Marshal.GetDelegateForFunctionPointer<T>(address);
    }

    protected override bool ReleaseHandle()
    {
        return FreeLibrary(handle);
    }

    [DllImport("kernel32", CharSet = CharSet.Ansi, BestFitMapping = false)]
    private static extern IntPtr LoadLibrary(string path);

    [DllImport("kernel32", CharSet = CharSet.Ansi, BestFitMapping = false)]
    private static extern IntPtr GetProcAddress(IntPtr module, string name);

    [DllImport("kernel32")]
    [return: MarshalAs(UnmanagedType.Bool)]
    private static extern bool FreeLibrary(IntPtr module);
}
