/*
 * Badge kinds a dialog icon can show, numbered from zero.
 */
namespace CommonViews.Enums
{
    public enum MessageBoxIconBadgeType
    {
        Confirm = 0,
        Warning,
        Question,
        Information,
        NA
    }
}
