using Flare.Framework.Enums;

namespace DalteRix.Modules.Views.Common.Events
{
    /// <summary>
    /// Payload of ApplicationKeyboardShortcutEnteredEvent: the shortcut entered, or None with the
    /// dial tone in Text.
    /// </summary>
    public class TextInputData
    {
        public ApplicationKeyboardShortcuts KeyboardShortcut { get; set; }

        public string Text { get; set; }
    }
}
