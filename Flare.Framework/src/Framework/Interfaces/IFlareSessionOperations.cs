/*
 * Session actions: mute or unmute per FlareSessionMediaType, query local network-audio mute, and
 * join a line in use.
 */
using Flare.Framework.Enums;

namespace Flare.Framework.Interfaces
{
    public interface IFlareSessionOperations
    {
        void MuteSession(FlareSessionMediaType mediaType);
        void UnmuteSession(FlareSessionMediaType mediaType);
        bool IsLocalConferenceParticipantNetworkAudioMuted(); 
        void JoinLineInUse();
    }
}
