/*
 * Defines the members a roster view binds to: a command fired when the participant list selection
 * changes, the selected roster item, the current conference state, a title and a jump command that
 * takes a string argument.
 */
using Microsoft.Practices.Prism.Commands;
using ConferenceRosterView.Models;
using ConferenceRosterView.Views;
using Flare.Framework.Core;

namespace ConferenceRosterView.ViewModels
{
    public interface IConferenceRosterViewModel
    {
        Flare.Framework.Core.ListViewSelectionChangedCommand<ConferenceRosterItemViewModel> ConferenceParticipantsSelectionChangedCommand
        {
            get;
            set;
        }

        ConferenceRosterItemViewModel SelectedRosterItem
        {
            get;
            set;
        }

        ConferenceViewModelState CurrentConference
        {
            get;
            set;
        }

        string Title { get; set; }
        DelegateCommand<string> JumpCommand { get; set; }
    }
}
