namespace Flare.Framework.Enums
{
    public enum CallingMode
    {
        Audio,
        Video,
        AudioVideo
    }
}
