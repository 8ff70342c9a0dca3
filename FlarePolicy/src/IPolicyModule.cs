/*
 * Lets other code pass a logout to the policy module's router.
 */
namespace FlarePolicy
{
    public interface IPolicyModule
    {
        void HandleLogout();
    }
}
