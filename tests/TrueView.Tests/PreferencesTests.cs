/*
 * Checks the first-start defaults, that the lens and intensity survive a Reload, and that Launcher
 * writes the quoted executable path into the current user's Run key.
 */
using System.Configuration;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using TalvaVel.Common.Utilities;
using TalvaVel.TrueView.Utilities;
using Xunit;

namespace TalvaVel.TrueView.Tests;

public class PreferencesTests
{
    [Fact]
    public void SavedLensAndIntensityComeBack()
    {
        // What a first start reads before anything is saved.
        Assert.Equal(Lenses.NormalVision, Default(nameof(Preferences.Lens)));
        Assert.Equal(1F, Default(nameof(Preferences.Intensity)));
        Assert.Equal(false, Default(nameof(Preferences.AppPlayed)));

        // Two rounds, so that a value saved by an earlier run cannot pass for this one.
        foreach (var (lens, intensity) in new[] { (Lenses.Sepia, 0.4F), (Lenses.Noir, 0.7F) })
        {
            Preferences.Instance.Lens = lens;
            Preferences.Instance.Intensity = intensity;
            // Reload drops the values held in memory and reads the stored ones, so the asserts
            // pass only if each write was saved.
            Preferences.Instance.Reload();

            Assert.Equal(lens, Preferences.Instance.Lens);
            Assert.Equal(intensity, Preferences.Instance.Intensity);
        }
    }

    private static object Default(string name)
    {
        // A fresh SettingsPropertyValue yields the property's default value, not the stored one.
        return new SettingsPropertyValue(Preferences.Instance.Properties[name]).PropertyValue;
    }

    [Fact]
    public void LauncherRegistersTheProgramToStartAtSignIn()
    {
        // Launcher ignores its argument, so null is enough.
        Launcher.Initiate(null);

        string path = Process.GetCurrentProcess().MainModule.FileName;
        using (var key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
        {
            Assert.Equal("\"" + path + "\"", key.GetValue(Path.GetFileNameWithoutExtension(path)));
        }
    }
}
