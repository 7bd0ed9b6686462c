/*
 * Per-user settings that are saved as soon as a value is written through the indexer, so the
 * values come back at the next start without any other call to Save.
 */
using System.Configuration;

namespace TalvaVel.Common.Utilities;

abstract class PreferencesBase : ApplicationSettingsBase
{
    public override object this[string propertyName]
    {
        get => base[propertyName];
        set
        {
            base[propertyName] = value;
            Save();
        }
    }
}
