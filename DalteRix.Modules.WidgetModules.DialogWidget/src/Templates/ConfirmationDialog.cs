namespace DalteRix.Modules.WidgetModules.DialogWidget.Templates
{
    /// <summary>
    /// Asks the user to confirm: action buttons and a cancel button.
    /// </summary>
    public class ConfirmationDialog : MessageDialog
    {
    }
}
