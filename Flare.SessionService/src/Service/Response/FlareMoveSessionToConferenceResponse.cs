/*
 * Reports the result of moving a two-party session into a conference. The conference is kept as
 * the base context and the moved session is stored alongside it. One constructor carries the
 * engine reply and a failure-notify flag; the other carries only the session.
 */
using Flare.Framework.Base;
using Flare.Framework.Enums;
using SparkManager;

namespace Flare.SessionService.Service.Response
{
	internal class FlareMoveSessionToConferenceResponse : CommandBaseResponse
	{
		private readonly MoveSessionToConferenceResponse responseMsg;
		private readonly TwoPartySession p2pSession;
		/// <summary>
		/// The caller passes this flag in, and this class only stores and exposes it.
		/// </summary>
		private readonly bool doGenerateFailureNotify;

		internal FlareMoveSessionToConferenceResponse(AacConference responseContext, TwoPartySession p2pSession, MoveSessionToConferenceResponse responseMsg, SparkResponseStatusType responseType, bool doGenerateFailureNotify)
			: base(responseContext, responseType)
		{
			this.responseMsg = responseMsg;
			this.p2pSession = p2pSession;
			this.doGenerateFailureNotify = doGenerateFailureNotify;
		}

		/// <summary>
		/// Without a reply, ResponseMsg is null and DoGenerateFailureNotify keeps its default of
		/// false.
		/// </summary>
		internal FlareMoveSessionToConferenceResponse(AacConference responseContext, TwoPartySession p2pSession, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.p2pSession = p2pSession;
		}

		internal MoveSessionToConferenceResponse ResponseMsg
		{
			get { return responseMsg; }
		}

		internal TwoPartySession P2PSession
		{
			get { return p2pSession; }
		}

		internal bool DoGenerateFailureNotify
		{
			get { return doGenerateFailureNotify; }
		}
	}
}
