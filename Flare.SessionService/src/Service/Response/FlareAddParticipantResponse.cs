/*
 * Reports progress of adding a participant to a conference. Each constructor stores exactly one
 * source: the direct add reply, or a participant entered, updated or exited event. It also stores
 * the participant being added. The other three source fields stay null, so the kind that arrived
 * can be told by which property is non-null.
 */
using Flare.Framework.Base;
using Flare.Framework.Enums;
using Flare.SessionService.Interfaces;
using SparkManager;

namespace Flare.SessionService.Service.Response
{
	internal class FlareAddParticipantResponse : CommandBaseResponse
	{
		private readonly AddParticipantResponse responseMsg;
		private readonly ConferenceParticipantEnteredEvent participantEnteredEvent;
		private readonly ConferenceParticipantUpdatedEvent participantUpdatedEvent;
		private readonly ConferenceParticipantExitedEvent participantExitedEvent;
		/// <summary>
		/// This is the only field assigned by every constructor.
		/// </summary>
		private readonly IParticipant participantToAdd;

		/// <summary>
		/// Direct-reply form: all three event fields remain null.
		/// </summary>
		internal FlareAddParticipantResponse(AacConference responseContext, AddParticipantResponse responseMsg, IParticipant participantToAdd, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.responseMsg = responseMsg;
			this.participantToAdd = participantToAdd;
		}

		/// <summary>
		/// Entered-event form: ResponseMsg and the updated and exited events stay null.
		/// </summary>
		internal FlareAddParticipantResponse(AacConference responseContext, ConferenceParticipantEnteredEvent participantEnteredEvent, IParticipant participantToAdd, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.participantEnteredEvent = participantEnteredEvent;
			this.participantToAdd = participantToAdd;
		}

		/// <summary>
		/// Updated-event form: only this event and the participant are set.
		/// </summary>
		internal FlareAddParticipantResponse(AacConference responseContext, ConferenceParticipantUpdatedEvent participantUpdatedEvent, IParticipant participantToAdd, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.participantUpdatedEvent = participantUpdatedEvent;
			this.participantToAdd = participantToAdd;
		}

		/// <summary>
		/// Exited-event form: only this event and the participant are set.
		/// </summary>
		internal FlareAddParticipantResponse(AacConference responseContext, ConferenceParticipantExitedEvent participantExitedEvent, IParticipant participantToAdd, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.participantExitedEvent = participantExitedEvent;
			this.participantToAdd = participantToAdd;
		}


		internal AddParticipantResponse ResponseMsg
		{
			get { return responseMsg; }
		}

		internal IParticipant ParticipantToAdd
		{
			get { return participantToAdd; }
		}

		internal ConferenceParticipantEnteredEvent ParticipantEnteredEvent
		{
			get { return participantEnteredEvent; }
		}

		internal ConferenceParticipantUpdatedEvent ParticipantUpdatedEvent
		{
			get { return participantUpdatedEvent; }
		}

		internal ConferenceParticipantExitedEvent ParticipantExitedEvent
		{
			get { return participantExitedEvent; }
		}
	}
}
