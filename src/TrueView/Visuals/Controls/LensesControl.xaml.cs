/*
 * Keeps exactly one lens selected across nine grouped combo boxes, with the Value dependency
 * property as the single source of truth. Setting Value, whether from code or from a user's pick,
 * runs OnValueUpdated, which calls Apply and then raises Changed. Apply resets every combo to
 * None, selects the value in the combo that owns it, and refreshes Title. While Apply runs,
 * _syncing makes HandleSelectionChanged ignore the selection events that Apply itself causes.
 * Because of this, picking a lens in one combo clears the others.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using TalvaVel.TrueView.Utilities;

using TalvaVel.Shared.Visuals.Controls;

namespace TalvaVel.TrueView.Visuals.Controls
{
  internal partial class LensesControl : BaseControl
  {
    /// <summary>
    /// Set only while Apply runs. Without it, resetting a combo to None would fire
    /// HandleSelectionChanged, which would write intermediate NormalVision values back into Value
    /// and raise extra nested Changed events.
    /// </summary>
    private Boolean _syncing;

    /// <summary>
    /// Raised after Apply has finished, so handlers can read the synced combos and the new Title.
    /// Because WPF runs the property callback only when the effective value changes, assigning the
    /// current value again raises nothing.
    /// </summary>
    public event EventHandler<LensesChangedEventArgs> Changed;

    /// <summary>
    /// The default is NormalVision. WPF does not invoke OnValueUpdated for this default, which is
    /// why the constructor calls Apply itself.
    /// </summary>
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(Lenses), typeof(LensesControl), new PropertyMetadata(Lenses.NormalVision, OnValueUpdated));
    public Lenses Value
    {
      get { return (Lenses)GetValue(ValueProperty); }
      set { SetValue(ValueProperty, value); }
    }

    /// <summary>
    /// Every list starts with a NormalVision "None" entry, which Apply selects when it resets the
    /// combos. Each other value must sit in exactly one list and in the matching case group of
    /// Apply's switch. A value listed here but missing from the switch would select nothing and
    /// leave Title at "None".
    /// </summary>
    public IReadOnlyList<Lens> TintsValues { get; } = new Lens[]
    {
      new Lens(Lenses.NormalVision,     "None",         "No modification selected."),
      new Lens(Lenses.Warm,             "Warm",         "Softens Green and Blue for a cozy tone that reduces glare."),
      new Lens(Lenses.Cool,             "Cool",         "Softens Red and Green for a calm tone that eases eye strain."),
      new Lens(Lenses.Lime,             "Lime",         "Emphasizes Green with softened Red and Blue for a fresh tone."),
      new Lens(Lenses.Violet,           "Violet",       "Emphasizes Blue with softened Red and Green for a soothing tone."),
    };

    public IReadOnlyList<Lens> ReadingValues { get; } = new Lens[]
    {
      new Lens(Lenses.NormalVision,     "None",         "No modification selected."),
      new Lens(Lenses.Muted,            "Muted",        "Desaturates colors toward gray to reduce visual noise while reading."),
      new Lens(Lenses.Sepia,            "Sepia",        "Warm paper-like tone that reduces glare during long reading sessions."),
      new Lens(Lenses.Blackboard,       "Blackboard",   "Inverts brightness into a dark chalkboard look for low-light reading."),
      new Lens(Lenses.Retro,            "Retro",        "Dark amber terminal look that is easy on the eyes at night."),
    };

    public IReadOnlyList<Lens> MonochromeValues { get; } = new Lens[]
    {
      new Lens(Lenses.NormalVision,     "None",         "No modification selected."),
      new Lens(Lenses.Grayscale,        "Greyscale",    "Removes all color to keep focus on content and shapes."),
      new Lens(Lenses.Amber,            "Amber",        "Single amber tone that minimizes blue light and distraction."),
      new Lens(Lenses.Blueprint,        "Blueprint",    "Single blue tone reminiscent of technical drawings."),
      new Lens(Lenses.Noir,             "Noir",         "High contrast black and white with deep crushed shadows."),
    };

    public IReadOnlyList<Lens> ClarityValues { get; } = new Lens[]
    {
      new Lens(Lenses.NormalVision,     "None",         "No modification selected."),
      new Lens(Lenses.HighContrast,     "High Contrast","Maximizes text readability on poor contrast websites."),
      new Lens(Lenses.GreenContrast,    "Green Contrast","Maximizes retinal response while removing visual fog."),
      new Lens(Lenses.Technicolor,      "Technicolor",  "Boosts color saturation to make washed out content vivid."),
      new Lens(Lenses.BlueYellow,       "Blue / Yellow","Merges Red and Green into Yellow for a two-color high clarity view."),
    };

    /// <summary>
    /// The Natural, Highlighter and Contrast groups hold three lenses each, and the other groups
    /// hold four.
    /// </summary>
    public IReadOnlyList<Lens> NaturalValues { get; } = new Lens[]
    {
      new Lens(Lenses.NormalVision,     "None",         "No modification selected."),
      new Lens(Lenses.ProtanNatural,    "Protan Natural",   "Gently mixes Red into Blue. Best for protan daily usage."),
      new Lens(Lenses.DeutanNatural,    "Deutan Natural",   "Gently mixes Green into Blue. Best for deutan daily usage."),
      new Lens(Lenses.TritanNatural,    "Tritan Natural",   "Gently mixes Blue into Red/Green. Best for tritan daily usage."),
    };

    public IReadOnlyList<Lens> HighlighterValues { get; } = new Lens[]
    {
      new Lens(Lenses.NormalVision,         "None",           "No modification selected."),
      new Lens(Lenses.ProtanHighlighter,    "Protan Highlighter",   "Adds Blue tint to Red objects to make them stand out."),
      new Lens(Lenses.DeutanHighlighter,    "Deutan Highlighter",   "Adds Blue tint to Green objects to make them stand out."),
      new Lens(Lenses.TritanHighlighter,    "Tritan Highlighter",   "Adds Blue info into White/Yellow to differentiate it from dark backgrounds."),
    };

    public IReadOnlyList<Lens> ContrastValues { get; } = new Lens[]
    {
      new Lens(Lenses.NormalVision,         "None",            "No modification selected."),
      new Lens(Lenses.ProtanContrast,       "Protan Contrast",   "Makes Red darker and Green brighter to help distinguish colors."),
      new Lens(Lenses.DeutanContrast,       "Deutan Contrast",   "Makes Red brighter and Green darker to help distinguish colors."),
      new Lens(Lenses.TritanContrast,       "Tritan Contrast",   "Brightens Blue and dims surroundings to help distinguish colors."),
    };

    public IReadOnlyList<Lens> DecodersValues { get; } = new Lens[]
    {
      new Lens(Lenses.NormalVision,     "None",           "No modification selected."),
      new Lens(Lenses.HueRotate,        "Hue Rotate",     "Rotates every hue to a neighboring one to reveal hidden differences."),
      new Lens(Lenses.ChannelSwap,      "Channel Swap",   "Swaps Red and Blue channels to expose color-coded information."),
      new Lens(Lenses.ColorStretch,     "Color Stretch",  "Stretches Red/Green differences to extremes to decode confusing colors."),
      new Lens(Lenses.RedIsolate,       "Red Isolator",   "Keeps Red vivid while muting other colors to isolate red markings."),
    };

    public IReadOnlyList<Lens> SimulationValues { get; } = new Lens[]
    {
      new Lens(Lenses.NormalVision,       "None",           "No modification selected."),
      new Lens(Lenses.Protanopia,         "Protanopia",     "Simulates how the world looks without Red receptors."),
      new Lens(Lenses.Deuteranopia,       "Deuteranopia",   "Simulates how the world looks without Green receptors."),
      new Lens(Lenses.Tritanopia,         "Tritanopia",     "Simulates how the world looks without Blue receptors."),
      new Lens(Lenses.Achromatopsia,      "Achromatopsia",  "Simulates complete color blindness with no color perception."),
    };

    /// <summary>
    /// Written only by Apply. It holds "None" for NormalVision, or whenever the value is not found
    /// in its owning combo's list.
    /// </summary>
    public String Title { get; private set; } = "None";

    /// <summary>
    /// Apply(Value) runs with the default NormalVision, so every combo starts on "None" rather than
    /// on no selection. Changed is not raised here.
    /// </summary>
    public LensesControl()
    {
      InitializeComponent();
      Apply(Value);
    }

    /// <summary>
    /// Apply runs before Changed is invoked, so subscribers already see the updated combos and
    /// Title.
    /// </summary>
    private static void OnValueUpdated(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (d is LensesControl control && e.NewValue is Lenses value)
      {
        control.Apply(value);
        control.Changed?.Invoke(control, new LensesChangedEventArgs(value));
      }
    }

    /// <summary>
    /// Resetting all nine combos first keeps at most one combo showing a lens other than "None".
    /// For example, with Value Sepia every combo is set to None, combo becomes Reading, Reading
    /// selects Sepia, and Title becomes "Sepia". For NormalVision, or for a value in no case group,
    /// combo stays null and Title becomes "None".
    /// </summary>
    private void Apply(Lenses value)
    {
      _syncing = true;
      try
      {
        Tints.SelectedValue = Lenses.NormalVision;
        Reading.SelectedValue = Lenses.NormalVision;
        Monochrome.SelectedValue = Lenses.NormalVision;
        Clarity.SelectedValue = Lenses.NormalVision;
        Natural.SelectedValue = Lenses.NormalVision;
        Highlighter.SelectedValue = Lenses.NormalVision;
        Contrast.SelectedValue = Lenses.NormalVision;
        Decoders.SelectedValue = Lenses.NormalVision;
        Simulation.SelectedValue = Lenses.NormalVision;

        ComboBox combo = null;
        switch (value)
        {
          case Lenses.Warm:
          case Lenses.Cool:
          case Lenses.Lime:
          case Lenses.Violet:
            combo = Tints;
            break;
          case Lenses.Muted:
          case Lenses.Sepia:
          case Lenses.Blackboard:
          case Lenses.Retro:
            combo = Reading;
            break;
          case Lenses.Grayscale:
          case Lenses.Amber:
          case Lenses.Blueprint:
          case Lenses.Noir:
            combo = Monochrome;
            break;
          case Lenses.HighContrast:
          case Lenses.GreenContrast:
          case Lenses.Technicolor:
          case Lenses.BlueYellow:
            combo = Clarity;
            break;
          case Lenses.ProtanNatural:
          case Lenses.DeutanNatural:
          case Lenses.TritanNatural:
            combo = Natural;
            break;
          case Lenses.ProtanHighlighter:
          case Lenses.DeutanHighlighter:
          case Lenses.TritanHighlighter:
            combo = Highlighter;
            break;
          case Lenses.ProtanContrast:
          case Lenses.DeutanContrast:
          case Lenses.TritanContrast:
            combo = Contrast;
            break;
          case Lenses.HueRotate:
          case Lenses.ChannelSwap:
          case Lenses.ColorStretch:
          case Lenses.RedIsolate:
            combo = Decoders;
            break;
          case Lenses.Protanopia:
          case Lenses.Deuteranopia:
          case Lenses.Tritanopia:
          case Lenses.Achromatopsia:
            combo = Simulation;
            break;
        }

        if (combo != null)
        {
          combo.SelectedValue = value;
        }

        // SelectedItem is the Lens whose Value matches. If the value is not in that combo's list,
        // SelectedItem is null and Title falls back to "None".
        Title = (combo?.SelectedItem as Lens)?.Title ?? "None";
      }
      finally
      {
        // The finally block clears the flag even if a selection assignment throws, so later user
        // picks are not ignored.
        _syncing = false;
      }
    }

    /// <summary>
    /// A user pick becomes the new Value, which triggers Apply and clears the other combos.
    /// Choosing "None", or ending up with no selection (null), maps to NormalVision.
    /// </summary>
    private void HandleSelectionChanged(Object sender, SelectionChangedEventArgs e)
    {
      if (_syncing) return;
      if (sender is ComboBox combo)
      {
        Value = (Lenses)(combo.SelectedValue ?? Lenses.NormalVision);
      }
    }
  }
}
