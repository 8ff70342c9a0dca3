using System;
using Flare.SessionService.Enums;
using Flare.SessionService.Service.Commands.MementoReverters;
using Galdevia.UCA.Logger;

namespace Flare.SessionService.Service
{
    /// <summary>
    /// This class represents an IPO Adhoc Session Object and inherits all the properties and methods defined in the TwoPartySession class
    /// </summary>
    public class IPOAdhocSession : TwoPartySession
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="IPOAdhocSession"/> class.
        /// </summary>
        /// <param name="dir">The session direction.</param>
        /// <param name="spotlightSessionId">An Id assigned to this session for Spotlight purposes.</param>
        internal IPOAdhocSession(SessionDirection dir, int spotlightSessionId)
            : base(Framework.Enums.SessionType.OUTGOING_CALL_CM, dir, spotlightSessionId)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IPOAdhocSession"/> class.
        /// </summary>
        /// <param name="session">IPOAdhocSession to copy.</param>
        internal IPOAdhocSession(IPOAdhocSession session) : base (session)
        {
            // The base copy constructor does not carry TargetId over in this code, so it is copied
            // here.
            this.TargetId = session.TargetId;
        }
    }
}
