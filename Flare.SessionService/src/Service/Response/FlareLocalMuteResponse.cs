/*
 * Carries a local mute outcome for one media type from one of three sources: a mute reply, an
 * unmute reply or a mute state event. Each constructor fills only its own source field plus the
 * media type, and the other source fields stay null.
 */
using Flare.Framework.Base;
using Flare.Framework.Enums;
using Flare.SessionService.Interfaces;
using SparkManager;

namespace Flare.SessionService.Service.Response
{
	public class FlareLocalMuteResponse : CommandBaseResponse
	{
		private readonly MuteAdaptorResponse muteResponse;
		private readonly UnmuteAdaptorResponse unmuteResponse;
		private readonly MuteStateEvent muteEvent;
		private readonly MediaType.TYPE mediaType;
		/// <summary>
		/// Only the mute-state-event constructor sets this field. For the two reply forms it keeps
		/// its default of false, so IsMuted reads false even when the source is a mute reply.
		/// </summary>
		private readonly bool isMuted;

		public FlareLocalMuteResponse(IFlareSession responseContext, MuteAdaptorResponse muteResponse, MediaType.TYPE mediaType, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.muteResponse = muteResponse;
			this.mediaType = mediaType;
		}

		public FlareLocalMuteResponse(IFlareSession responseContext, UnmuteAdaptorResponse unmuteResponse, MediaType.TYPE mediaType, SparkResponseStatusType responseType)
			: base(responseContext, responseType)
		{
			this.unmuteResponse = unmuteResponse;
			this.mediaType = mediaType;
		}

        public FlareLocalMuteResponse(IFlareSession responseContext, MuteStateEvent muteEvent, MediaType.TYPE mediaType, bool isMuted, SparkResponseStatusType responseType)
            : base(responseContext, responseType)
        {
            this.muteEvent = muteEvent;
            this.mediaType = mediaType;
            this.isMuted = isMuted;
        }

		public MuteAdaptorResponse MuteResponse
		{
			get { return muteResponse; }
		}

		public UnmuteAdaptorResponse UnmuteResponse
		{
			get { return unmuteResponse; }
		}

		public MuteStateEvent MuteEvent
		{
			get { return muteEvent; }
		}

		/// <summary>
		/// Returns the media type passed to whichever constructor was used.
		/// </summary>
		public MediaType.TYPE MediaToMuteType
		{
			get { return mediaType; }
		}

        public bool IsMuted
        {
            get { return isMuted; }
        }
	}
}
