using DalteRix.Modules.Common.Events.EventArgs;
using DalteRix.Modules.Views.Common.Utilities;
using Microsoft.Practices.Prism.Events;

namespace DalteRix.Modules.Views.Common.Events
{
    /// <summary>Asks the shell to restore, show and activate itself.</summary>
    public class ActivateShellRequestedEvent : CompositePresentationEvent<object>
    {
    }

    /// <summary>Asks the shell to show itself at its saved position.</summary>
    public class ShowShellRequestedEvent : CompositePresentationEvent<object>
    {
    }

    /// <summary>Asks the shell to close.</summary>
    public class ShutdownRequestedEvent : CompositePresentationEvent<object>
    {
    }

    /// <summary>Asks the shell to show or close the startup screen, optionally with a message.</summary>
    public class StartupScreenRequestedEvent : CompositePresentationEvent<WindowProperties>
    {
    }

    /// <summary>Asks the shell to hide itself and show or close the shutdown screen.</summary>
    public class ShutdownScreenRequestedEvent : CompositePresentationEvent<WindowProperties>
    {
    }

    /// <summary>Published when the shell has been activated.</summary>
    public class ShellActivatedEvent : CompositePresentationEvent<object>
    {
    }

    /// <summary>Published once the shell window is loaded and its messages are tracked.</summary>
    public class ShellLoadedEvent : CompositePresentationEvent<object>
    {
    }

    /// <summary>Asks the shell to come to the front.</summary>
    public class BringToFrontShellEvent : CompositePresentationEvent<object>
    {
    }

    /// <summary>Published for a key press that is an application shortcut or a dial tone.</summary>
    public class ApplicationKeyboardShortcutEnteredEvent : CompositePresentationEvent<TextInputData>
    {
    }

    /// <summary>Asks the fan to select the contacts tab.</summary>
    public class ContactTabSelectionRequestEvent : CompositePresentationEvent<bool>
    {
    }

    /// <summary>Published when the settings window is requested.</summary>
    public class ImmersiveSettingsRequestedEvent : CompositePresentationEvent<bool>
    {
    }

    /// <summary>Enables (true) or disables the confirm button of the change password view.</summary>
    public class ChangePasswordEnableConfirmButtonEvent : CompositePresentationEvent<bool>
    {
    }

    /// <summary>Shows (true) or leaves the forced change password view.</summary>
    public class ForceChangePasswordSettingsRequestedEvent : CompositePresentationEvent<bool>
    {
    }

    /// <summary>Published after the password was changed.</summary>
    public class PasswordChangedEvent : CompositePresentationEvent<object>
    {
    }

    /// <summary>Published when the user starts an outgoing call that has no session yet.</summary>
    public class StartingNewConversationEvent : CompositePresentationEvent<StartingNewConversationArgs>
    {
    }
}
