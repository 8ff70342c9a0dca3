/*
 * Declares handler signatures for events from a COM headset interface: seven handlers receive a
 * signed 16-bit connection id, and the mute-state handler receives an unsigned 16-bit value. Each
 * parameter is marked [In], so it is marshaled only toward the handler. Each delegate carries a
 * TypeIdentifier, so the runtime can treat it as equivalent to a same-named delegate declared in
 * another assembly.
 */
using System;
using System.Runtime.InteropServices;

namespace HeadSetInterfaceLib {

    /// <summary>
    /// Each TypeIdentifier pairs one shared scope GUID with the delegate's full name, and both must
    /// match for two delegates to be treated as equivalent.
    /// </summary>
    [TypeIdentifier("449507cb-ee4a-4246-b8c3-b904ad62c3f6", "HeadSetInterfaceLib._IGaldeviaHeadsetInterfaceEvents_EstablishedEventEventHandler")]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_EstablishedEventEventHandler([In] short nConnectionId);

    [TypeIdentifier("449507cb-ee4a-4246-b8c3-b904ad62c3f6", "HeadSetInterfaceLib._IGaldeviaHeadsetInterfaceEvents_HeldEventEventHandler")]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_HeldEventEventHandler([In] short nConnectionId);

    [TypeIdentifier("449507cb-ee4a-4246-b8c3-b904ad62c3f6", "HeadSetInterfaceLib._IGaldeviaHeadsetInterfaceEvents_IncomingSessionEventEventHandler")]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_IncomingSessionEventEventHandler([In] short nConnectionId);

    /// <summary>
    /// Unlike the other handlers, this one takes an unsigned 16-bit value instead of a connection
    /// id.
    /// </summary>
    [TypeIdentifier("449507cb-ee4a-4246-b8c3-b904ad62c3f6", "HeadSetInterfaceLib._IGaldeviaHeadsetInterfaceEvents_MuteStateEventEventHandler")]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_MuteStateEventEventHandler([In] UInt16 nMute);

    [TypeIdentifier("449507cb-ee4a-4246-b8c3-b904ad62c3f6", "HeadSetInterfaceLib._IGaldeviaHeadsetInterfaceEvents_SessionCreatedEventEventHandler")]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_SessionCreatedEventEventHandler([In] short nConnectionId);

    [TypeIdentifier("449507cb-ee4a-4246-b8c3-b904ad62c3f6", "HeadSetInterfaceLib._IGaldeviaHeadsetInterfaceEvents_SessionEndedEventEventHandler")]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_SessionEndedEventEventHandler([In] short nConnectionId);

    [TypeIdentifier("449507cb-ee4a-4246-b8c3-b904ad62c3f6", "HeadSetInterfaceLib._IGaldeviaHeadsetInterfaceEvents_SessionUpdatedEventEventHandler")]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_SessionUpdatedEventEventHandler([In] short nConnectionId);

    [TypeIdentifier("449507cb-ee4a-4246-b8c3-b904ad62c3f6", "HeadSetInterfaceLib._IGaldeviaHeadsetInterfaceEvents_UnheldEventEventHandler")]
    public delegate void _IGaldeviaHeadsetInterfaceEvents_UnheldEventEventHandler([In] short nConnectionId);

}
