/*
 * Turns key presses on a DTMF keypad control into session digits and passes them to the
 * DtmfKeyPadViewModel held in DataContext. The key-down handler asks ConvertKeyToSessionDigit for
 * a digit and calls PressDigit only when one is found. Plain digit and numpad keys map directly,
 * while pound, star and plus are found through a character lookup. A mouse-up on the rectangle
 * sets the view model's IsFocused flag. Both handlers expect DataContext to be a
 * DtmfKeyPadViewModel.
 */
namespace SpotlightView.Views
{
    #region Using Directives

    using System.Windows.Controls;
    using System.Windows.Input;
    using Flare.SessionService.Enums;
    using SpotlightView.ViewModels;
    using SpotlightView.Utility;
    using KeyConverter = SpotlightView.Utility.KeyConverter;

    #endregion Using Directives

    /// <summary>
    /// Interaction logic for DtmfKeyPad.xaml
    /// </summary>
    public partial class DtmfKeyPad : UserControl
    {
        #region Constructor

        public DtmfKeyPad()
        {
            this.InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Sets IsFocused on the view model when the mouse is released over the rectangle; the flag
        /// is not read in this class.
        /// </summary>
        private void Rectangle_PreviewMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            (DataContext as DtmfKeyPadViewModel).IsFocused = true;
            
        }

        private void Dialpad_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {

            SessionDigit? sessionDigit = ConvertKeyToSessionDigit(e);

            if (sessionDigit.HasValue)
            {
                (DataContext as DtmfKeyPadViewModel).PressDigit(sessionDigit.Value);
                // Only recognized keys are marked handled, so any other key keeps routing to other
                // handlers.
                e.Handled = true;
            }

        }


        /// <summary>
        /// Returns the digit for the key, or null when the key or modifier combination has no
        /// mapping.
        /// </summary>
        private SessionDigit? ConvertKeyToSessionDigit(KeyEventArgs e)
        {
            SessionDigit? sessionDigit = null;
            ModifierKeys modifierKeys = e.KeyboardDevice.Modifiers;
            // The match is on the exact modifier set, so combinations such as Ctrl+1 or Shift+Ctrl
            // fall to the default branch and give null.
            switch (modifierKeys)
            {
                case ModifierKeys.None:
                    // convert numeric keys
                    switch (e.Key)
                    {
                        // Top-row and numpad keys give the same digit, so D5 and NumPad5 both give
                        // Key5.
                        case Key.D0:
                        case Key.NumPad0:
                            sessionDigit = SessionDigit.Key0;
                            break;
                        case Key.D1:
                        case Key.NumPad1:
                            sessionDigit = SessionDigit.Key1;
                            break;
                        case Key.D2:
                        case Key.NumPad2:
                            sessionDigit = SessionDigit.Key2;
                            break;
                        case Key.D3:
                        case Key.NumPad3:
                            sessionDigit = SessionDigit.Key3;
                            break;
                        case Key.D4:
                        case Key.NumPad4:
                            sessionDigit = SessionDigit.Key4;
                            break;
                        case Key.D5:
                        case Key.NumPad5:
                            sessionDigit = SessionDigit.Key5;
                            break;
                        case Key.D6:
                        case Key.NumPad6:
                            sessionDigit = SessionDigit.Key6;
                            break;
                        case Key.D7:
                        case Key.NumPad7:
                            sessionDigit = SessionDigit.Key7;
                            break;
                        case Key.D8:
                        case Key.NumPad8:
                            sessionDigit = SessionDigit.Key8;
                            break;
                        case Key.D9:
                        case Key.NumPad9:
                            sessionDigit = SessionDigit.Key9;
                            break;
                        // The numpad operator keys map straight to star and plus without the
                        // character lookup.
                        case Key.Multiply:
                            sessionDigit = SessionDigit.KeyStar;
                            break;
                        case Key.Add:
                            sessionDigit = SessionDigit.KeyPlus;
                            break;
                        default:
                            // Any other unmodified key may still be pound, star or plus, depending
                            // on the character KeyConverter reports for it.
                            sessionDigit = HandleNonNumericKeypadCharacters(e.Key);
                            break;
                    }
                    break;
                // With Shift held, digit keys skip the direct mapping, so Shift+D3 gives KeyPound
                // only if KeyConverter reports '#' for that key.
                case ModifierKeys.Shift:
                    // handle non numeric keypad charachters here
                    sessionDigit = HandleNonNumericKeypadCharacters(e.Key);
                    break;
                default:
                    break;
            }
            return sessionDigit;
        }

        /// <summary>
        /// Checks for pound, then star, then plus, and returns null for any other character.
        /// </summary>
        private static SessionDigit? HandleNonNumericKeypadCharacters(Key key)
        {
            SessionDigit? sessionDigit = null;
            char enteredKey = KeyConverter.GetCharacterFromKeyPressed(key);
            string enteredString = enteredKey.ToString();
            if (enteredString.Contains("#"))
            {
                sessionDigit = SessionDigit.KeyPound;
            }
            else if (enteredString.Contains("*"))
            {
                sessionDigit = SessionDigit.KeyStar;
            }
            else if (enteredString.Contains("+"))
            {
                sessionDigit = SessionDigit.KeyPlus;
            }
            return sessionDigit;
        }
    }
}
