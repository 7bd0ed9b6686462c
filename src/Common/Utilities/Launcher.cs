/*
 * Registers the running program to start at sign-in: a value named after the program, holding
 * its executable's quoted path, under the current user's Run key.
 */
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace TalvaVel.Common.Utilities;

static class Launcher
{
    public static void Initiate(PreferencesBase preferences)
    {
        string path = Process.GetCurrentProcess().MainModule.FileName;
        using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
        {
            key.SetValue(Path.GetFileNameWithoutExtension(path), "\"" + path + "\"");
        }
    }
}
