/*
 * Wraps one outcome of creating a conference: the direct create reply, a created event, an updated
 * event or a failed event. Each outcome has its own constructor, which fills only its matching
 * field. The conference and the status go to the base class.
 */
using Flare.Framework.Base;
using Flare.Framework.Enums;
using SparkManager;

namespace Flare.SessionService.Service.Response
{
	internal class FlareCreateConferenceResponse : CommandBaseResponse
	{
		private readonly CreateConferenceResponse responseMsg;
		private readonly ConferenceCreatedEvent createdEvent;
		private readonly ConferenceUpdatedEvent updatedEvent;
		private readonly FailedEvent failedEvent;

		/// <summary>
		/// Only responseMsg is set here; createdEvent, updatedEvent and failedEvent stay null.
		/// </summary>
		internal FlareCreateConferenceResponse(AacConference responseContext, CreateConferenceResponse responseMsg, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.responseMsg = responseMsg;
		}

		/// <summary>
		/// Created-event form: ResponseMsg and UpdatedEvent return null.
		/// </summary>
		internal FlareCreateConferenceResponse(AacConference responseContext, ConferenceCreatedEvent createdEvent, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.createdEvent = createdEvent;
		}

		/// <summary>
		/// Updated-event form: ResponseMsg and CreatedEvent return null.
		/// </summary>
		internal FlareCreateConferenceResponse(AacConference responseContext, ConferenceUpdatedEvent updatedEvent, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.updatedEvent = updatedEvent;
		}

		internal FlareCreateConferenceResponse(AacConference responseContext, FailedEvent failedEvent, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.failedEvent = failedEvent;
		}

		internal CreateConferenceResponse ResponseMsg
		{
			get { return responseMsg; }
		}

		internal ConferenceCreatedEvent CreatedEvent
		{
			get { return createdEvent; }
		}

		internal ConferenceUpdatedEvent UpdatedEvent
		{
			get { return updatedEvent; }
		}
	}
}
