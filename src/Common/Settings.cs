/*
 * Carries the startup values Supervisor copies in its constructor. LoggerRate defaults to 0.15,
 * and AppPreferences is passed on to each started component.
 */
namespace TalvaVel.Common;

class Settings
{
    public string AppId { get; set; }
    public string AppName { get; set; }
    public Utilities.PreferencesBase AppPreferences { get; set; }
    public string LoggerDsn { get; set; }
    public float LoggerRate { get; set; } = 0.15F;
    public string ServiceKey { get; set; }
    public string TrackerKey { get; set; }
    public string TrackerUrl { get; set; }
}
