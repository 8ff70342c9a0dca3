/*
 * Observer that receives a new time value as a string.
 */
namespace Flare.Framework.Utility
{
    public interface ITimeStringObserver
    {
        void UpdateTimerString(string newTime);
    }
}
