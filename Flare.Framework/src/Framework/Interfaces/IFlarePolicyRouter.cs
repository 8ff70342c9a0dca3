/*
 * Contract with a single operation, SetDefaultPolicy, taking no arguments.
 */
namespace Flare.Framework.Interfaces
{
    public interface IFlarePolicyRouter
    {
        void SetDefaultPolicy();
    }
}
