using System.Windows.Controls;

namespace DalteRix.Modules.Views.Compact.Fan.Common.Entities
{
    /// <summary>
    /// A selectable row of a fan list. It takes keyboard input itself, so the shell does not
    /// treat keys typed on it as dial tones.
    /// </summary>
    public class FanItemRecord : ListBoxItem
    {
    }
}
