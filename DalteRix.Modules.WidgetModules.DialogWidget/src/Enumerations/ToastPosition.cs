namespace DalteRix.Modules.WidgetModules.DialogWidget.Enumerations
{
    /// <summary>
    /// The corner of the work area where a toast opens.
    /// </summary>
    public enum ToastPosition
    {
        TopRight,
        BottomRight
    }
}
