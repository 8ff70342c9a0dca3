/*
 * Carries the engine's reply to a conference accept. The conference it concerns and the response
 * status are handed to the base class, and the reply is exposed read-only.
 */
using Flare.Framework.Base;
using Flare.Framework.Enums;
using SparkManager;

namespace Flare.SessionService.Service.Response
{
	internal class FlareAcceptConferenceResponse : CommandBaseResponse
	{
		private AcceptConferenceResponse responseMsg;

		internal FlareAcceptConferenceResponse(AacConference responseContext, AcceptConferenceResponse responseMsg, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.responseMsg = responseMsg;
		}

		internal AcceptConferenceResponse ResponseMsg
		{
			get { return responseMsg; }
		}
	}
}
