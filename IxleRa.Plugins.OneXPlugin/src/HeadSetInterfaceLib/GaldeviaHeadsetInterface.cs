/*
 * Declares the headset component's calls and events as the plug-in uses them: Register and
 * Unregister, per-connection answer, hang-up, hold and unhold with a 16-bit id, mute and unmute
 * with two int arguments, and eight events that OnexPlugin's RegisterDelegates hooks one by one.
 */
namespace HeadSetInterfaceLib
{
    /// <summary>
    /// The headset component's interface as the plug-in calls it: call control by connection id,
    /// and the events whose handler types IGaldeviaHeadsetInterface4_Events.cs declares.
    /// </summary>
    public interface GaldeviaHeadsetInterface
    {
        event _IGaldeviaHeadsetInterfaceEvents_EstablishedEventEventHandler EstablishedEvent;

        event _IGaldeviaHeadsetInterfaceEvents_HeldEventEventHandler HeldEvent;

        event _IGaldeviaHeadsetInterfaceEvents_IncomingSessionEventEventHandler IncomingSessionEvent;

        event _IGaldeviaHeadsetInterfaceEvents_MuteStateEventEventHandler MuteStateEvent;

        event _IGaldeviaHeadsetInterfaceEvents_SessionCreatedEventEventHandler SessionCreatedEvent;

        event _IGaldeviaHeadsetInterfaceEvents_SessionEndedEventEventHandler SessionEndedEvent;

        event _IGaldeviaHeadsetInterfaceEvents_SessionUpdatedEventEventHandler SessionUpdatedEvent;

        event _IGaldeviaHeadsetInterfaceEvents_UnheldEventEventHandler UnheldEvent;

        void Register();

        void Unregister();

        void AnswerCall(short nConnectionId);

        void HangupCall(short nConnectionId);

        void HoldCall(short nConnectionId);

        void UnholdCall(short nConnectionId);

        void MuteCall(int nMute, int nReserved);

        void UnmuteCall(int nMute, int nReserved);
    }
}
