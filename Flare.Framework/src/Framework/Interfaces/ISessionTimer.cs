/*
 * Exposes one read-only elapsed TimeSpan.
 */
using System;
using Flare.Framework.Utility;

namespace Flare.Framework.Interfaces
{
    public interface ISessionTimer
    {
        TimeSpan ElapsedTimeSpan { get; }
    }
}
