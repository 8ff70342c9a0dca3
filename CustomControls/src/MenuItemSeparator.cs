namespace CustomControls
{
    /// <summary>
    /// A separator line between context menu entries.
    /// </summary>
    public class MenuItemSeparator : MenuItemModelBase
    {
    }
}
