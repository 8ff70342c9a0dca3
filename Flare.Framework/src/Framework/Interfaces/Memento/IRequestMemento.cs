namespace Flare.Framework.Interfaces.Memento
{
    /// <summary>
    /// A saved request that a reverter can send again to undo a change.
    /// </summary>
    public interface IRequestMemento
    {
    }
}
