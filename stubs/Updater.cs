/*
 * Stand-in for the maker's updater. Updating needs the maker's update service, which is not part
 * of this project, so this only takes the program's name and does nothing until it is disposed.
 */
using System;

namespace TalvaVel.Common.Utilities;

class Updater : IDisposable
{
    public Updater(string appName)
    {
    }

    public void Dispose()
    {
    }
}
