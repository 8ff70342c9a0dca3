using System;
using System.Collections.Generic;

namespace SpotlightView.BusinessEntities
{
    /// <summary>
    /// Contains all the contact properties.
    /// </summary>
    public class ContactVO
    {
        /// <summary>
        /// A plain data holder with no validation. Any property may be null.
        /// </summary>
        private String _contactId;
        /// <summary>
        /// Contact Identifier.
        /// There might be multiple contacts for a given Contact identifier.
        /// </summary>
        public String ContactId
        {
            get { return _contactId; }
            set { _contactId = value; }
        }

        private String _contactUri;
        /// <summary>
        /// Required for Job aids calls.
        /// Uri of the contact to be called.
        /// </summary>
        public String ContactUri
        {
            get { return _contactUri; }
            set { _contactUri = value; }
        }

        private String _contactFirstName;
        public String ContactFirstName
        {
            get { return _contactFirstName; }
            set { _contactFirstName = value; }
        }

        private String _contactLastName;
        public String ContactLastName
        {
            get { return _contactLastName; }
            set { _contactLastName = value; }
        }

        /// <summary>
        /// Each pair holds one contact number with a string key. Keys are not required to be unique
        /// because this is a list rather than a dictionary.
        /// </summary>
        private IList<KeyValuePair<String, String>> _contactNumbers;
        public IList<KeyValuePair<String, String>> ContactNumbers
        {
            get { return _contactNumbers; }
            set { _contactNumbers = value; }
        }
    }
}
