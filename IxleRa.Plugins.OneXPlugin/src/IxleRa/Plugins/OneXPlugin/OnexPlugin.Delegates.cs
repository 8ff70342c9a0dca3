/*
 * RegisterDelegates and ReleaseDelegates form a pair over the same eight events of the headset
 * interface, and each adds or removes one handler per event. Calling RegisterDelegates twice
 * without ReleaseDelegates in between subscribes each handler twice, so every event would run its
 * handler twice. Both methods read the galdeviaHeadSetInterface field, which must be set before
 * either runs, or the first line throws a NullReferenceException.
 */
namespace IxleRa.Plugins.OneXPlugin
{
    using HeadSetInterfaceLib;

    public partial class OnexPlugin
    {
        /// <summary>
        /// Hooks the headset interface's events to the session handlers.
        /// </summary>
        private void RegisterDelegates()
        {
            this.galdeviaHeadSetInterface.EstablishedEvent += this.OnexPlugin_EstablishedEvent;
            this.galdeviaHeadSetInterface.HeldEvent += this.OnexPlugin_HeldEvent;
            this.galdeviaHeadSetInterface.IncomingSessionEvent += this.OnexPlugin_IncomingSessionEvent;
            this.galdeviaHeadSetInterface.MuteStateEvent += this.OnexPlugin_MuteStateEvent;
            this.galdeviaHeadSetInterface.SessionCreatedEvent += this.OnexPlugin_SessionCreatedEvent;
            this.galdeviaHeadSetInterface.SessionEndedEvent += this.OnexPlugin_SessionEndedEvent;
            this.galdeviaHeadSetInterface.SessionUpdatedEvent += this.OnexPlugin_SessionUpdatedEvent;
            this.galdeviaHeadSetInterface.UnheldEvent += this.OnexPlugin_UnheldEvent;
        }

        /// <summary>
        /// Detaches what RegisterDelegates hooked.
        /// </summary>
        private void ReleaseDelegates()
        {
            // Removal matches by target and method, so the new delegate built from each method
            // group here removes the one added in RegisterDelegates; removing a handler that was
            // never added changes nothing for an ordinary event.
            this.galdeviaHeadSetInterface.EstablishedEvent -= this.OnexPlugin_EstablishedEvent;
            this.galdeviaHeadSetInterface.HeldEvent -= this.OnexPlugin_HeldEvent;
            this.galdeviaHeadSetInterface.IncomingSessionEvent -= this.OnexPlugin_IncomingSessionEvent;
            this.galdeviaHeadSetInterface.MuteStateEvent -= this.OnexPlugin_MuteStateEvent;
            this.galdeviaHeadSetInterface.SessionCreatedEvent -= this.OnexPlugin_SessionCreatedEvent;
            this.galdeviaHeadSetInterface.SessionEndedEvent -= this.OnexPlugin_SessionEndedEvent;
            this.galdeviaHeadSetInterface.SessionUpdatedEvent -= this.OnexPlugin_SessionUpdatedEvent;
            this.galdeviaHeadSetInterface.UnheldEvent -= this.OnexPlugin_UnheldEvent;
        }
    }
}
