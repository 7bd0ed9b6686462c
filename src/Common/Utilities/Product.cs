/*
 * Holds whether the product is enabled. Initiate enables it and publishes ProductToggled(true);
 * the returned handle disables it and publishes ProductToggled(false).
 */
using System;
using TalvaVel.Common.Messages;

namespace TalvaVel.Common.Utilities;

static class Product
{
    public static bool Enabled { get; private set; }

    public static IDisposable Initiate(PreferencesBase preferences)
    {
        Toggle(true);
        return new Disposer(() => Toggle(false));
    }

    private static void Toggle(bool enabled)
    {
        Enabled = enabled;
        Publisher<ProductToggled>.Publish(new ProductToggled(enabled));
    }
}
