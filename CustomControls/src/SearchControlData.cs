using System.Windows.Input;

namespace CustomControls
{
    /// <summary>
    /// Parameter of the search activate and cancel commands: the key that started the search and
    /// whether the search box stays active after a cancel.
    /// </summary>
    public class SearchControlData
    {
        public Key Key { get; set; }

        public ModifierKeys ModifierKey { get; set; }

        public bool KeepActive { get; set; }
    }
}
