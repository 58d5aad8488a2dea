/*
 * Lets a loadbox report its error state as a string.
 */
using System;

namespace ObveDex.Hardware
{
    public interface ILoadboxError
    {
        String GetLoadboxErrorString();
    }
}
