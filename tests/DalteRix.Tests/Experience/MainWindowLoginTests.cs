using System;
using System.Collections.Generic;
using System.Linq;
using DalteRix.Client.Library.Enumerations;
using DalteRix.Shell;
using DalteRix.Tests.Session;
using EngineStandIn;
using Flare.ConfigurationService.Interfaces;
using Flare.Framework.Interfaces;
using Flare.LoginService.Enums;
using Flare.LoginService.Interfaces;
using Flare.PresenceService.Interfaces;
using Flare.SessionService.Interfaces;
using MainFlareView.Enums;
using MainFlareView.ViewModels;
using SparkManager;
using Unity;
using Xunit;

namespace DalteRix.Tests.Experience
{
    /// <summary>
    /// Log-in, log-out and own presence (jobs 2, 3, 6) from MainWindow's drop-downs: the log-in
    /// drop-down's and the presence button's view models, joined as MainWindow.StartInitialization
    /// joins them, over the services of the second program's start and the engine stand-in. The
    /// controls themselves are WPF; their buttons and menu bind the commands used here. MainWindow
    /// hands the presence service to the button's view model before the log-in; here it is handed
    /// on only where the presence service is used and after the log-in, since the view model's
    /// handler of the presence server's status, which the log-in reports, shows a message box
    /// through WPF, which Mono cannot run.
    /// </summary>
    [Collection("ServiceLocator")]
    public class MainWindowLoginTests : IDisposable
    {
        private readonly StandIn standIn = new StandIn(AppDomain.CurrentDomain.BaseDirectory);
        private readonly SparkEngine engine;
        private readonly List<BaseMessage> received = new List<BaseMessage>();
        private readonly ILoginService login;
        private readonly LogInDropDownViewModel dropDown;
        private readonly PresenceButtonViewModel presenceButton;
        private readonly IPresenceService presence;
        private readonly List<Flare.LoginService.CustomEventArgs.LoginStatusEventArgs> changes = new List<Flare.LoginService.CustomEventArgs.LoginStatusEventArgs>();

        public MainWindowLoginTests()
        {
            IUnityContainer container = MainWindowStartTests.Start(MainWindowStartTests.Catalogue()).Container;
            this.standIn.Start(0);
            this.engine = (SparkEngine)container.Resolve<IEngine>();
            this.engine.Port = this.standIn.Port;
            this.engine.MessageReceived += (sender, e) => this.received.Add(e.msg);
            // What SparkService does once the engine runs.
            this.engine.Start(new RegisterApplicationRequest { applicationName = "Galdevia Communicator" });
            IConfigurationService config = container.Resolve<IConfigurationService>();
            this.login = container.Resolve<ILoginService>();
            ILogger logger = container.Resolve<ILogger>();
            // MainWindow's constructor takes the session service and makes the drop-down before it is
            // loaded; both follow the settings that the configuration service's start reports.
            container.Resolve<ISessionService>();
            this.dropDown = new LogInDropDownViewModel(this.login, logger, config);
            // PresenceButton makes its view model with a PresenceDataModel (internal to MainFlareView).
            this.presenceButton = new PresenceButtonViewModel { PresenceDataModel = (IPresence)Activator.CreateInstance(typeof(PresenceButtonViewModel).Assembly.GetType("MainFlareView.ViewModels.PresenceDataModel"), true) };
            this.dropDown.PresenceViewModel = this.presenceButton;
            this.presence = container.Resolve<IPresenceService>();
            this.presenceButton.LoggerService = logger;
            this.presenceButton.LoginDropDownViewModel = this.dropDown;
            // MainWindow's handlers, with the password box's text and no active call.
            this.dropDown.LoginAction += source => this.dropDown.Login("pw");
            this.dropDown.LogoutAction += source => this.dropDown.Logout();
            this.login.LoginStatusChanged += (sender, e) => this.changes.Add(e);
            config.Start("en");
            Assert.True(SessionHarness.PumpUntil(() => this.login.CurrentState == LoginState.Ready));
        }

        [Fact]
        public void LoginButtonLogsInTheExtensionTyped()
        {
            this.dropDown.Extension = " 2001 ";
            Assert.True(this.dropDown.IsLoginAllowed);
            // MainWindow completes its start on the first change, the one that leaves Logout.
            Assert.Equal(LoginState.Logout, this.changes.First().PreviousState);

            this.dropDown.LoginCommand.Execute(null);

            Assert.True(SessionHarness.PumpUntil(() => this.dropDown.IsLogoutAllowed));
            Assert.True(this.login.IsLoggedIn);
            Assert.Equal("2001", this.dropDown.Extension);
            Assert.False(this.dropDown.IsLoginAllowed);
        }

        [Fact]
        public void LogoutButtonSendsAChangedNoteAndLogsOut()
        {
            this.dropDown.Extension = "2001";
            this.dropDown.LoginCommand.Execute(null);
            Assert.True(SessionHarness.PumpUntil(() => this.dropDown.IsLogoutAllowed));
            this.presenceButton.PresenceService = this.presence;

            this.dropDown.LogoutCommand.Execute("Back at three");

            Assert.True(SessionHarness.PumpUntil(() => this.login.CurrentState == LoginState.Ready && this.dropDown.IsLoginAllowed));
            // So MainWindow shows the log-in again instead of completing its start a second time.
            Assert.NotEqual(LoginState.Logout, this.changes.Last().PreviousState);
            Assert.True(SessionHarness.PumpUntil(() => this.received.OfType<SetPresenceNoteResponse>().Any()));
            Assert.Equal("Back at three", this.presenceButton.PresenceDataModel.PresenceMessage);
        }

        [Fact]
        public void PresenceMenuItemSetsTheOwnPresence()
        {
            this.presenceButton.PresenceService = this.presence;

            this.dropDown.SelectedMenuItem = this.dropDown.PresenceMenuItems.Single(item => item.PresenceState == PresenceMenuItemState.Busy);

            Assert.True(SessionHarness.PumpUntil(() => this.received.OfType<SetPresenceAvailabilityResponse>().Any()));
            Assert.Equal(UserPresenceState.Busy, this.presenceButton.PresenceDataModel.PresenceState);
            Assert.False(this.presenceButton.PresenceDataModel.IsCalculated);
        }

        public void Dispose()
        {
            this.engine.Stop();
            this.standIn.Stop();
        }
    }
}
