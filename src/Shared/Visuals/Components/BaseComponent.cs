/*
 * The base of the programs' components: a plain UserControl.
 */
using System.Windows.Controls;

namespace TalvaVel.Shared.Visuals.Components
{
  internal class BaseComponent : UserControl
  {
  }
}
