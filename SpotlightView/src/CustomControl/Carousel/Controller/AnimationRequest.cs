/*
 * Describes one carousel animation request: its type, plus an optional data node, preview flag,
 * participant count and participant-added trigger type. All of these are set only in the
 * constructors and are exposed read-only. Overloads that lack an argument use fixed defaults.
 * Equals compares only the type and the node, so it can tell whether two requests ask for the same
 * thing.
 */
using System;
using System.Windows.Media.Animation;
using System.Windows;
using SpotlightView.Utility;

namespace SpotlightView.CustomControl.Carousel.Controller
{
    public class AnimationRequest
    {
        #region --Private Member Variables--
        private readonly Carousel.CustomControl.DataNode node;
        private readonly Enum.AnimationRequestType type;
        private readonly bool isPreview;
        private SpotlightView.CustomControl.Spotlight.Enum.SpotlightParticipantAddedTriggerType triggerType;
        private readonly int participantCount;
        #endregion

        #region --Constructor--
        /// <summary>
        /// Overloads without a node use null. Those without a preview flag use true, and those
        /// without a count use 0. Except for the two overloads that take a trigger type,
        /// triggerType keeps the enum's default value.
        /// </summary>
        public AnimationRequest(Enum.AnimationRequestType type)
        {
            node = null;
            this.type = type;
            isPreview = true;
            participantCount = 0;
        }
        public AnimationRequest(Carousel.CustomControl.DataNode node, Enum.AnimationRequestType type)
        {
            this.node = node;
            this.type = type;
            isPreview = true;
            participantCount = 0;
        }

        public AnimationRequest(Enum.AnimationRequestType type, int participantCount)
        {
            node = null;
            this.type = type;
            isPreview = true;
            this.participantCount = participantCount;
        }

        public AnimationRequest(Carousel.CustomControl.DataNode node, Enum.AnimationRequestType type, int participantCount)
        {
            this.node = node;
            this.type = type;
            isPreview = true;
            this.participantCount = participantCount;
        }
        public AnimationRequest(Enum.AnimationRequestType type, bool isPreview, int participantCount)
        {
            node = null;
            this.type = type;
            this.isPreview = isPreview;
            this.participantCount = participantCount;
        }
        public AnimationRequest(Carousel.CustomControl.DataNode node, Enum.AnimationRequestType type, bool isPreview)
        {
            this.node = node;
            this.type = type;
            this.isPreview = isPreview;
            this.participantCount = 0;
        }

        public AnimationRequest(Carousel.CustomControl.DataNode node, Enum.AnimationRequestType type, bool isPreview, Spotlight.Enum.SpotlightParticipantAddedTriggerType triggerType)
        {
            this.node = node;
            this.type = type;
            this.isPreview = isPreview;
            this.participantCount = 0;
            this.triggerType = triggerType;
        }

        /// <summary>
        /// Unlike every other overload, this one never assigns isPreview, so IsForPreview is false.
        /// </summary>
        public AnimationRequest(Carousel.CustomControl.DataNode node, Spotlight.Enum.SpotlightParticipantAddedTriggerType triggerType, Enum.AnimationRequestType type)
        {
            this.node = node;
            this.type = type;
            this.participantCount = 0;
            this.triggerType = triggerType;
        }
        #endregion

        #region --Properties--
        
        public Carousel.CustomControl.DataNode Node
        {
            get
            {
                return node;
            }
        }

        public Enum.AnimationRequestType Type
        {
            get
            {
                return type;
            }
        }

        public bool IsForPreview
        {
            get
            {
                return isPreview;
            }
        }

        public Spotlight.Enum.SpotlightParticipantAddedTriggerType TriggerType
        {
            get
            {
                return triggerType;
            }
        }

        public int ParticipantCount
        {
            get
            {
                return participantCount;
            }
        }
        #endregion

        #region --Methods--
        public override bool Equals(object obj)
        {
            if (obj is AnimationRequest)
            {
                AnimationRequest anim = obj as AnimationRequest;
                // Equality depends on the argument's node. If that node is null, any node on this
                // request matches; otherwise the nodes are compared with ==. Example: a request
                // with type T and node A equals an argument with type T and no node, but not one
                // with type T and node B. Preview flag, count and trigger type are ignored.
                return anim.Type.Equals(this.Type) && (anim.Node != null ? anim.Node == this.Node : true);
            }

            return false;
        }

        public override int GetHashCode()
        {
            // The hash comes from object's default implementation, so it depends on the instance,
            // not on Type or Node.
            return base.GetHashCode();
        }
        #endregion
    }
}
