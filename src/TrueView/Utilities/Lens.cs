/*
 * Pairs a Lenses value with the title and description text shown for it.
 */
namespace TalvaVel.TrueView.Utilities;

class Lens
{
    public Lenses Value { get; }
    public string Title { get; }
    public string Description { get; }

    public Lens(Lenses value, string title, string description)
    {
        Value = value;
        Title = title;
        Description = description;
    }
}
