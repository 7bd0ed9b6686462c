/*
 * Drives a module loaded from a path through exported C functions, each looked up by name and
 * treated as failed when its status is negative. Construction loads the module, calls its init
 * export with the key, and hooks process exit and domain unload so that Dispose runs then. Enable
 * repeats init, calls the opt-in export and starts the module; Disable stops it; Id reads a text
 * identifier. Dispose unhooks the events, calls quit and frees the module, and does so only once.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32.SafeHandles;

namespace TalvaVel.Common.Utilities;

class Addon : IDisposable
{
    private bool _disposed;

    private readonly string _key;
    private readonly Module _module;

    public Addon(string path, string key)
    {
        _key = key;
        _module = new Module(path);
        // Init also runs here, so a failing init or a missing export makes the constructor throw
        // before the exit hooks are added; the module is freed before the exception leaves.
        try
        {
            Init();
        }
        catch
        {
            _module.Dispose();
            throw;
        }
        Subscribe();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // Unhooking first keeps HandleExit from reaching Dispose again. Quit logs its own
                // failures, so the module is still freed.
                Unsubscribe();
                Quit();
                _module.Dispose();
            }
            _disposed = true;
        }
    }

    /// <summary>
    /// Calls the module on every read; the value is not cached.
    /// </summary>
    public string Id => Identify();

    public void Enable()
    {
        // Runs init, then the opt-in call, then start. Any failure throws
        // InvalidOperationException and skips the later steps.
        Init();
        Consent();
        Start();
    }

    public void Disable()
    {
        Stop();
    }

    private void Subscribe()
    {
        try
        {
            AppDomain.CurrentDomain.ProcessExit += HandleExit;
            AppDomain.CurrentDomain.DomainUnload += HandleExit;
        }
        catch (Exception ex)
        {
            Logger.Warning(ex);
        }
    }

    private void Unsubscribe()
    {
        try
        {
            AppDomain.CurrentDomain.ProcessExit -= HandleExit;
            AppDomain.CurrentDomain.DomainUnload -= HandleExit;
        }
        catch (Exception ex)
        {
            Logger.Warning(ex);
        }
    }

    private void Consent()
    {
        var function = _module.FindFunction<ConsentDelegate>("talvavel_opt_in");
        int status = function.Invoke();
        if (status < 0)
        {
            throw new InvalidOperationException("Consent failed");
        }
    }

    private string Identify()
    {
        var function = _module.FindFunction<IdentifyDelegate>("talvavel_identify");

        // Two-call size exchange. The first call passes no buffer and must report a non-zero
        // needed size. The second passes a builder of that capacity, with the capacity as size. If
        // the first call reports 40, a capacity-40 builder goes in with size 40.
        nuint size = 0;
        int status = function.Invoke(null, ref size);
        if (status < 0 || size == 0)
        {
            throw new InvalidOperationException("Identify failed");
        }

        var builder = new StringBuilder((int)size);
        size = (nuint)builder.Capacity;

        status = function.Invoke(builder, ref size);
        if (status < 0 || size == 0)
        {
            throw new InvalidOperationException("Identify failed");
        }

        return builder.ToString();
    }

    private void Init()
    {
        var function = _module.FindFunction<InitDelegate>("talvavel_init");
        int status = function.Invoke(_key);
        if (status < 0)
        {
            throw new InvalidOperationException("Init failed");
        }
    }

    private void Start()
    {
        var function = _module.FindFunction<StartDelegate>("talvavel_start");
        int status = function.Invoke(out int state);
        // Start must both succeed and report a non-zero state through its out parameter.
        if (status < 0 || state == 0)
        {
            throw new InvalidOperationException("Start failed");
        }
    }

    private void Stop()
    {
        var function = _module.FindFunction<StopDelegate>("talvavel_stop");
        int status = function.Invoke();
        if (status < 0)
        {
            throw new InvalidOperationException("Stop failed");
        }
    }

    private void Quit()
    {
        // Failures here are only logged, so teardown in Dispose always continues.
        try
        {
            var function = _module.FindFunction<QuitDelegate>("talvavel_quit");
            int status = function.Invoke();
            if (status < 0)
            {
                throw new InvalidOperationException("Quit failed");
            }
        }
        catch (Exception ex)
        {
            Logger.Warning(ex);
        }
    }

    /// <summary>
    /// Wired to ProcessExit and DomainUnload in the constructor, so the module is shut down even if
    /// its owner never disposes it.
    /// </summary>
    private void HandleExit(object sender, EventArgs e)
    {
        Dispose();
    }


    /// <summary>
    /// All exports use the C calling convention, return a 32-bit status and take strings as ANSI
    /// char pointers.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I4)]
    private delegate int ConsentDelegate();

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I4)]
    private delegate int IdentifyDelegate
    (
        [Out, In, MarshalAs(UnmanagedType.LPStr)] StringBuilder buffer,
        [Out, In, MarshalAs(UnmanagedType.SysUInt)]ref nuint size
    );

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I4)]
    private delegate int InitDelegate
    (
        [In, MarshalAs(UnmanagedType.LPStr)] string key
    );

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I4)]
    private delegate int QuitDelegate();

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I4)]
    private delegate int StartDelegate
    (
        [MarshalAs(UnmanagedType.I4)] out int state
    );

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.I4)]
    private delegate int StopDelegate();
}
