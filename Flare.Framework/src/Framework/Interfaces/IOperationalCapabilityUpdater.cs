namespace Flare.Framework.Interfaces
{
    /// <summary>
    /// Pushes the current capability state out to the application.
    /// </summary>
    public interface IOperationalCapabilityUpdater
    {
        //tells the updator to process all operational capabilities and broadcast the current operational state to the application 
        //persenter objects.
        void BroadcastCurrentState();
        
    }
}
