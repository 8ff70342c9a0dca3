using Flare.Framework.Enums;
using FlarePolicy;
using Microsoft.Practices.Prism.Events;
using SparkManager;

namespace Flare.Framework.Events
{
    /// <summary>
    /// Prism event raised when the application's capabilities were updated.
    /// </summary>
    public class CapabilityUpdatedEvent : CompositePresentationEvent<bool>
    {
    }

    /// <summary>
    /// Prism event raised when the user asks for the logs to be sent; the payload is unused.
    /// </summary>
    public class LogsDispatchingEvent : CompositePresentationEvent<object>
    {
    }

    /// <summary>
    /// Prism event raised when the video controls are to register with the media windows.
    /// </summary>
    public class RegisterVideoControlsEvent : CompositePresentationEvent<object>
    {
    }

    /// <summary>
    /// Prism event raised when a setting was added or changed.
    /// </summary>
    public class SettingsChangeEvent : CompositePresentationEvent<SettingsChangeInfo>
    {
    }

    /// <summary>
    /// Payload of SettingsChangeEvent: whether the setting was added or changed, its key and value.
    /// </summary>
    public class SettingsChangeInfo
    {
        public SettingsChangeInfo(SettingsEventType type, string key, object data)
        {
            this.Type = type;
            this.Key = key;
            this.Data = data as Value;
        }

        public SettingsEventType Type { get; private set; }

        public string Key { get; private set; }

        public Value Data { get; private set; }
    }

    /// <summary>
    /// Prism event raised inside the services when an operational capability of an owner changed.
    /// </summary>
    public class InternalOperationalCapabilityChangeEvent : CompositePresentationEvent<OperationalCapabilityChangeInfo>
    {
    }

    /// <summary>
    /// Payload of InternalOperationalCapabilityChangeEvent: the owner (e.g. a session), the
    /// capability, whether it is enabled and its data.
    /// </summary>
    public class OperationalCapabilityChangeInfo
    {
        public OperationalCapabilityChangeInfo(object capabilityOwner, FlareCapabilityIdentifier capabilityType, bool isEnabled, object data)
        {
            this.CapabilityOwner = capabilityOwner;
            this.CapabilityType = capabilityType;
            this.IsEnabled = isEnabled;
            this.Data = data;
        }

        public object CapabilityOwner { get; private set; }

        public FlareCapabilityIdentifier CapabilityType { get; private set; }

        public bool IsEnabled { get; private set; }

        public object Data { get; private set; }
    }
}
