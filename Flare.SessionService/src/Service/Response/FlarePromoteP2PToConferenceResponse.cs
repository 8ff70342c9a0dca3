/*
 * Links a conference-level response status to the two-party session being promoted into that
 * conference. The conference goes to the base class as context, and the session is exposed
 * read-only.
 */
using Flare.Framework.Base;
using Flare.Framework.Enums;

namespace Flare.SessionService.Service.Response
{
	internal class FlarePromoteP2PToConferenceResponse : CommandBaseResponse
	{
		private readonly TwoPartySession p2pToPromote;

		internal FlarePromoteP2PToConferenceResponse(AacConference responseContext, TwoPartySession p2pToPromote, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.p2pToPromote = p2pToPromote;
		}

		internal TwoPartySession P2PToPromote
		{
			get { return p2pToPromote; }
		}
	}
}
