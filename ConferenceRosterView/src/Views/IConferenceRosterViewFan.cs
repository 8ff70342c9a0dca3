/*
 * Lets the fan view's view model be read and replaced through an interface.
 */
using ConferenceRosterView.ViewModels;

namespace ConferenceRosterView.Views
{
    public interface IConferenceRosterViewFan
    {
        IConferenceRosterViewModel ConferenceRosterViewModel
        {
            get;
            set;
        }
    }
}
