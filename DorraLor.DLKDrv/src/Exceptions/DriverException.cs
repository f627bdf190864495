/*
 * Parameterless exception that ApplicationFormContext throws when it cannot choose a startup mode.
 */
using System;

namespace DorraLor.DLKDrv.Exceptions
{
    internal class DriverException : ApplicationException
    {
        public DriverException()
        {
        }
    }
}
