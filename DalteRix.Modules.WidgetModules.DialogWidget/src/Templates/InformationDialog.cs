namespace DalteRix.Modules.WidgetModules.DialogWidget.Templates
{
    /// <summary>
    /// Tells the user something; one button closes it.
    /// </summary>
    public class InformationDialog : MessageDialog
    {
    }
}
