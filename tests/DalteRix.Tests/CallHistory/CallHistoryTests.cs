using System;
using System.Collections.Generic;
using CallHistoryView.ViewModels;
using Flare.CallHistory.Interfaces;
using Flare.CallHistoryService.Interfaces;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.InstantMessage.Interfaces;
using Flare.SessionService.Interfaces;
using Moq;
using Xunit;

namespace DalteRix.Tests.CallHistory
{
    /// <summary>
    /// The call history fan's view model. Its entries (CallHistoryItemViewModel) build context
    /// menus of PresentationCore types, so under Mono only the fan without entries runs.
    /// </summary>
    public class CallHistoryTests
    {
        [Fact]
        public void AResetFanNoLongerFollowsTheService()
        {
            var history = new Mock<ICallHistoryService>();
            var entries = new List<IHistoryItem>();
            history.Setup(h => h.CallHistoryItems).Returns(() => new List<IHistoryItem>(entries));
            var fan = new CallHistoryFanViewModel(history.Object, new Mock<ISessionService>().Object, new Mock<IConfigurationService>().Object,
                new Mock<IInstantMessageWindowManager>().Object, new Mock<IEmailSender>().Object);

            fan.Reset();
            entries.Add(new Mock<IHistoryItem>().Object);
            history.Raise(h => h.HistoryReady += null, EventArgs.Empty);

            Assert.Empty(fan.HistoryItems);
        }
    }
}
