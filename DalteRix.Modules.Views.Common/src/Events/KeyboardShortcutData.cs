using System.Windows.Input;

namespace DalteRix.Modules.Views.Common.Events
{
    /// <summary>
    /// A key press: the key and the modifier keys held with it.
    /// </summary>
    public class KeyboardShortcutData
    {
        public Key Key { get; set; }

        public ModifierKeys ModifierKey { get; set; }
    }
}
