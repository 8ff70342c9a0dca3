namespace Flare.Framework.Enums
{
    public enum CallingMode
    {
        Audio,
        Video,
        AudioVideo,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        AudioOnly,
        BestAvailableVideo,
        Dial,
        KeyPad,
        NormalAudio,
        RequiredVideo,
        TransferCall,
        TwoPartyCall,
        VOICE
    }
}
