/*
 * Lifecycle the coordinator drives per policy: Initialize, then Run, with Reset on teardown.
 */
namespace FlarePolicy
{
    public interface IServiceManager
    {
        void Run();
        void Initialize();
        void Reset();

    }
}
