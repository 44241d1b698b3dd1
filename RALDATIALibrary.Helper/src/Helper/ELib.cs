/*
 * Declares two enumerations: a three-state task outcome and three option values.
 */
using System;

namespace RALDATIA.Library.Helper
{
    public enum ScheduledTaskStatus
    {
        Success,
        Cancelled,
        Exception
    }

    public enum KNOptions
    {
        None,
        ForceGap,
        ForceOverlap
    }
}
