namespace Flare.Framework.Base
{
    /// <summary>
    /// A saved state of an object, taken so that a change can be undone. This base holds no
    /// state; classes that save some derive from it.
    /// </summary>
    public class BasicMemento
    {
    }
}
