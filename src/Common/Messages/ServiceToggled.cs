/*
 * Published when the native service is enabled or disabled.
 */
namespace TalvaVel.Common.Messages;

class ServiceToggled
{
    public bool Enabled { get; }

    public ServiceToggled(bool enabled)
    {
        Enabled = enabled;
    }
}
