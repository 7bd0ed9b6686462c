/*
 * Signals a condition of this machine that ends the start, such as another running instance.
 */
using System;

namespace TalvaVel.Common.Exceptions;

class LocalException : Exception
{
    public LocalException(string message) : base(message)
    {
    }
}
