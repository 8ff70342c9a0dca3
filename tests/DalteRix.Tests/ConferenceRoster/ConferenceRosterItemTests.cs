/*
 * Builds roster entries over Moq mocks of IConferenceParticipant and checks the status text and
 * icons they derive. The Participant helper sets a state and the name "Ann Lee". Tests add further
 * setups either before building the entry or after it, and in the second case raise
 * PropertyChanged so the entry recomputes from the mock.
 */
using System.ComponentModel;
using ConferenceRosterView.ViewModels;
using DalteRix.Client.Library.Enumerations;
using Flare.Framework.Enums;
using Flare.SessionService.Interfaces;
using Moq;
using Xunit;

namespace DalteRix.Tests.ConferenceRoster
{
    /// <summary>
    /// Roster entries of a conference. The roster's participant commands (silence, drop, promote)
    /// live in ConferenceViewModelState, which builds a CollectionViewSource (PresentationFramework)
    /// and so does not run under Mono; the entries' own rules do.
    /// </summary>
    public class ConferenceRosterItemTests
    {
        [Fact]
        public void AParticipantNotYetConnectedShowsItsStateBeforeItsRole()
        {
            var participant = Participant(ParticipationState.Queued);
            participant.Setup(p => p.IsModerator).Returns(true);

            var item = new ConferenceRosterItemViewModel(false, participant.Object);

            // While queued, the participant's state wins over its moderator role, in both the text
            // and the icon.
            Assert.Equal("Queued", item.StatusText);
            Assert.Equal(FlareIconType.In_Queue, item.RoleIcon);
        }

        [Fact]
        public void AConnectedModeratorWhoIsAlsoPresenterShowsAsModerator()
        {
            var participant = Participant(ParticipationState.Connected);
            participant.Setup(p => p.IsModerator).Returns(true);
            participant.Setup(p => p.IsPresenter).Returns(true);

            // A participant who is both moderator and presenter is shown by the moderator role.
            var item = new ConferenceRosterItemViewModel(false, participant.Object);

            Assert.Equal("Moderator", item.StatusText);
            Assert.Equal(FlareIconType.Conference_Moderator, item.RoleIcon);
        }

        [Fact]
        public void AChangeOfTheParticipantRecomputesTheEntry()
        {
            var participant = Participant(ParticipationState.Connected);
            participant.Setup(p => p.IsLocalUser).Returns(true);
            var item = new ConferenceRosterItemViewModel(false, participant.Object);
            // A connected local user who is not muted shows the listening microphone.
            Assert.Equal(FlareIconType.Mic_Listening, item.CallChannelIcon);

            // The new setups are only read when the entry recomputes. Raising PropertyChanged for
            // "IsMuted" alone also refreshes the status text, so one notification recomputes the
            // whole entry.
            participant.Setup(p => p.IsMuted).Returns(true);
            participant.Setup(p => p.ParticipationState).Returns(ParticipationState.Disconnected);
            participant.Raise(p => p.PropertyChanged += null, new PropertyChangedEventArgs("IsMuted"));

            Assert.Equal(FlareIconType.Mic, item.CallChannelIcon);
            Assert.Equal("Disconnected", item.StatusText);
        }

        [Fact]
        public void TwoSpacesBetweenTheNamesStillIndexByTheLastName()
        {
            var participant = Participant(ParticipationState.Queued);
            // The double space does not yield an empty name part. The index character is still
            // taken from the last name, giving 'L'.
            participant.Setup(p => p.DisplayName).Returns("Ann  Lee");

            var item = new ConferenceRosterItemViewModel(false, participant.Object);

            Assert.Equal('L', item.FirstCharacter);
        }

        /// <summary>
        /// A loose Moq mock returns defaults for members that are not set up, so IsLocalUser,
        /// IsMuted, IsModerator and IsPresenter read false unless a test sets them.
        /// </summary>
        private static Mock<IConferenceParticipant> Participant(ParticipationState state)
        {
            var participant = new Mock<IConferenceParticipant>();
            participant.Setup(p => p.ParticipationState).Returns(state);
            participant.Setup(p => p.DisplayName).Returns("Ann Lee");
            return participant;
        }
    }
}
