namespace DalteRix.Modules.WidgetModules.DialogWidget.Templates
{
    /// <summary>
    /// The base type that names an information dialog's kind for OpenInformationDialog&lt;T&gt;; the
    /// dialog shown is the same whatever the kind.
    /// </summary>
    public abstract class MessageDialog : DialogBase
    {
    }
}
