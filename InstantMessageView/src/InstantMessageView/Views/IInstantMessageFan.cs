/*
 * Lets a view expose and replace the fan view model it presents.
 */
using InstantMessageView.ViewModels;

namespace InstantMessageView.Views
{
    public interface IInstantMessageFan
    {
        //
        // Properties
        //

        IInstantMessageFanViewModel Model { get; set; }
    }
}
