/*
 * Starts the program. Main fills Settings from App.config and, under a Supervisor, starts the
 * magnifier and runs a window holding the BodyComponent. Closing the window disposes the
 * supervisor first, which suspends the lens, and the magnifier last. A second instance ends here
 * quietly.
 */
using System;
using System.Configuration;
using System.Windows;
using TalvaVel.Common;
using TalvaVel.Common.Exceptions;
using TalvaVel.TrueView.Utilities;
using TalvaVel.TrueView.Visuals.Components;

namespace TalvaVel.TrueView;

static class Program
{
    [STAThread]
    public static void Main()
    {
        var application = new Application();
        var settings = new Settings
        {
            AppId = "TalvaVel.TrueView",
            AppName = "TrueView",
            AppPreferences = Preferences.Instance,
            LoggerDsn = ConfigurationManager.AppSettings["LoggerDsn"],
            ServiceKey = ConfigurationManager.AppSettings["ServiceKey"],
            TrackerKey = ConfigurationManager.AppSettings["TrackerKey"],
            TrackerUrl = ConfigurationManager.AppSettings["TrackerUrl"]
        };

        IDisposable magnifier = null;
        try
        {
            using (var supervisor = new Supervisor(settings))
            {
                supervisor.Supervise(() =>
                {
                    magnifier = Magnifier.Initiate();
                    application.Run(new Window
                    {
                        Title = settings.AppName,
                        SizeToContent = SizeToContent.WidthAndHeight,
                        Content = new BodyComponent()
                    });
                });
            }
        }
        catch (LocalException)
        {
        }
        finally
        {
            magnifier?.Dispose();
        }
    }
}
