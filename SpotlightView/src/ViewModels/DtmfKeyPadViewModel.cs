namespace SpotlightView.ViewModels
{
    using System;
    using System.Globalization;
    using System.Text;
    using System.Windows;
    using Flare.Framework.Core;
    using Flare.Framework.Enums;
    using Flare.Framework.Interfaces;
    using Flare.FlarePolicy.Enums;
    using Flare.SessionService.Enums;
    using Flare.SessionService.Interfaces;
    using Microsoft.Practices.Prism.Events;
    using SpotlightView.Enums;
    using SpotlightView.CustomControl;

    /// <summary>
    /// The Dtmf Dialing Keypad
    /// </summary>
    public class DtmfKeyPadViewModel : Framework.Base.ViewModelBase
    {
        /// <summary>
        /// Indicates the maximum displayable digits.
        /// </summary>
        private const int MaximumDisplayableDigits = 14;
        
        /// <summary>
        /// Represents whether or not the DTMF Keypad will be shown.
        /// </summary>
        private bool isVisible;

        /// <summary>
        /// Represents whether or not the Dial Keypad can be shown.
        /// </summary>
        private bool canShowDialPad;

        /// <summary>
        /// Indicates whether or not the Redial key can be enabled.
        /// </summary>
        private bool canEnableRedialKey;

        /// <summary>
        /// Indicates whether or not the Calling keys can be enabled.
        /// </summary>
        private bool canEnableCallingKeys = true;

        /// <summary>
        /// Indicates whether or not the Add Participant key can be enabled.
        /// </summary>
        private bool canEnableAddParticipantKey;

        /// <summary>
        /// Indicates whether or not the Dialpad Mode is applicable for the keypad display.
        /// </summary>
        private bool isDialPadMode;

        /// <summary>
        /// Indicates whether or not the Dialpad Video Mode is applicable for the keypad display.
        /// </summary>
        private bool isDialPadVideoMode;

        /// <summary>
        /// Indicates whether or not the DTMF keypad is in Focus.
        /// </summary>
        private bool isFocused;

        /// <summary>
        /// Indicates whether or not the Keypad Control's Entry should be Focused (with blinking cursor).
        /// </summary>
        private bool isDialPadEntryFocused;

        /// <summary>
        /// Indicates whether or not the Mode was shifted to Keypad from Dialpad.
        /// </summary>
        private bool hasShiftedToKeypadFromDialPadMode;

        /// <summary>
        /// Indicates whether or not the Mode was shifted to Keypad from Dialpad Video.
        /// </summary>
        private bool hasShiftedToKeypadFromDialPadVideoMode;

        /// <summary>
        /// The input text to be displayed.
        /// </summary>
        private string displayText;

        /// <summary>
        /// Data of the Input Text.
        /// </summary>
        private StringBuilder userInputText = new StringBuilder();

        /// <summary>
        /// Mode that is used in last composed dialing.
        /// </summary>
        private DialingMode lastModeUsed = DialingMode.DialPad;

        /// <summary>
        /// Number that is to be redialed.
        /// </summary>
        private string lastDialed = string.Empty;

        /// <summary>
        /// Called when the Call button of the keypad is clicked
        /// </summary>
        public event EventHandler<DataEventArgs<Tuple<CallingMode, string>>> CallClicked;

        /// <summary>
        /// Called when the Add Participant button of the keypad is clicked
        /// </summary>
        public event EventHandler<DataEventArgs<Tuple<CallingMode, string>>> AddParticipantClicked;

        /// <summary>
        /// Relay Command for Close Button.
        /// </summary>
        private RelayCommand closeCommand;

        /// <summary>
        /// Relay Command for Digit Pressed.
        /// </summary>
        private RelayCommand digitPressedCommand;

        /// <summary>
        /// Relay Command for Redial Button.
        /// </summary>
        private RelayCommand redialCommand;

        /// <summary>
        /// Relay Command for Dial Button.
        /// </summary>
        private RelayCommand callCommand;

        /// <summary>
        /// Relay Command for AddParticipant Button.
        /// </summary>
        private RelayCommand addParticipantCommand;

        /// <summary>
        /// Relay Command for Backspace Button.
        /// </summary>
        private RelayCommand backspaceCommand;

        /// <summary>
        /// Relay Command for Paste button.
        /// </summary>
        private RelayCommand pasteCommand;

        /// <summary>
        /// Relay Command for focusable DialPad entry.
        /// </summary>
        private RelayCommand handleFocusLostOnPressingSpecificKeysCommand;

        /// <summary>
        /// Session Service.
        /// </summary>
        private ISessionService sessionService;

        /// <summary>
        /// The session object opened on the main spotlights.
        /// </summary>
        private IFlareSession sessionInMainSpotlight;

        /// <summary>
        /// The FlareClientLogger.
        /// </summary>
        private ILogger logger;

        /// <summary>
        /// Gets the string representation of the entered user input text.
        /// </summary>
        private string UserInputText
        {
            get
            {
                // The builder holds every character entered, including those beyond the display
                // limit; callers dial with this full string while DisplayText shows only the tail.
                return Convert.ToString(this.userInputText, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Indicates whether or not this Dialing will be launched on an active session.
        /// </summary>
        private bool IsOpenedOnAnActiveSession { get; set; }

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether or not if the Dialping Keypad is visible.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }

            set
            {
                if (this.isVisible != value)
                {
                    this.isVisible = value;
                    // Notification fires only on an actual change, so repeated assignments of the
                    // same value raise no binding updates.
                    this.NotifyOfPropertyChanged(() => this.IsVisible);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the Dial Pad can be shown.
        /// </summary>
        public bool CanShowDialPad
        {
            get
            {
                return this.canShowDialPad;
            }

            set
            {
                if (this.canShowDialPad != value)
                {
                    this.canShowDialPad = value;
                    this.NotifyOfPropertyChanged(() => this.CanShowDialPad);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the Redial Key can be enabled..
        /// </summary>
        public bool CanEnableRedialKey
        {
            get
            {
                return this.canEnableRedialKey;
            }

            set
            {
                if (this.canEnableRedialKey != value)
                {
                    this.canEnableRedialKey = value;
                    this.NotifyOfPropertyChanged(() => this.CanEnableRedialKey);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the Calling Keys Clear, Backspace and Call can be enabled..
        /// </summary>
        public bool CanEnableCallingKeys
        {
            get
            {
                return this.canEnableCallingKeys;
            }

            set
            {
                if (this.canEnableCallingKeys != value)
                {
                    this.canEnableCallingKeys = value;
                    this.NotifyOfPropertyChanged(() => this.CanEnableCallingKeys);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the Add Key can be enabled.
        /// </summary>
        public bool CanEnableAddParticipantKey
        {
            get
            {
                return this.canEnableAddParticipantKey;
            }

            set
            {
                if (this.canEnableAddParticipantKey != value)
                {
                    this.canEnableAddParticipantKey = value;
                    this.NotifyOfPropertyChanged(() => this.CanEnableAddParticipantKey);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the Dialpad mode is applicable for the Keypad.
        /// </summary>
        public bool IsDialPadMode
        {
            get
            {
                return this.isDialPadMode;
            }

            set
            {
                if (this.isDialPadMode != value)
                {
                    this.isDialPadMode = value;
                    this.NotifyOfPropertyChanged(() => this.IsDialPadMode);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the Dialpad Video mode is applicable for the Keypad.
        /// </summary>
        public bool IsDialPadVideoMode
        {
            get
            {
                return this.isDialPadVideoMode;
            }

            set
            {
                if (this.isDialPadVideoMode != value)
                {
                    this.isDialPadVideoMode = value;
                    this.NotifyOfPropertyChanged(() => this.IsDialPadVideoMode);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not it is in Focus.
        /// </summary>
        public bool IsFocused
        {
            get
            {
                return this.isFocused;
            }

            set
            {
                if (this.isFocused != value)
                {
                    this.isFocused = value;
                    this.NotifyOfPropertyChanged(() => this.IsFocused);
                    // Losing focus closes the keypad, which also drops the session binding and the
                    // active-session flag through FadeOutDtmfKeyPad.
                    if (!this.isFocused)
                    {
                        this.FadeOutDtmfKeyPad();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not PalDialpadEntry control should be in Focus.
        /// </summary>
        public bool IsDialPadEntryFocused
        {
            get
            {
                return this.isDialPadEntryFocused;
            }

            set
            {
                if (this.isDialPadEntryFocused != value)
                {
                    this.isDialPadEntryFocused = value;
                    this.NotifyOfPropertyChanged(() => this.IsDialPadEntryFocused);
                }
            }
        }

        /// <summary>
        /// Denotes if the Mode was shifted to Keypad from Dialpad.
        /// </summary>
        public bool HasShiftedToKeypadFromDialPadMode
        {
            get
            {
                return this.hasShiftedToKeypadFromDialPadMode;
            }

            set
            {
                if (this.hasShiftedToKeypadFromDialPadMode != value)
                {
                    this.hasShiftedToKeypadFromDialPadMode = value;
                    this.NotifyOfPropertyChanged(() => this.HasShiftedToKeypadFromDialPadMode);
                }
            }
        }

        /// <summary>
        /// Denotes if the Mode was shifted to Keypad from Dialpad Video.
        /// </summary>
        public bool HasShiftedToKeypadFromDialPadVideoMode
        {
            get
            {
                return this.hasShiftedToKeypadFromDialPadVideoMode;
            }

            set
            {
                if (this.hasShiftedToKeypadFromDialPadVideoMode != value)
                {
                    this.hasShiftedToKeypadFromDialPadVideoMode = value;
                    this.NotifyOfPropertyChanged(() => this.HasShiftedToKeypadFromDialPadVideoMode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the string that will be displayed in the PalDialPad TextBlock
        /// </summary>
        public string DisplayText
        {
            get
            {
                return this.displayText;
            }

            set
            {
                if (this.displayText != value)
                {
                    this.displayText = value;
                    this.NotifyOfPropertyChanged(() => this.DisplayText);
                }
            }
        }
        #endregion Properties

        #region Declaration

        #region RelayCommands
        /// <summary>
        /// A command for Close button
        /// </summary>
        public RelayCommand CloseCommand
        {
            get
            {
                return this.closeCommand ?? (this.closeCommand = new RelayCommand(commandParam => this.FadeOutDtmfKeyPad()));
                    
            }
        }

        /// <summary>
        /// A command for a digit entered.
        /// </summary>
        public RelayCommand DigitPressedCommand
        {
            get
            {
                // The command is created lazily on first access and reused afterwards, so bindings
                // always see the same instance.
                return this.digitPressedCommand ?? (this.digitPressedCommand = new RelayCommand(commandParam =>
                    {
                        var sessionDigit = (SessionDigit)commandParam;
                        switch (sessionDigit)
                        {
                            case SessionDigit.Zero:
                            case SessionDigit.One:
                            case SessionDigit.Two:
                            case SessionDigit.Three:
                            case SessionDigit.Four:
                            case SessionDigit.Five:
                            case SessionDigit.Six:
                            case SessionDigit.Seven:
                            case SessionDigit.Eight:
                            case SessionDigit.Nine:
                                // Digits rely on the SessionDigit values Zero to Nine matching
                                // their numeric value, so for example SessionDigit.Seven becomes
                                // the text "7".
                                this.DigitAction(Convert.ToInt32(sessionDigit, CultureInfo.CurrentCulture).ToString(CultureInfo.CurrentCulture), sessionDigit);
                                break;
                            case SessionDigit.Star:
                                this.DigitAction("*", sessionDigit);
                                break;
                            case SessionDigit.Pound:
                                this.DigitAction("#", sessionDigit);
                                break;
                            case SessionDigit.Plus:
                                this.DigitAction("+", sessionDigit);
                                break;
                            default:
                                // Any other SessionDigit value is ignored, so nothing is appended
                                // or sent.
                                break;
                        }
                    }));
            }
        }

        /// <summary>
        /// A command for Redial button
        /// </summary>
        public RelayCommand RedialCommand
        {
            get
            {
                return this.redialCommand ?? (this.redialCommand = new RelayCommand(commandParam =>
                {
                    this.RedialLastDialedNumber();
                }));
            }
        }

        /// <summary>
        /// A command for Call button.
        /// </summary>
        public RelayCommand CallCommand
        {
            get
            {
                return this.callCommand ?? (this.callCommand = new RelayCommand(commandParam =>
                    {
                        // In KeyPad mode the calling keys are disabled, so the Call command does
                        // nothing while sending touch tones.
                        if (this.CanEnableCallingKeys)
                        {
                            // DisplayText is the visible tail of the input; it is empty or blank
                            // exactly when the entered text is, so the check covers the full
                            // input.
                            if (!string.IsNullOrWhiteSpace(this.DisplayText))
                            {                                
                                // Keep last dialed number in a variable
                                // Enable redial key for future use
                                // Close the dialing window.
                                this.FadeOutDtmfKeyPad();
                                this.lastDialed = this.UserInputText;
                                this.CanEnableRedialKey = true;

                                // The mode is recorded before raising the event so a later switch
                                // to KeyPad knows which dialing mode to return to.
                                this.SetLastDialedModeToCurrentMode();                  
                              
                                // The full input is sent, not DisplayText, so numbers longer than
                                // 14 characters are dialed complete.
                                this.OnCallClicked(new DataEventArgs<Tuple<CallingMode, string>>(new Tuple<CallingMode, string>(this.GetCallingModeBasedOnDialPadMode(), this.UserInputText)));
                            }
                            else
                            {
                                // Dialpad is empty
                                // Redial last number.
                                this.RedialLastDialedNumber();
                            }
                        }
                    }));
            }
        }

        /// <summary>
        /// A command for AddParticipant button.
        /// </summary>
        public RelayCommand AddParticipantCommand
        {
            get
            {
                return this.addParticipantCommand ?? (this.addParticipantCommand = new RelayCommand(commandParam =>
                    {
                        if (!string.IsNullOrWhiteSpace(this.DisplayText))
                        {
                            // Do not close the dialing window to enable the user,
                            // to dial one number after another. 
                            this.OnAddParticipantClicked(new DataEventArgs<Tuple<CallingMode, string>>(new Tuple<CallingMode, string>(this.GetCallingModeBasedOnDialPadMode(), (string)this.UserInputText.Clone())));
                            this.ClearDigits();
                        }
                    }));
            }
        }

        /// <summary>
        /// A command for Backspace.
        /// </summary>
        public RelayCommand BackspaceCommand
        {
            get
            {
                return this.backspaceCommand ?? (this.backspaceCommand = new RelayCommand(commandParam =>
                    {
                        // The blank check guarantees at least one character, so removing at Length
                        // - 1 never goes below zero.
                        if (!string.IsNullOrWhiteSpace(this.DisplayText) && this.CanEnableCallingKeys)
                        {
                            this.userInputText.Remove(this.UserInputText.Length - 1, 1);
                            this.DisplayDigits();
                        }
                    }));
            }
        }

        /// <summary>
        /// A command for Paste..
        /// </summary>
        public RelayCommand PasteCommand
        {
            get
            {
                return this.pasteCommand ?? (this.pasteCommand = new RelayCommand(commandParam =>
                    {
                        // Pasted text is appended unfiltered for display, so letters and
                        // separators appear in the field even though only digits, # and * are sent
                        // as tones.
                        this.userInputText.Append(Clipboard.ContainsText() ? Clipboard.GetText() : string.Empty);
                        this.DisplayDigits();

                        // Code to send DTMF keypresses
                        if (this.ActiveMode == DialingMode.KeyPad)
                        {
                            // Trim off characters other than digits, hash (#) and star (*)
                            string strCleanNumber = Clipboard.ContainsText() ? string.Join(string.Empty, System.Text.RegularExpressions.Regex.Split(Clipboard.GetText(), "[^0-9#*]")).Trim() : string.Empty;
                            
                            if (!string.IsNullOrWhiteSpace(strCleanNumber))
                            {
                                // Each remaining character becomes one RequestPressDigit call,
                                // sent in the order it was pasted.
                                foreach (char digit in strCleanNumber.ToCharArray())
                                {
                                    switch (digit.ToString())
                                    {
                                        case "0":
                                        case "1":
                                        case "2":
                                        case "3":
                                        case "4":
                                        case "5":
                                        case "6":
                                        case "7":
                                        case "8":
                                        case "9":
                                            // The character is parsed back to its integer and
                                            // cast, relying on SessionDigit Zero to Nine having
                                            // the values 0 to 9.
                                            this.sessionService.RequestPressDigit(this.SessionInMainSpotlight, (SessionDigit)Convert.ToInt32(digit.ToString(CultureInfo.CurrentCulture), CultureInfo.CurrentCulture));
                                            break;
                                        case "#":
                                            this.sessionService.RequestPressDigit(this.SessionInMainSpotlight, SessionDigit.Pound);
                                            break;
                                        case "*":
                                            this.sessionService.RequestPressDigit(this.SessionInMainSpotlight, SessionDigit.Star);
                                            break;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }));
            }
        }

        /// <summary>
        /// A command for focusable DialPad
        /// </summary>
        public RelayCommand HandleFocusLostOnPressingSpecificKeysCommand 
        {
            get
            {
                return this.handleFocusLostOnPressingSpecificKeysCommand ?? (this.handleFocusLostOnPressingSpecificKeysCommand = new RelayCommand(commandParam =>
                {
                }));
            }
        }
        # endregion RelayCommands

        #endregion Declaration

        /// <summary>
        /// Initializes a new instance of the DtmfKeyPadViewModel class
        /// </summary>
        /// <param name="sessionService">
        /// The instance of the implementation of the session service.
        /// </param>
        public DtmfKeyPadViewModel(ISessionService sessionService)
        {
            // Reset sets IsFocused to true; doing it here, rather than through the field
            // initialiser, keeps the focus-lost fade-out from running during construction.
            this.sessionService = sessionService;
            this.Reset();
        }

        /// <summary>
        /// Gets or sets the Flare Application Variant that Spotlight is applicable for.
        /// </summary>
        public ApplicationVariant FlareVariant { get; set; }

        /// <summary>
        /// Gets or sets DialingMode.
        /// </summary>
        public DialingMode ActiveMode { get; set; }

        /// <summary>
        /// Gets or sets the Flare Logger.
        /// </summary>
        public ILogger FlareLogger
        {
            get
            {
                return this.logger;
            }

            set
            {
                // Only the first non-null logger is kept; later assignments are ignored.
                if (this.logger == null)
                {
                    this.logger = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the active session object opened on the SpotlightView's main session layout.
        /// </summary>
        public IFlareSession SessionInMainSpotlight
        {
            get
            {
                return sessionInMainSpotlight;
            }

            set
            {
                if (sessionInMainSpotlight != value)
                {
                    sessionInMainSpotlight = value;
                    // Setting a non-null session marks the pad as opened on an active session;
                    // setting null leaves the flag unchanged, so FadeOutDtmfKeyPad clears it
                    // explicitly.
                    if (sessionInMainSpotlight != null)
                    {
                        this.IsOpenedOnAnActiveSession = true;
                    }
                }
            }
        }

        /// <summary>
        /// Activates a Dialing Mode when in standalone mode.
        /// </summary>
        /// <param name="mode">
        /// Dialing mode to be used.
        /// </param>
        public void ActivateDialingMode(DialingMode mode)
        {
            switch (mode)
            {
                case DialingMode.DialPad:
                    this.IsDialPadMode = true;
                    this.IsDialPadVideoMode = false;
                    CanEnableCallingKeys = true;
                    CanEnableAddParticipantKey = false;
                    // Redial is offered only once a number has been dialed since the last
                    // ClearRedialCache.
                    CanEnableRedialKey = !string.IsNullOrWhiteSpace(this.lastDialed);
                    this.HasShiftedToKeypadFromDialPadMode = false;
                    this.HasShiftedToKeypadFromDialPadVideoMode = false;
                    break;
                case DialingMode.Video:
                    this.IsDialPadMode = false;
                    this.IsDialPadVideoMode = true;
                    this.CanEnableCallingKeys = true;
                    this.CanEnableAddParticipantKey = false;
                    this.CanEnableRedialKey = !string.IsNullOrWhiteSpace(this.lastDialed);
                    this.HasShiftedToKeypadFromDialPadMode = false;
                    this.HasShiftedToKeypadFromDialPadVideoMode = false;
                    break;
                case DialingMode.KeyPad:
                    // Switching to KeyPad records which dialing mode was used for the last call,
                    // so the view can show the way back to it.
                    switch (this.lastModeUsed)
                    {
                        case DialingMode.DialPad:
                            this.HasShiftedToKeypadFromDialPadMode = true;
                            this.HasShiftedToKeypadFromDialPadVideoMode = false;
                            break;
                        case DialingMode.Video:
                            this.HasShiftedToKeypadFromDialPadMode = false;
                            this.HasShiftedToKeypadFromDialPadVideoMode = true;
                            break;
                        default:
                            break;
                    }

                    this.IsDialPadMode = false;
                    this.IsDialPadVideoMode = false;
                    // In KeyPad mode every key press is sent as a touch tone, so Call, Backspace,
                    // Add and Redial are all disabled.
                    this.CanEnableCallingKeys = false;
                    this.CanEnableAddParticipantKey = false;
                    this.CanEnableRedialKey = false;
                    break;
                default:
                    this.IsDialPadMode = true;
                    this.IsDialPadVideoMode = false;
                    this.CanEnableCallingKeys = true;
                    this.CanEnableAddParticipantKey = false;
                    this.CanEnableRedialKey = !string.IsNullOrWhiteSpace(this.lastDialed);
                    this.HasShiftedToKeypadFromDialPadMode = false;
                    this.HasShiftedToKeypadFromDialPadVideoMode = false;
                    break;
            }

            // ActiveMode is set last so the switch above still sees the previous mode.
            this.ActiveMode = mode;
        }

        /// <summary>
        /// Call when losing focus
        /// </summary>
        public void FadeOutDtmfKeyPad()
        {            
            this.CanShowDialPad = false;
            this.IsVisible = false;
            this.IsDialPadEntryFocused = false;
            this.IsOpenedOnAnActiveSession = false;
            // Clearing the session stops DigitAction and Paste from sending tones until a new
            // session is assigned.
            this.SessionInMainSpotlight = null;
        }

        /// <summary>
        /// Clear the digits displayed in digits.
        /// </summary>
        public void ClearDigits()
        {
            this.userInputText.Clear();
            this.DisplayDigits();
        }

        /// <summary>
        /// Clear redial number.
        /// </summary>
        public void ClearRedialCache()
        {
            // Intentionally an empty string. To make sure that user will key in their own first number.
            // Avoiding redial to act like automating a spam dialing.
            this.lastDialed = string.Empty;

            // Disable Redial Key as there is nothing to redial to.
            this.CanEnableRedialKey = false;
        }

        /// <summary>
        /// Toggles Calling Mode
        /// </summary>
        /// <param name="mode">
        /// Indicates the operation Mode of the Dialpad.
        /// </param>
        public void ToggleMode(CallingMode mode)
        {
            switch (mode)
            {
                case CallingMode.Dial:
                    this.IsDialPadMode = true;
                    this.IsDialPadVideoMode = false;

                    // Add Participant is enabled only when the pad was opened without an active
                    // session and there is at least one character entered.
                    if (!this.IsOpenedOnAnActiveSession && this.UserInputText.Length >= 1)
                    {
                        this.CanEnableAddParticipantKey = true;
                    }

                    this.ActiveMode = DialingMode.DialPad;
                    break;
                case CallingMode.Video:
                    this.IsDialPadMode = false;
                    this.IsDialPadVideoMode = true;

                    if (!this.IsOpenedOnAnActiveSession)
                    {
                        this.CanEnableAddParticipantKey = false;
                    }

                    this.ActiveMode = DialingMode.Video;
                    break;
                // KeyPad only resets the display flags and leaves ActiveMode unchanged, unlike the
                // other two cases.
                case CallingMode.KeyPad:
                default:
                    this.IsDialPadMode = true;
                    this.IsDialPadVideoMode = false;
                    break;        
            }
        }
        
        /// <summary>
        /// Handles the notification when carousel is updated.
        /// </summary>
        /// <param name="spotlightWithUpdatedCarousel">Spotlight with updated carousel.</param>
        public void ProcessCarouselCountChangeNotify(SpotlightViewModel spotlightWithUpdatedCarousel)
        {
            // Only relevant when managing the Hard Phone's Dialing.
            if (this.FlareVariant != ApplicationVariant.HardPhone)
            {
                return;
            }
        
            // The keypad closes once the main spotlight has at least one participant.
            if (SpotlightPositionEnum.Main == spotlightWithUpdatedCarousel.CurrentPosition)
            {
                if (spotlightWithUpdatedCarousel.GetParticipantCount() >= 1)
                {
                    this.FadeOutDtmfKeyPad();
                }
            }
        }

        /// <summary>
        /// Handles the key pressed operation.
        /// </summary>
        /// <param name="digitPressed">Digit pressed.</param>
        public void PressDigit(SessionDigit digitPressed)
        {
            switch (digitPressed)
            {
                case SessionDigit.Zero:
                case SessionDigit.One:
                case SessionDigit.Two:
                case SessionDigit.Three:
                case SessionDigit.Four:
                case SessionDigit.Five:
                case SessionDigit.Six:
                case SessionDigit.Seven:
                case SessionDigit.Eight:
                case SessionDigit.Nine:
                    this.DigitAction(Convert.ToInt32(digitPressed, CultureInfo.CurrentCulture).ToString(CultureInfo.CurrentCulture), digitPressed);
                    break;
                case SessionDigit.Star:
                    this.DigitAction("*", digitPressed);
                    break;
                case SessionDigit.Pound:
                    this.DigitAction("#", digitPressed);
                    break;
                case SessionDigit.Plus:
                    this.DigitAction("+", digitPressed);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Call when the Call button is clicked.
        /// </summary>
        /// <param name="e">
        /// The Called SIP Handle and Call-Type.
        /// </param>
        protected void OnCallClicked(DataEventArgs<Tuple<CallingMode, string>> e)
        {
            var handler = this.CallClicked;
            if (null != handler)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Call when the Add Participant button is clicked.
        /// </summary>
        /// <param name="e">
        /// The SIP Handle to be added as incoming participant.
        /// </param>
        protected void OnAddParticipantClicked(DataEventArgs<Tuple<CallingMode, string>> e)
        {
            var handler = this.AddParticipantClicked;
            if (null != handler)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Perform Reset
        /// </summary>
        private void Reset()
        {
            this.CanEnableRedialKey = false;
            this.CanEnableCallingKeys = true;
            this.CanEnableAddParticipantKey = false;
            this.IsDialPadMode = true;
            this.IsDialPadVideoMode = false;
            this.IsFocused = true;
            this.ActiveMode = DialingMode.DialPad;
        }

        /// <summary>
        /// Helper method that appends the pressed digit to the final input for dialing and displays them appropriately.
        /// </summary>
        /// <param name="displayDigit">
        /// Dialed digit to be appended, to be displayed on the actual input text.
        /// </param>
        /// <param name="sessionDigit">
        /// Dialed SessionDigit item to be transferred to the underlying session in case of composed dialing.
        /// </param>
        private void DigitAction(string displayDigit, SessionDigit sessionDigit)
        {
            this.userInputText.Append(displayDigit);
            this.DisplayDigits();

            // Tones go to the session only when neither dial mode is on, which is the KeyPad
            // state; the digit is still shown in the field either way.
            if (!this.IsDialPadMode && !this.IsDialPadVideoMode)
            {
                var mainSpotlightForSend = this.SessionInMainSpotlight;
                if (mainSpotlightForSend == null)
                {
                    // Without a session in the main spotlight the digit is only displayed and no
                    // tone is sent.
                    return;
                }

                this.sessionService.RequestPressDigit(mainSpotlightForSend, sessionDigit);
            }
        }

        /// <summary>
        /// Displays the digit pressed to the Dtmf Keypad.
        /// </summary>
        private void DisplayDigits()
        {
            if (string.IsNullOrWhiteSpace(this.UserInputText))
            {
                this.CanEnableAddParticipantKey = false;
            }
            else
            {
                // In DialPad and Video modes the Add Participant flag is left as set by
                // ActivateDialingMode or ToggleMode.
                if (this.ActiveMode != DialingMode.DialPad && this.ActiveMode != DialingMode.Video)
                {
                    this.CanEnableAddParticipantKey = !this.IsOpenedOnAnActiveSession;
                }
            }

            // Only the last 14 characters are shown; for example 16 entered characters display as
            // characters 3 to 16, while the full text stays in userInputText.
            this.DisplayText = this.UserInputText.Length < DtmfKeyPadViewModel.MaximumDisplayableDigits ? this.UserInputText : this.UserInputText.Substring(this.UserInputText.Length - DtmfKeyPadViewModel.MaximumDisplayableDigits);
        }

        /// <summary>
        /// Sets the last Dialed mode.
        /// </summary>
        private void SetLastDialedModeToCurrentMode()
        {
            if (this.IsDialPadMode)
            {
                this.lastModeUsed = DialingMode.DialPad;
            }
            else if (this.IsDialPadVideoMode)
            {
                this.lastModeUsed = DialingMode.Video;
            }
            else
            {
                // This would have been the KeyPad; which does not have relevance in these dialings.
                // Default to Dialpad.
                this.lastModeUsed = DialingMode.DialPad;
            }
        }

        /// <summary>
        /// Gets the calling mode (in order to pass it along in the call clicked event args) based on the mode the dialpad is active on.
        /// </summary>
        private CallingMode GetCallingModeBasedOnDialPadMode()
        {
            if (this.IsDialPadMode)
            {
                return CallingMode.Dial;
            }
            else if (this.IsDialPadVideoMode)
            {
                return CallingMode.Video;
            }
            else
            {
                // Defaulting back to dial as a Fail-Safe.
                return CallingMode.Dial;
            }
        }

        /// <summary>
        /// Redial the last dialpad session.
        /// </summary>
        private void RedialLastDialedNumber()
        {
            // Replace the field with the last dialed number.
            this.userInputText.Clear().Append(this.lastDialed);
            this.DisplayDigits();
        }
    }
}
