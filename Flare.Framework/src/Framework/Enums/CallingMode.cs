namespace Flare.Framework.Enums
{
    public enum CallingMode
    {
        Audio,
        Video,
        AudioVideo,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        KeyPad,
        RequiredVideo,
        TransferCall,
        AudioOnly = Audio,
        BestAvailableVideo = Video,
        Dial = Audio,
        NormalAudio = Audio,
        TwoPartyCall = Audio,
        VOICE = Audio
    }
}
