namespace Flare.Framework.Enums
{
    public enum FlareSessionMediaType
    {
        Audio,
        Video

    }
}
