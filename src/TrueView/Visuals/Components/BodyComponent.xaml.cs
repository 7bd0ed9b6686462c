/*
 * Connects the intensity and lens controls to saved preferences and to the screen colour effect.
 * Resume restores the saved lens only when both the product and the service are enabled, and
 * Suspend shows NormalVision without overwriting the saved choice. Lens changes reach
 * HandleLensesChanged synchronously through the control's Changed event. There the choice is
 * saved, the label is updated, the colour is applied, and analytics are recorded when the lens
 * goes from none to active.
 */
using System;
using System.Windows;

using TalvaVel.Common.Extensions;
using TalvaVel.Common.Messages;
using TalvaVel.Common.Utilities;
using TalvaVel.Shared.Visuals.Components;
using TalvaVel.TrueView.Utilities;
using TalvaVel.TrueView.Visuals.Controls;

namespace TalvaVel.TrueView.Visuals.Components
{
  internal partial class BodyComponent : BaseComponent
  {
    /// <summary>
    /// True when the last lens handled was not NormalVision. It drives the first-activation
    /// tracking and whether an intensity change is reapplied at once.
    /// </summary>
    private Boolean _active;
    /// <summary>
    /// Checked by HandleLensesChanged, which runs inside the Lens.Value assignment in Suspend, so
    /// that suspending does not persist NormalVision as the user's choice.
    /// </summary>
    private Boolean _suspending;

    public BodyComponent()
    {
      InitializeComponent();
      Publisher<ProductToggled>.Subscribe(HandleProductToggled);
      Publisher<ServiceToggled>.Subscribe(HandleServiceToggled);
      try
      {
        IsEnabled = !Host.Legacy;
        // Intensity is restored before Resume, so the Apply triggered by the restored lens uses
        // the saved intensity.
        Intensity.Value = Preferences.Instance.Intensity;
        Resume();
      }
      catch (Exception ex)
      {
        Logger.Error(ex);
      }
    }

    private void HandleProductToggled(ProductToggled message)
    {
      this.Dispatch(() =>
      {
        if (message.Enabled) Resume();
        else Suspend();
      });
    }

    private void HandleServiceToggled(ServiceToggled message)
    {
      this.Dispatch(() =>
      {
        if (message.Enabled) Resume();
        else Suspend();
      });
    }

    private void Resume()
    {
      // Both flags are required, so an enabling message for only one of them leaves the lens
      // unchanged.
      if (Product.Enabled && Service.Enabled)
      {
        Lens.Value = Preferences.Instance.Lens;
      }
    }

    private void Suspend()
    {
      _suspending = true;
      try
      {
        Lens.Value = Lenses.NormalVision;
      }
      finally
      {
        _suspending = false;
      }
    }

    private void HandleLensesChanged(Object sender, LensesChangedEventArgs e)
    {
      try
      {
        if (!_suspending) Preferences.Instance.Lens = e.Value;
        Selection.Text = Lens.Title;
        // Change tracking works on transitions. Warm to Cool tracks nothing new, while Warm to
        // None to Cool tracks twice.
        var active = e.Value != Lenses.NormalVision;
        Apply(e.Value, Intensity.Value);
        if (active && !_active)
        {
          TrackAppPlayed();
        }
        _active = active;
      }
      catch (Exception ex)
      {
        Logger.Error(ex);
      }
    }

    private void HandleIntensityChanged(Object sender, IntensityChangedEventArgs e)
    {
      try
      {
        Preferences.Instance.Intensity = e.Value;
        // With no active lens the intensity is only saved. It takes effect on the next lens
        // change.
        if (_active) Apply(Lens.Value, e.Value);
      }
      catch (Exception ex)
      {
        Logger.Error(ex);
      }
    }

    private void HandleResetClick(Object sender, RoutedEventArgs e)
    {
      try
      {
        // Reset is not a suspension, so NormalVision is also written to preferences.
        Lens.Value = Lenses.NormalVision;
        Intensity.Value = 1.0f;
      }
      catch (Exception ex)
      {
        Logger.Error(ex);
      }
    }

    private void Apply(Lenses lens, Single intensity)
    {
      // On Legacy hosts the component is disabled and the screen is never coloured.
      if (!Host.Legacy)
      {
        var normal = Index.Find(Lenses.NormalVision);
        var target = Index.Find(lens);
        // Starts from the NormalVision entry and moves toward the target by intensity, using Fade
        // for Negative targets and Blend for all others.
        Magnifier.ColorScreen(target.Negative ? normal.Fade(target, intensity) : normal.Blend(target, intensity));
      }
    }

    private void TrackAppPlayed()
    {
      try
      {
        // The saved flag limits AppPlayedFirst to one recording ever, while AppPlayed is recorded
        // on every activation.
        if (!Preferences.Instance.AppPlayed)
        {
          Tracker.RecordCustomEvent("AppPlayedFirst");
          Preferences.Instance.AppPlayed = true;
        }
        Tracker.RecordCustomEvent("AppPlayed");
      }
      catch (Exception ex)
      {
        Logger.Error(ex);
      }
    }
  }
}
