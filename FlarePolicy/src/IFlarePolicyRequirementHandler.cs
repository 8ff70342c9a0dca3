/*
 * The hook the coordinator switches on and off with its policy.
 */
namespace FlarePolicy
{
    public interface IFlarePolicyRequirementHandler
    {
        void ActivateHandler();
        void DeActivateHandler();
    }
}
