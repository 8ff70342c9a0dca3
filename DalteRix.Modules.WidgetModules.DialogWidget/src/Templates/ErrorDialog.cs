namespace DalteRix.Modules.WidgetModules.DialogWidget.Templates
{
    /// <summary>
    /// Reports an error; one button closes it.
    /// </summary>
    public class ErrorDialog : MessageDialog
    {
    }
}
