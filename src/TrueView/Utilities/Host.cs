/*
 * Reports whether the OS version is below 6.2, which disables colouring.
 */
#region

using System;

#endregion

namespace TalvaVel.TrueView.Utilities
{
  internal static class Host
  {
    public static Boolean Legacy
    {
      get { return Environment.OSVersion.Version < new Version(6, 2); }
    }
  }
}
