using System;
using System.Windows.Threading;
using SpotlightView.CustomControl.Carousel.CustomControl;

namespace SpotlightView.CustomControl.Carousel.Controller
{
    /// <summary>
    /// This timmer class will be used for handling mouse scroll event
    /// </summary>
    class MouseScrollEventAggregatorTimer : DispatcherTimer
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MouseScrollEventAggregatorTimmer class.
        /// </summary>
        internal MouseScrollEventAggregatorTimer()
        {
            // Uses the 10 ms default, so the timer checks for aggregated scroll input about 100
            // times a second.
            this.Interval = new TimeSpan(0, 0, 0, 0, this.defaultScrollFrameIntervalInms);
        }

        /// <summary>
        /// Initializes a new instance of the MouseScrollEventAggregatorTimmer class.
        /// </summary>
        /// <param name="scrollEventCheckIntervalInms">The interval for frame checking</param>        
        internal MouseScrollEventAggregatorTimer(int scrollEventCheckIntervalInms)
        {
            // The value is in milliseconds; 50 gives 20 checks a second. A zero or negative value
            // is rejected by the DispatcherTimer Interval setter.
            this.Interval = new TimeSpan(0, 0, 0, 0, scrollEventCheckIntervalInms);
        }

        #endregion
        #region Private Member Variables

        /// <summary>
        /// Stores whether the scroll direction is up or down
        /// Value less than 0 indicates down direction
        /// Value more than 0 indicates up direction
        /// </summary>
        private int directionToScroll;

        /// <summary>
        /// Carousel node on which mouse was hovering when did carousel start scrolling
        /// </summary>
        private CarouselParticipantModel referenceScrollNodeViewModel;

        /// <summary>
        /// default value for Scroll frame interval
        /// </summary>
        private readonly int defaultScrollFrameIntervalInms = 10;

        #endregion
        
        /// <summary>
        /// Gets or sets the DirectionToScroll property.
        /// </summary>     
        internal int DirectionToScroll
        {
            // Only the sign carries meaning; the magnitude is kept as given.
            get { return this.directionToScroll; }
            set { this.directionToScroll = value; }
        }

        /// <summary>
        /// Gets or sets the ReferenceScrollNodeViewModel property.
        /// </summary>
        internal CarouselParticipantModel ReferenceScrollNodeViewModel
        {
            // May be null when no node was under the mouse at the start of scrolling.
            get { return this.referenceScrollNodeViewModel; }
            set { this.referenceScrollNodeViewModel = value; }
        }
    }
}
