/*
 * Wraps one participant shown in the spotlight, built from a session participant, a local contact,
 * both, or plain name and address strings. Each constructor reads the names, address and image URI
 * it needs into fields at construction time. The display name and the participant URI are instead
 * read from the session participant when one was given. IsContact reports whether a local contact
 * was supplied.
 */
using System;
using Flare.AggregatedContactsService.Interfaces;
using Flare.SessionService.Interfaces;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace SpotlightView.CustomControl
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class SpotlightParticipant
    {
        /// <summary>
        /// Contact instance of local contact of participant.
        /// </summary>
        private IContact localContactParticipant;

        /// <summary>
        /// Participant instance of participant in a SessionConnection.
        /// </summary>
        private IParticipant participant;

        private string firstName;
        private string lastName;
        private string contactUrl;
        private Uri contactImgUrl;

        /// <summary>
        /// Names and phone address come from the contact, but the image comes from the session
        /// participant, so the contact's own ImageUri is not used by this constructor.
        /// </summary>
        public SpotlightParticipant(IParticipant sessionParticipant, IContact contact)
        {
            localContactParticipant = contact;
            participant = sessionParticipant;
            firstName = contact.ContactFirstName;
            lastName = contact.ContactLastName;
            contactUrl = contact.DefaultPhoneAddress;
            contactImgUrl = sessionParticipant.ImageUri;
        }

        /// <summary>
        /// With no contact, the whole display name goes into lastName and firstName stays empty, so
        /// ToString shows it under Last Name.
        /// </summary>
        public SpotlightParticipant(IParticipant sessionParticipant, Uri imageUri)
        {
            localContactParticipant = null;
            participant = sessionParticipant;
            firstName = string.Empty;
            lastName = sessionParticipant.DisplayName;
            contactUrl = sessionParticipant.Uri;
            contactImgUrl = imageUri;
        }

        /// <summary>
        /// participant stays null here, so GetDisplayName joins the stored names and
        /// GetParticipantUriString has no participant to read.
        /// </summary>
        public SpotlightParticipant(IContact contact)
        {
            localContactParticipant = contact;
            participant = null;
            firstName = contact.ContactFirstName;
            lastName = contact.ContactLastName;
            contactUrl = contact.DefaultPhoneAddress;
            contactImgUrl = contact.ImageUri;
        }

        /// <summary>
        /// The url doubles as a relative image URI; new Uri throws if url is null or not a valid
        /// relative URI.
        /// </summary>
        public SpotlightParticipant(string fName, string lName, string url)
        {
            localContactParticipant = null;
            participant = null;
            firstName = fName;
            lastName = lName;
            contactUrl = url;
            contactImgUrl = new Uri(url, UriKind.Relative);
        }

        /// <summary>
        /// Method to find whether this spotlight participant is local contact or not.
        /// </summary>
        /// <returns> True - local contact participant, False - search/non-local contact participant.</returns>
        public bool IsContact()
        {
            // True only for instances made by the first and third constructors, the ones that take
            // an IContact.
            return localContactParticipant != null;
        }

        public string GetDisplayName()
        {
            // participant is null for the contact-only and name-based constructors, so the name is
            // built from the stored first and last names for them.
            if (participant == null)
            {
                // Trim drops the joining space when one name is empty: first name "" and last name
                // "Smith" give " Smith", which becomes "Smith".
                return (firstName + " " + lastName).Trim();
            }

            return participant.DisplayName;
        }

        public string GetParticipantUriString()
        {
            // Needs an instance built with a session participant; the contact-only and name-based
            // constructors leave participant null.
            return participant.Uri;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.CurrentUICulture, "Participant URL={0}, Last Name={1}, First Name={2}", contactUrl, lastName, firstName);
        }

        public Uri GetContactImageUri()
        {
            return contactImgUrl;
        }

        /// <summary>
        /// Returns the same field as GetLocalContact, which is null unless a contact was passed in.
        /// </summary>
        public IContact GetContactReference()
        {
            return localContactParticipant;
        }

        public IContact GetLocalContact()
        {
            return localContactParticipant;
        }
    }
}
