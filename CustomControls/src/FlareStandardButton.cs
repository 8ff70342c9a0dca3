using System.Windows.Controls;

namespace CustomControls
{
    /// <summary>
    /// The standard dialog button.
    /// </summary>
    public class FlareStandardButton : Button
    {
        public FlareStandardButton()
        {
            MinWidth = 75;
            Margin = new System.Windows.Thickness(4);
        }
    }
}
