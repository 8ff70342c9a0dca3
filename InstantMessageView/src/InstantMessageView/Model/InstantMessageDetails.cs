namespace InstantMessageView.Model
{
    using System;
    using System.Globalization;

    /// <summary>
    /// The instant message details class.
    /// </summary>
    public class InstantMessageDetails
    {
        /// <summary>
        /// Boolean indicating whether the participant started the instant message communication
        /// </summary>
        private bool isOriginator;

        /// <summary>
        /// A flag to indicate whether the participant name and date can be shown
        /// </summary>
        private bool canShowNameAndDate;

        /// <summary>
        /// A flag to indicate whether the message can be italicized
        /// </summary>
        private bool canItalicizeText;

        /// <summary>
        /// Stores the participant name
        /// </summary>
        private string participantName;

        /// <summary>
        /// Participant address
        /// </summary>
        private string participantAddress;

        /// <summary>
        /// Stores the text message
        /// </summary>
        private string message;

        /// <summary>
        /// Stores the date and time of the instant message
        /// </summary>
        private string dateTimestamp;

        /// <summary>
        /// URI of the user image
        /// </summary>
        private Uri imagePath;

        /// <summary>
        /// Gets or sets a value indicating whether this participant is the one who
        /// started the communication
        /// </summary>
        public bool IsOriginator
        {
            // All properties are plain fields with no checks and accept any value, including null.
            get { return this.isOriginator; }
            set { this.isOriginator = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the name and date of the participant can be shown
        /// </summary>
        public bool CanShowNameAndDate
        {
            get { return this.canShowNameAndDate; }
            set { this.canShowNameAndDate = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the message can be italicized
        /// </summary>
        public bool CanItalicizeText
        {
            get { return this.canItalicizeText; }
            set { this.canItalicizeText = value; }
        }

        /// <summary>
        /// Gets or sets the name of the participant.
        /// </summary>
        public string ParticipantName
        {
            get
            {
                return this.participantName;
            }

            set
            {
                this.participantName = value;
            }
        }

        /// <summary>
        /// Gets or sets the participant address.
        /// </summary>
        public string ParticipantAddress
        {
            get
            {
                return this.participantAddress;
            }

            set
            {
                this.participantAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public string Message
        {
            get
            {
                return this.message;
            }

            set
            {
                this.message = value;
            }
        }

        /// <summary>
        /// Gets or sets the date and time stamp of the message.
        /// </summary>
        public string DateTimestamp
        {
            get
            {
                return this.dateTimestamp;
            }

            set
            {
                // Kept as display text and never parsed, so its format is whatever the caller
                // supplies.
                this.dateTimestamp = value;
            }
        }

        /// <summary>
        /// Gets the name and date stamp.
        /// </summary>
        public string NameAndDate
        {
            // Computed on every read from ParticipantName and DateTimestamp. Nothing raises change
            // notification, so a bound view sees later edits only if it reads again.
            get
            {
                // Empty when CanShowNameAndDate is false, which hides the name line. For example,
                // name "Host" with timestamp "12:05" gives "Host, 12:05". A null name or timestamp
                // leaves its place empty, as in ", 12:05".
                if (this.CanShowNameAndDate)
                {
                    // Both arguments are strings, so the culture does not alter the output.
                    return string.Format(CultureInfo.CurrentUICulture, "{0}, {1}", this.ParticipantName, this.DateTimestamp);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the Image path.
        /// </summary>
        public Uri ImagePath
        {
            get
            {
                return this.imagePath;
            }

            set
            {
                this.imagePath = value;
            }
        }
    }
}
