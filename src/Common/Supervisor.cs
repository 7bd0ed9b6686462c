/*
 * Sets up the process around the app. Supervise starts the logger, routes unhandled exceptions
 * from the app domain, the WPF dispatcher and the task scheduler to it, and takes a named mutex so
 * only one instance runs. It then starts the service from the architecture-specific talvavel.dll,
 * the tracker, launcher, product and updater, and only then calls the given action. Dispose tears
 * these down, keeping the logger until last.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using TalvaVel.Common.Exceptions;
using TalvaVel.Common.Utilities;

namespace TalvaVel.Common;

class Supervisor : IDisposable
{
    private readonly string _appId;
    private readonly string _appName;
    private readonly PreferencesBase _appPreferences;
    private readonly string _loggerDsn;
    private readonly float _loggerRate;
    private readonly string _serviceKey;
    private readonly string _trackerKey;
    private readonly string _trackerUrl;

    private Mutex _mutex;
    private IDisposable _logger;
    private IDisposable _tracker;
    private IDisposable _service;
    private IDisposable _product;
    private IDisposable _updater;

    private bool _disposed;

    public Supervisor(Settings settings)
    {
        _appId = settings.AppId;
        _appName = settings.AppName;
        _appPreferences = settings.AppPreferences;
        _loggerDsn = settings.LoggerDsn;
        _loggerRate = settings.LoggerRate;
        _serviceKey = settings.ServiceKey;
        _trackerKey = settings.TrackerKey;
        _trackerUrl = settings.TrackerUrl;
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!_disposed)
        {
            if (disposing)
            {
                // Components go roughly in reverse of startup, then the exception handlers are
                // removed. The logger is disposed last so teardown failures can still be logged,
                // and _disposed turns a second call into a no-op.
                _updater?.Dispose();
                _product?.Dispose();
                _tracker?.Dispose();
                _service?.Dispose();
                _mutex?.Dispose();
                AppDomain.CurrentDomain.UnhandledException -= HandleDomainException;
                Application.Current.DispatcherUnhandledException -= HandleDispatcherException;
                TaskScheduler.UnobservedTaskException -= HandleTaskException;
                _logger?.Dispose();
            }
            _disposed = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public void Supervise(Action action)
    {
        // The logger comes first so that failures in every later step, including the
        // single-instance check, can be recorded.
        _logger = Logger.Initiate(_loggerDsn, _loggerRate);

        AppDomain.CurrentDomain.UnhandledException += HandleDomainException;
        Application.Current.DispatcherUnhandledException += HandleDispatcherException;
        TaskScheduler.UnobservedTaskException += HandleTaskException;

        // If another process already holds a mutex with this name, createdNew is false and startup
        // stops with LocalException before any component starts.
        _mutex = new Mutex(true, _appId, out bool createdNew);
        if (!createdNew)
        {
            throw new LocalException("Another instance is already running.");
        }

        // Switches WPF rendering to software for the whole process, before any window is shown.
        RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;

        string path = SelectDependencyPath("talvavel.dll");

        _service = Utilities.Service.Initiate
        (
            path,
            _serviceKey,
            _appPreferences
        );

        _tracker = Utilities.Tracker.Initiate(_trackerKey, _trackerUrl, _appPreferences);

        Utilities.Launcher.Initiate(_appPreferences);

        _product = Utilities.Product.Initiate(_appPreferences);

        _updater = new Updater(_appName);

        // The action runs only after every component above has started.
        action();
    }

    private string SelectDependencyPath(string file)
    {
        // Picks the subfolder that matches the running process: x86 and arm64 by name, and x64 for
        // anything else. A 64-bit Intel process gets BaseDirectory\x64\talvavel.dll.
        string variant = "x64";
        if (RuntimeInformation.ProcessArchitecture == Architecture.X86)
        {
            variant = "x86";
        }
        else if (RuntimeInformation.ProcessArchitecture == Architecture.Arm64)
        {
            variant = "arm64";
        }
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, variant, file);
    }

    private void HandleDomainException(object sender, UnhandledExceptionEventArgs e)
    {
        // ExceptionObject can be any object, not only an Exception, so other values are logged as
        // text.
        if (e.ExceptionObject is Exception exception)
        {
            Logger.Fatal(exception);
        }
        else
        {
            Logger.Fatal(e.ExceptionObject.ToString());
        }
    }

    private void HandleDispatcherException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
    {
        Logger.Fatal(e.Exception);
        // Marking it handled keeps the WPF application running after logging instead of
        // terminating.
        e.Handled = true;
    }

    private void HandleTaskException(object sender, UnobservedTaskExceptionEventArgs e)
    {
        Logger.Fatal(e.Exception);
        // Marks the exception as observed once it has been logged.
        e.SetObserved();
    }
}
