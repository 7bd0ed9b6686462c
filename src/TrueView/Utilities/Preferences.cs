/*
 * Exposes three per-user settings through one process-wide instance built in the static
 * constructor. Each property reads and writes the base indexer under its own name and casts the
 * result. The attributes supply the defaults false, NormalVision and 1.
 */
using System.Configuration;
using TalvaVel.Common.Utilities;

namespace TalvaVel.TrueView.Utilities;

class Preferences : PreferencesBase
{
    public static Preferences Instance { get; }

    static Preferences()
    {
        Instance = new Preferences();
    }

    private Preferences()
    {
    }

    [UserScopedSetting]
    [DefaultSettingValue("False")]
    public bool AppPlayed
    {
        get => (bool)this[nameof(AppPlayed)];
        set => this[nameof(AppPlayed)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("NormalVision")]
    public Lenses Lens
    {
        get => (Lenses)this[nameof(Lens)];
        set => this[nameof(Lens)] = value;
    }

    [UserScopedSetting]
    [DefaultSettingValue("1")]
    public float Intensity
    {
        get => (float)this[nameof(Intensity)];
        set => this[nameof(Intensity)] = value;
    }
}
