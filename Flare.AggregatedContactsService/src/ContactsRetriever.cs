namespace Flare.AggregatedContactsService
{
    using System.Collections.Generic;
    using Flare.AggregatedContactsService.Interfaces;
    using Microsoft.Practices.ServiceLocation;
    using Microsoft.Practices.Unity;

    /// <summary>
    /// Gives the mail program's contacts that the contact retrieval coordinator has fetched.
    /// </summary>
    public static class ContactsRetriever
    {
        public static IEnumerable<IContact> OutlookContacts
        {
            get { return ServiceLocator.Current.GetInstance<IContactRetrievalCoordinator>().OutlookContacts; }
        }
    }

    /// <summary>
    /// Tells pictures that the server generates apart from real ones.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// Pictures served by an ".ashx" handler are avatars the server made, not the contact's own.
        /// </summary>
        public static bool IsAvatar(System.Uri imageUri)
        {
            return imageUri != null && imageUri.OriginalString.EndsWith(".ashx", System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
