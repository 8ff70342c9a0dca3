/*
 * Reports that a session or a conference has ended. A plain session end stores only the
 * SessionEndedEvent. A conference end stores the ConferenceEndedEvent plus one or two two-party
 * sessions. Fields the chosen constructor does not fill stay null.
 */
using Flare.Framework.Base;
using Flare.Framework.Enums;
using Flare.SessionService.Interfaces;
using SparkManager;

namespace Flare.SessionService.Service.Response
{
	internal class FlareSessionEndedResponse : CommandBaseResponse
	{
		private readonly SessionEndedEvent sessionEndedEvent;
		private readonly ConferenceEndedEvent conferenceEndedEvent;
		private readonly TwoPartySession targetP2P;
		private readonly TwoPartySession sourceP2P;

		/// <summary>
		/// Session-end form: the conference event and both sessions stay null.
		/// </summary>
		internal FlareSessionEndedResponse(IFlareSession responseContext, SessionEndedEvent sessionEndedEvent, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.sessionEndedEvent = sessionEndedEvent;
		}

		/// <summary>
		/// The single session given here is stored as sourceP2P, so TargetP2P stays null for this
		/// form.
		/// </summary>
		internal FlareSessionEndedResponse(IFlareSession responseContext, ConferenceEndedEvent conferenceEndedEvent, TwoPartySession p2pToPromote, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.conferenceEndedEvent = conferenceEndedEvent;
			sourceP2P = p2pToPromote;
		}

		/// <summary>
		/// Two-session form: sets both the target and the source sessions alongside the conference
		/// end event.
		/// </summary>
		internal FlareSessionEndedResponse(IFlareSession responseContext, ConferenceEndedEvent conferenceEndedEvent, TwoPartySession targetP2P, TwoPartySession sourceP2P, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.conferenceEndedEvent = conferenceEndedEvent;
			this.targetP2P = targetP2P;
			this.sourceP2P = sourceP2P;
		}

		internal SessionEndedEvent SessionEndedEvent
		{
			get { return sessionEndedEvent; }
		}

		internal ConferenceEndedEvent ConferenceSessionEndedEvent
		{
			get { return conferenceEndedEvent; }
		}

		internal TwoPartySession TargetP2P
		{
			get { return targetP2P; }
		}

		internal TwoPartySession SourceP2P
		{
			get { return sourceP2P; }
		}
	}
}
