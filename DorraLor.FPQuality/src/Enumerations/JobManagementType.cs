/*
 * Names two job management kinds, Import and List; Import is zero.
 */
using System.Collections.Generic;

namespace DorraLor.FPQuality.Enumerations
{
    public enum JobManagementType
    {
        Import,
        List
    }
}
