namespace DalteRix.Modules.WidgetModules.DialogWidget.Templates
{
    /// <summary>
    /// A dialog with a subject, a message and one button; its templates name the kind of message
    /// that OpenInformationDialog shows.
    /// </summary>
    public abstract class MessageDialog : DialogBase
    {
    }
}
