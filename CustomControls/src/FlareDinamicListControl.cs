using System.Windows.Controls;

namespace CustomControls
{
    /// <summary>
    /// Shows its items one above the other (e.g. a sort combo box and its label).
    /// </summary>
    public class FlareDinamicListControl : ItemsControl
    {
    }
}
