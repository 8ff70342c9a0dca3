/*
 * Packages routed-event data for a carousel data node: the node itself, a new and an old URI
 * string, and the phone subtype that was selected before. The constructor sets all four values
 * once, and read-only properties expose them, so every handler along the route sees the same
 * values.
 */
using System.Windows;
using Flare.AggregatedContactsService.Enums;

namespace SpotlightView.CustomControl.Carousel.Event
{
    public class DataNodeUriUpdateEventArgs : RoutedEventArgs
    {
        private readonly string newURI;
        private readonly string oldURI;
        private readonly ContactAddressSubtype oldSelectedPhoneType;
        private readonly SpotlightView.CustomControl.Carousel.CustomControl.DataNode originator;

        /// <summary>
        /// Arguments are stored as given, with no null checks. Note the parameter order: the new
        /// URI comes before the old one.
        /// </summary>
        public DataNodeUriUpdateEventArgs(SpotlightView.CustomControl.Carousel.CustomControl.DataNode originator, string newURI, string oldURI, ContactAddressSubtype oldSelectedPhoneType)
        {
            this.newURI = newURI;
            this.oldURI = oldURI;
            this.oldSelectedPhoneType = oldSelectedPhoneType;
            this.originator = originator;
        }

        public string NewURI
        {
            get
            {
                return newURI;
            }
        }

        public string OldURI
        {
            get
            {
                return oldURI;
            }
        }

        /// <summary>
        /// Only the earlier subtype is carried, not a new one.
        /// </summary>
        public ContactAddressSubtype OldSelectedPhoneType
        {
            get
            {
                return oldSelectedPhoneType;
            }
        }

        /// <summary>
        /// Returns the node passed to the constructor, independent of the Source that WPF routing
        /// assigns.
        /// </summary>
        public SpotlightView.CustomControl.Carousel.CustomControl.DataNode EventOriginator
        {
            get
            {
                return originator;
            }
        }
    }

}
