using System.Windows.Input;

namespace DalteRix.Modules.WidgetModules.DialogWidget.Entities
{
    /// <summary>
    /// A button of a confirmation dialog: its text and the command it runs. The command gets the
    /// dialog as parameter and closes it itself.
    /// </summary>
    public class ActionButtonAttributes
    {
        public string Name { get; set; }

        public ICommand Action { get; set; }
    }
}
