/*
 * Pairs the engine's create-session reply with the two-party session it answers and the status.
 * Unlike the conference responses, its context is an ITwoPartySession, which is handed to the base
 * class.
 */
using Flare.Framework.Base;
using Flare.Framework.Enums;
using Flare.SessionService.Interfaces;
using SparkManager;

namespace Flare.SessionService.Service.Response
{
	internal class FlareCreateP2PSessionResponse : CommandBaseResponse
	{
		private readonly CreateSessionResponse responseMsg;

		internal FlareCreateP2PSessionResponse(ITwoPartySession responseContext, CreateSessionResponse responseMsg, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.responseMsg = responseMsg;
		}

		internal CreateSessionResponse ResponseMsg
		{
			get { return responseMsg; }
		}
	}
}
