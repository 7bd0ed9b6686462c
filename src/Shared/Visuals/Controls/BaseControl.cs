/*
 * The base of the programs' controls: a plain UserControl.
 */
using System.Windows.Controls;

namespace TalvaVel.Shared.Visuals.Controls
{
  internal class BaseControl : UserControl
  {
  }
}
