/*
 * Runs the native service. Initiate loads the addon at a path with a key and enables it, then
 * Enabled is true and ServiceToggled(true) is published. The returned handle disables the addon,
 * publishes ServiceToggled(false) and disposes the addon.
 */
using System;
using TalvaVel.Common.Messages;

namespace TalvaVel.Common.Utilities;

static class Service
{
    public static bool Enabled { get; private set; }

    public static IDisposable Initiate(string path, string key, PreferencesBase preferences)
    {
        var addon = new Addon(path, key);
        addon.Enable();
        Toggle(true);

        return new Disposer(() =>
        {
            addon.Disable();
            Toggle(false);
            addon.Dispose();
        });
    }

    private static void Toggle(bool enabled)
    {
        Enabled = enabled;
        Publisher<ServiceToggled>.Publish(new ServiceToggled(enabled));
    }
}
