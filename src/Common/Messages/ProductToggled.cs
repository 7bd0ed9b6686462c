/*
 * Published when the product is enabled or disabled.
 */
namespace TalvaVel.Common.Messages;

class ProductToggled
{
    public bool Enabled { get; }

    public ProductToggled(bool enabled)
    {
        Enabled = enabled;
    }
}
