namespace Flare.Framework.Enums
{
    public enum CallingMode
    {
        Audio,
        Video,
        AudioVideo,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        Dial,
        KeyPad,
        RequiredVideo,
        TransferCall,
        TwoPartyCall,
        AudioOnly = Audio,
        BestAvailableVideo = Video,
        NormalAudio = Audio,
        VOICE = Audio
    }
}
