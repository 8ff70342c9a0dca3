using System;
using System.Collections.Generic;
using System.Windows;
using SpotlightView.CustomControl.Carousel.CustomControl;
using SpotlightView.CustomControl.Carousel.Enum;

namespace SpotlightView.CustomControl.Carousel.Event
{
    /// <summary>
    /// Event structure to represent event dispatch with event participant's state data (this is used for Rendering all Pangea)
    /// </summary>
    public class CarouselStatusUpdateEventArgs : RoutedEventArgs
    {
        #region Public property
        /// <summary>
        /// Carousel(Pangea) updated status category
        /// </summary>
        public CarouselStatusUpdateType UpdateType { get { return updateType; } }

        /// <summary>
        /// Carousel(Pangea) used capacity -> used to displayor hide remaing capacity bar.  -1 is special usage meaning just minimizing.
        /// </summary>
        public int ParticipantCount { get { return participantCount; } }

        /// <summary>
        /// Single participant information data applied to Carousel(Pangea)
        /// </summary>
        public DataNode ParticipantData { get { return participantData; } }

        /// <summary>
        /// Multiple participant information data applied to Carousel(Pangea)
        /// </summary>
        public List<DataNode> ParticipantDataList { get { return participantDataList; } }

        /// <summary>
        /// Refernce of Owner Spotlight View
        /// </summary>
        public SpotlightInstance SpotlightViewReference { get; set; }

        #endregion

        #region Member variables
        /// <summary>
        /// Read-only after construction; only SpotlightViewReference can be set later.
        /// </summary>
        private readonly CarouselStatusUpdateType updateType;
        private readonly int participantCount;
        private readonly DataNode participantData;
        private readonly List<DataNode> participantDataList;
        #endregion

        #region Constructors
        /// <summary>
        /// Ctor to create an event structure for single item carousel object
        /// </summary>
        /// <param name="updateType">Event Type</param>
        /// <param name="participantCount">Carousel Used Capacity</param>
        /// <param name="participantData">Event participant data</param>
        public CarouselStatusUpdateEventArgs(CarouselStatusUpdateType updateType, int participantCount, DataNode participantData)
        {
            this.updateType = updateType;
            this.participantCount = participantCount;
            this.participantData = participantData;

            // Never null for single-item events; an empty list is used so that readers need no
            // null check.
            this.participantDataList = new List<DataNode>();
        }

        /// <summary>
        /// Ctor to create an event structure for multiple item carousel object
        /// </summary>
        /// <param name="updateType">Event Type</param>
        /// <param name="participantCount">Carousel Used Capacity</param>
        /// <param name="participantDataList">Event participant dat</param>
        public CarouselStatusUpdateEventArgs(CarouselStatusUpdateType updateType, int participantCount, List<DataNode> participantDataList)
        {
            this.updateType = updateType;
            this.participantCount = participantCount;
            // A multi-item event always has null ParticipantData.
            this.participantData = null;
            this.participantDataList = new List<DataNode>();

            // A null list gives an empty list rather than null. Otherwise the entries are copied,
            // so later changes to the caller's list do not affect this event, though the DataNode
            // objects are shared.
            if (participantDataList != null)
            {
                this.participantDataList.AddRange(participantDataList);
            }
        }
        #endregion
    }
}
