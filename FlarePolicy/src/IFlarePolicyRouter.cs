/*
 * Announces the startup policies and handles the policy change on logout.
 */
using DalteRix.Client.Library.Events;

namespace FlarePolicy
{
    public interface IFlarePolicyRouter
    {
        void SetDefaultPolicy();
        void HandleLogout();
    }
}
