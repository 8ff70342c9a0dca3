namespace Flare.Framework.Enums
{
    public enum FlareSessionMediaType
    {
        Audio,
        Video,
        // Names the other parts use; where a part names an existing value differently, that name is an alias of it.
        AUDIO = Audio
    }
}
