/*
 * A single Execute action, taking no arguments and returning nothing.
 */
namespace Flare.Framework.Interfaces
{
    public interface IReverter
    {
        void Execute();
    }
}
