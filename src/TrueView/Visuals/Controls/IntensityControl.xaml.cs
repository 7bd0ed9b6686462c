/*
 * Shows the intensity on a slider from 0 to 1, bound both ways to the Value dependency property.
 * Setting Value, from code or by dragging the slider, raises Changed with the new value.
 */
using System;
using System.Windows;
using TalvaVel.TrueView.Utilities;

using TalvaVel.Shared.Visuals.Controls;

namespace TalvaVel.TrueView.Visuals.Controls
{
  internal partial class IntensityControl : BaseControl
  {
    public event EventHandler<IntensityChangedEventArgs> Changed;

    /// <summary>
    /// The default is full intensity. WPF runs OnValueUpdated only when the value changes.
    /// </summary>
    public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(Single), typeof(IntensityControl), new PropertyMetadata(1.0F, OnValueUpdated));
    public Single Value
    {
      get { return (Single)GetValue(ValueProperty); }
      set { SetValue(ValueProperty, value); }
    }

    public IntensityControl()
    {
      InitializeComponent();
    }

    private static void OnValueUpdated(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (d is IntensityControl control && e.NewValue is Single value)
      {
        control.Changed?.Invoke(control, new IntensityChangedEventArgs(value));
      }
    }
  }
}
