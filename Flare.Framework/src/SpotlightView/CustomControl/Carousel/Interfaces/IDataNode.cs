using System;
using Flare.AggregatedContactsService.Enums;
using Flare.AggregatedContactsService.Interfaces;
using Flare.Framework.Enums;
using Flare.SessionService.Interfaces;

namespace SpotlightView.CustomControl.Carousel.Interfaces
{
    /// <summary>
    /// General model object that can be displayed in the carousel. This object contains all the information about a node
    /// that is required
    /// </summary>
    public interface IDataNode
    {
        /// <summary>
        /// True when the local user is moderator of the conference this node belongs to, which
        /// decides whether moderator actions are offered.
        /// </summary>
        bool IsManagedByLocalModerator { get; }

        IContact Contact { get; }

        IParticipant Participant { get; }

        /// <summary>
        /// Get / Set the orginal contact guid
        /// </summary>
        string OriginalContactGuid { get; set; }

        /// <summary>
        /// Get / Set correlation guid assugned to a node
        /// </summary>
        Guid CorrelationId { get; set; }

        string EngineParticipantId { get; }

        /// <summary>
        ///  Peer to Peer participant URI, or the URI of the participant selected for conferences.
        /// </summary>
        string Uri { get; }

        /// <summary>
        /// Peer to Peer participant URI handle, or the URI handle of the participant selected for conferences.
        /// </summary>
        string UriHandle { get; }

        /// <summary>
        /// For peer - to - peer sessions, the Remote Dialstring should be used to see which one was initiated by the user
        /// </summary>
        ContactAddressSubtype SelectedPhoneType { get; }

        /// <summary>
        /// Matching property name on contact EmailAddress
        /// </summary>
        string EmailAddress { get; }

        string InstantMessageAddress { get; }

        /// <summary>
        /// Matching property name on conference participant and contact
        /// </summary>
        Uri ImageUri { get; }

        /// <summary>
        /// Matching property name on contact
        /// </summary>
        string FirstName { get; }

        /// <summary>
        /// Matching property name on contact
        /// </summary>
        string LastName { get; }

        bool IsSelected { get; }

        /// <summary>
        /// Matching property name on conference participant
        /// </summary>
        bool IsModerator { get; }

        /// <summary>
        /// Matching property name on conference participant
        /// </summary>
        bool IsPresenter { get; }

        /// <summary>
        /// Matching property name on conference participant
        /// </summary>
        bool IsMuted { get; }

        /// <summary>
        /// Matching property name on conference participant
        /// </summary>
        bool IsActiveTalker { get; }

        /// <summary>
        /// Matching property name on conference participant
        /// </summary>
        bool IsOnHold { get; }

        /// <summary>
        /// Never assigned to; will be true for every newly created node, until it is assigned to. Once it is assigned to, will always be false.
        /// </summary>
        bool IsConnecting
        {
            // Write-only; readers cannot see this state through the interface.
            set;
        }

        bool IsPhoneSessionActive { get; }

        bool IsVideoSessionActive { get; }

        bool HasJoinedWebCollaboration { get; }

        ParticipationState ParticipationState { get; }

        bool IsFocused { get; }

        /// <summary>
        /// Overload comparing with a URI string, not an override of object.Equals, so collections
        /// still use reference equality.
        /// </summary>
        bool Equals(string uri);
    }
}
