/*
 * Lists the icons by name. Members take consecutive values starting from None = 0, so inserting or
 * reordering a member shifts every later value.
 */
namespace DalteRix.Client.Library.Enumerations
{
    /// <summary>
    /// Names the icon a control shows; the styles pick the image by this value.
    /// </summary>
    public enum FlareIconType
    {
        None,
        Contacts,
        Telephone,
        VideoCall,
        /// <summary>
        /// This is an alias: Videocall equals VideoCall (3), and InstantMessage continues from
        /// there as 4, so both spellings select the same icon.
        /// </summary>
        Videocall = VideoCall,
        InstantMessage,
        InstantMessegeConnectedBeta,
        Email,
        EmailConnected,
        SendEmail,
        ContactNumber,
        Addtofavorites,
        Incoming,
        Outgoing,
        Missed,
        Transfer,
        Transferring,
        In_Queue,
        Mic,
        Mic_Listening,
        Conference_Consult_Consulting,
        Conference_Moderator,
        Conference_Presenter,
        ACTIVITY_ICON_DROP,
        ACTIVITY_ICON_MUTE,
        IDI_HAND,
        IDI_MOD_PART,
        IDI_PRESENTER,
        Information,
        Message_Information,
        QuestionMark,
        WarningTriangle,
        Error,
        Critical,
        ShutdownError
    }
}
