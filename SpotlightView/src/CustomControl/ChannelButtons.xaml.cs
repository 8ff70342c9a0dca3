using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Flare.ConfigurationService.CustomEventArgs;
using Flare.ConfigurationService.Interfaces;
using Flare.LoginService.Interfaces;
using SpotlightView.CustomControl.Channel_Buttons;
using SparkManager;


namespace SpotlightView.CustomControl
{
    /// <summary>
    /// Interaction logic for ChannelButtons.xaml
    /// </summary>
    public partial class ChannelButtons : UserControl
    {
        #region Private Members

        /// <summary>
        /// This stays null until the ConfigurationService property is assigned, and until then
        /// video can never become interactive.
        /// </summary>
        IConfigurationService configurationService;

        // Member variables set by MouseLeftButton down event.  
        // Indicates the mouse down event was detected.
        // Used by the mouse button up state to see if a full 
        // mouse click ( mouse button down followed by mouse button up) was detected)
        bool callButtonMouseDownDetected = false;
        bool videoButtonMouseDownDetected = false;
        bool collaborationButtonMouseDownDetected = false;
        bool emailButtonMouseDownDetected = false;
        bool imButtonMouseDownDetected = false;

        private ILoginService loginService;
        private bool spotlightOksVideoButton = false;
        /// <summary>
        /// The video button needs both this flag and spotlightOksVideoButton to be true. Both start
        /// false, so video starts inactive once any enablement is computed.
        /// </summary>
        private bool configurationServiceOksVideoButton = false;

        #endregion

        #region Events

        /// <summary>
        /// Raised once per completed left click on an interactive button. Inactive looks have no
        /// mouse handlers, so they never raise it.
        /// </summary>
        public event EventHandler<ChannelButtonEventArgs> ChannelButtonClicked;

        #endregion


        /// <summary>
        /// Constructor
        /// </summary>
        public ChannelButtons()
        {
            // Neither the active nor the inactive grid of a channel sets Visibility in XAML, so
            // both start visible. The active grid is declared later in the same column, so it is
            // drawn on top until EnableButton or DisableButton collapses one of them.
            InitializeComponent();
        }

        public Channel_Buttons.ChannelButtonsViewModel ViewModel
        {
            get
            {
                // A DataContext of any other type throws InvalidCastException, and a null
                // DataContext returns null.
                return (Channel_Buttons.ChannelButtonsViewModel)this.DataContext;
            }
        }


        public IConfigurationService ConfigurationService
        {
            private get { return configurationService; }

            set
            {
                configurationService = value;
                // Both added and updated settings are routed to the same handling, so the first
                // value of UserEnableVideo and every later change both reach the video button.
                configurationService.SettingAdded += ConfigurationService_SettingAdded;
                configurationService.SettingUpdated += ConfigurationService_SettingUpdated;

                // Only the two permission flags are cleared here. The video grids keep their
                // current visibility until EnableButton, DisableButton or a UserEnableVideo
                // setting event recomputes it.
                SetUpVideoManagement();
            }
        }

        /// <summary>
        /// Exposed function to enable the channel buttons (i.e., Call, Video, IM, and Email)
        /// </summary>
        /// <param name="buttonName"></param>
        public void EnableButton(ChannelButton buttonName)
        {
            // Values without a case here, including btnCollaboration, change nothing.
            switch (buttonName)
            {
                case ChannelButton.btnCall:
                    // show the interactive Call button
                    // Hide the inactive Call button
                    Channel_Call.Visibility = Visibility.Visible;
                    // Each channel has an active and an inactive grid in the same column. Exactly
                    // one of the two should be visible, so every switch sets both.
                    Channel_Call_Inactive.Visibility = Visibility.Collapsed;
                    break;
                case ChannelButton.btnVideo:
                    // Spark Client/SpotlightActivities has enabled the button
                    SpotlightOksVideoButton = true;
                    SetVideoButtonEnablement();
                    break;
                case ChannelButton.btnIM:
                    // show the interactive IM button
                    // Hide the inactive IM button
                    Channel_IM.Visibility = Visibility.Visible;
                    Channel_IM_Inactive.Visibility = Visibility.Collapsed;

                    break;
                case ChannelButton.btnEmail:
                    // show the interactive Email button
                    // Hide the inactive Email button
                    Channel_Email.Visibility = Visibility.Visible;
                    Channel_Email_Inactive.Visibility = Visibility.Collapsed;
                    break;
            }
        }

        /// <summary>
        /// Exposed function to disable the channel buttons (i.e., Call, Video, IM, Email, and Collaboration)
        /// </summary>
        /// <param name="buttonName"></param>
        public void DisableButton(ChannelButton buttonName)
        {
            // The collaboration button can be switched to inactive here, but EnableButton has no
            // case that switches it back.
            switch (buttonName)
            {
                case ChannelButton.btnCall:
                    // Hide the interactive Call button
                    // show the inactive Call button
                    Channel_Call.Visibility = Visibility.Collapsed;
                    Channel_Call_Inactive.Visibility = Visibility.Visible;
                    break;
                case ChannelButton.btnVideo:
                    // Spark Client/SpotlightActivities has disabled the button
                    SpotlightOksVideoButton = false;
                    SetVideoButtonEnablement();

                    break;
                case ChannelButton.btnIM:
                    // Hide the interactive IM button
                    // show the inactive IM button
                    Channel_IM.Visibility = Visibility.Collapsed;
                    Channel_IM_Inactive.Visibility = Visibility.Visible;
                    break;
                case ChannelButton.btnEmail:
                    // Hide the interactive Email button
                    // show the inactive Email button
                    Channel_Email.Visibility = Visibility.Collapsed;
                    Channel_Email_Inactive.Visibility = Visibility.Visible;
                    break;
                case ChannelButton.btnCollaboration:
                    // Hide the interactive Collaboration button
                    // show the inactive Collaboration button
                    Channel_Collaboration.Visibility = Visibility.Collapsed;
                    Channel_Collaboration_Inactive.Visibility = Visibility.Visible;
                    break;
            }
        }


        #region UI Event Handlers

        /// <summary>
        /// Select mouse event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelCall_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // indicate mouse button down was detected
            this.callButtonMouseDownDetected = true;

            // Show the smooth highlight for the Call Button
            this.Button_Call_Selected.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Select mouse event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelCall_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Hide the smooth highlight for the Call Button
            this.Button_Call_Selected.Visibility = Visibility.Hidden;

            // check if a mouse down event was detected prior to the mouse up event
            if (this.callButtonMouseDownDetected)
            {
                // publish call channel button
                // pack event args;
                var clickEventArgs = new ChannelButtonEventArgs();
                clickEventArgs.ButtonType = ChannelButton.btnCall;
                // This is reached only when press and release both land on this button's ellipse
                // with no MouseLeave in between. Releasing after dragging off the button, or
                // pressing elsewhere and releasing here, raises no click.
                if (ChannelButtonClicked != null) ChannelButtonClicked(this, clickEventArgs);
            }

            // Clear mouse down event indication
            this.callButtonMouseDownDetected = false;
        }

        /// <summary>
        /// Select mouse event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelCall_MouseLeave(object sender, MouseEventArgs e)
        {
            // Marking leave as handled keeps handlers that do not ask for handled events from also
            // reacting to it.
            e.Handled = true;

            // Hide the smooth highlight for the Call Button
            this.Button_Call_Selected.Visibility = Visibility.Hidden;

            // Hide the mouse hover highlight for the Call Button
            this.Button_Call_Hover.Visibility = Visibility.Hidden;

            // reset mouse detection events
            this.callButtonMouseDownDetected = false;
        }

        /// <summary>
        /// Mouse enter event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelCall_MouseEnter(object sender, MouseEventArgs e)
        {
            // Show the mouse hover highlight for the Call Button
            this.Button_Call_Hover.Visibility = Visibility.Visible;
        }



        /// <summary>
        /// Select mouse event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelVideo_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // indicate mouse button down was detected
            this.videoButtonMouseDownDetected = true;

            // Show the smooth highlight for the Video Button
            this.Button_Video_Selected.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Select mouse event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelVideo_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Hide the smooth highlight for the Video Button
            this.Button_Video_Selected.Visibility = Visibility.Hidden;

            // check if a mouse down event was detected prior to the mouse up event
            if (this.videoButtonMouseDownDetected)
            {
                // publish video channel button
                // pack event args;
                var clickEventArgs = new ChannelButtonEventArgs();
                // Subscribers tell the buttons apart only by ButtonType, because the sender is
                // always this control.
                clickEventArgs.ButtonType = ChannelButton.btnVideo;
                if (ChannelButtonClicked != null) ChannelButtonClicked(this, clickEventArgs);
            }

            // Clear mouse down event indication
            this.videoButtonMouseDownDetected = false;
        }

        /// <summary>
        /// Select mouse event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelVideo_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving also clears the pending press, so a press that drags off the video button
            // never completes a click.
            e.Handled = true;

            // Hide the smooth highlight for the Video Button
            this.Button_Video_Selected.Visibility = Visibility.Hidden;

            // Hide the mouse hover highlight for the Video Button
            this.Button_Video_Hover.Visibility = Visibility.Hidden;

            // reset mouse detection events
            this.videoButtonMouseDownDetected = false;
        }

        /// <summary>
        /// Mouse enter event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelVideo_MouseEnter(object sender, MouseEventArgs e)
        {
            // Show the mouse hover highlight for the Video Button
            this.Button_Video_Hover.Visibility = Visibility.Visible;
        }


        /// <summary>
        /// Select mouse event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelEmail_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // indicate mouse button down was detected
            this.emailButtonMouseDownDetected = true;

            // Show the smooth highlight for the Email Button
            this.Button_Email_Selected.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Select mouse event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelEmail_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Hide the smooth highlight for the Email Button
            this.Button_Email_Selected.Visibility = Visibility.Hidden;

            // check if a mouse down event was detected prior to the mouse up event
            if (this.emailButtonMouseDownDetected)
            {
                // publish email channel button
                // pack event args;
                var clickEventArgs = new ChannelButtonEventArgs();
                clickEventArgs.ButtonType = ChannelButton.btnEmail;
                if (ChannelButtonClicked != null) ChannelButtonClicked(this, clickEventArgs);
            }

            // Clear mouse down event indication
            this.emailButtonMouseDownDetected = false;
        }

        /// <summary>
        /// Select mouse event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelEmail_MouseLeave(object sender, MouseEventArgs e)
        {
            // Same reset as the other buttons. Hover and pressed highlights are both hidden so
            // none stays lit after the pointer leaves.
            e.Handled = true;

            // Hide the smooth highlight for the Email Button
            this.Button_Email_Selected.Visibility = Visibility.Hidden;

            // Hide the mouse hover highlight for the Email Button
            this.Button_Email_Hover.Visibility = Visibility.Hidden;

            // reset mouse detection events
            this.emailButtonMouseDownDetected = false;
        }

        /// <summary>
        /// Mouse enter event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelEmail_MouseEnter(object sender, MouseEventArgs e)
        {
            // Show the mouse hover highlight for the Email Button
            this.Button_Email_Hover.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Select mouse event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelIM_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // indicate mouse button down was detected
            this.imButtonMouseDownDetected = true;

            // Show the smooth highlight for the IM Button
            this.Button_IM_Selected.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Select mouse event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelIM_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Hide the smooth highlight for the IM Button
            this.Button_IM_Selected.Visibility = Visibility.Hidden;

            // check if a mouse down event was detected prior to the mouse up event
            if (this.imButtonMouseDownDetected)
            {
                // publish IM channel button
                // pack event args;
                var clickEventArgs = new ChannelButtonEventArgs();
                clickEventArgs.ButtonType = ChannelButton.btnIM;
                if (ChannelButtonClicked != null) ChannelButtonClicked(this, clickEventArgs);
            }

            // Clear mouse down event indication
            this.imButtonMouseDownDetected = false;
        }

        /// <summary>
        /// Select mouse event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelIM_MouseLeave(object sender, MouseEventArgs e)
        {
            // Same reset as the other buttons. The pending press is dropped so a later release
            // over the IM button does not count as a click.
            e.Handled = true;

            // Hide the smooth highlight for the IM Button
            this.Button_IM_Selected.Visibility = Visibility.Hidden;

            // Hide the mouse hover highlight for the IM Button
            this.Button_IM_Hover.Visibility = Visibility.Hidden;

            // reset mouse detection events
            this.imButtonMouseDownDetected = false;
        }

        /// <summary>
        /// Mouse enter event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelIM_MouseEnter(object sender, MouseEventArgs e)
        {
            // Show the mouse hover highlight for the IM Button
            this.Button_IM_Hover.Visibility = Visibility.Visible;
        }

        private void SetUpVideoManagement()
        {
            SpotlightOksVideoButton = false;
            ConfigurationServiceOksVideoButton = false;
        }

        private void ConfigurationService_SettingAdded(object sender, SettingAddedEventArgs e)
        {
            // Only this exact setting name (an ordinal, case-sensitive string compare) affects the
            // control. All other settings are ignored.
            if (e.SettingName == "UserEnableVideo")
            {
                GetAndSetVideoSetting(e.SettingValue);
            }
        }

        private void ConfigurationService_SettingUpdated(object sender, SettingUpdatedEventArgs e)
        {
            if (e.SettingName == "UserEnableVideo")
            {
                GetAndSetVideoSetting(e.SettingValue);
            }
        }

        private void GetAndSetVideoSetting(Value v)
        {
            // A null value keeps the previous configuration permission, but visibility is still
            // recomputed from the current pair of flags.
            if (v != null)
            {
                ConfigurationServiceOksVideoButton = v.boolValue;
            }

            SetVideoButtonEnablement();
        }

        private void SetVideoButtonEnablement()
        {
            // Video turns interactive only when both permissions are true. For example,
            // EnableButton(btnVideo) while the UserEnableVideo setting is false still leaves the
            // inactive video look showing, and the button turns interactive only once the setting
            // arrives as true.
            if (SpotlightOksVideoButton && ConfigurationServiceOksVideoButton)
            {
                Channel_Video.Visibility = Visibility.Visible;
                Channel_Video_Inactive.Visibility = Visibility.Collapsed;
            }
            else
            {
                // Collapsed rather than Hidden, so the interactive video grid with its transparent
                // hit ellipse takes no mouse input while the inactive look shows.
                Channel_Video.Visibility = Visibility.Collapsed;
                Channel_Video_Inactive.Visibility = Visibility.Visible;
            }
        }


        #region Collaboration

        /// <summary>
        /// Select mouse event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelCollaboration_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // indicate mouse button down was detected
            this.collaborationButtonMouseDownDetected = true;

            // Show the smooth highlight for the Collaboration Button
            this.Button_Collaboration_Selected.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Select mouse event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelCollaboration_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Hide the smooth highlight for the Collaboration Button
            this.Button_Collaboration_Selected.Visibility = Visibility.Hidden;

            // check if a mouse down event was detected prior to the mouse up event
            if (this.collaborationButtonMouseDownDetected)
            {
                // publish collaboration channel button
                // pack event args;
                var clickEventArgs = new ChannelButtonEventArgs();
                clickEventArgs.ButtonType = ChannelButton.btnCollaboration;
                if (ChannelButtonClicked != null) ChannelButtonClicked(this, clickEventArgs);
            }

            // Clear mouse down event indication
            this.collaborationButtonMouseDownDetected = false;
        }

        /// <summary>
        /// Select mouse event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelCollaboration_MouseLeave(object sender, MouseEventArgs e)
        {
            // Same reset as the other buttons. Collaboration clicks follow the same
            // press-then-release rule even though EnableButton has no case for this button.
            e.Handled = true;

            // Hide the smooth highlight for the Collaboration Button
            this.Button_Collaboration_Selected.Visibility = Visibility.Hidden;

            // Hide the mouse hover highlight for the Collaboration Button
            this.Button_Collaboration_Hover.Visibility = Visibility.Hidden;

            // reset mouse detection events
            this.collaborationButtonMouseDownDetected = false;
        }

        /// <summary>
        /// Mouse enter event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChannelCollaboration_MouseEnter(object sender, MouseEventArgs e)
        {
            // Show the mouse hover highlight for the Collaboration Button
            this.Button_Collaboration_Hover.Visibility = Visibility.Visible;
        }

        #endregion


        #endregion

        #region Private properties

        /// <summary>
        /// see if a mouse down detected  in the Call button article.
        /// </summary>
        private bool CallButtonMouseDownDetected
        {
            get { return callButtonMouseDownDetected; }
            set { callButtonMouseDownDetected = value; }
        }

        /// <summary>
        /// see if a mouse down detected  in the Video button article.
        /// </summary>
        private bool VideoButtonMouseDownDetected
        {
            get { return videoButtonMouseDownDetected; }
            set { videoButtonMouseDownDetected = value; }
        }

        /// <summary>
        /// see if a mouse down detected  in the Collaboration button article.
        /// </summary>
        private bool CollaborationButtonMouseDownDetected
        {
            get { return collaborationButtonMouseDownDetected; }
            set { collaborationButtonMouseDownDetected = value; }
        }

        /// <summary>
        /// see if a mouse down detected  in the Email button article.
        /// </summary>
        private bool EmailButtonMouseDownDetected
        {
            get { return emailButtonMouseDownDetected; }
            set { emailButtonMouseDownDetected = value; }
        }

        /// <summary>
        /// see if a mouse down detected  in the IM button article.
        /// </summary>
        private bool IMButtonMouseDownDetected
        {
            get { return imButtonMouseDownDetected; }
            set { imButtonMouseDownDetected = value; }
        }

        private ILoginService LoginService
        {
            set { loginService = value; }
            get { return loginService; }
        }

        /// <summary>
        /// Indicates the Video button has been enabled
        /// through EnableButton
        /// </summary>
        private bool SpotlightOksVideoButton
        {
            set { spotlightOksVideoButton = value; }
            get { return spotlightOksVideoButton; }
        }

        /// <summary>
        /// Indicates the user profile configuration supports video
        /// </summary>
        private bool ConfigurationServiceOksVideoButton
        {
            set { configurationServiceOksVideoButton = value; }
            get { return configurationServiceOksVideoButton; }
        }

        #endregion
    }
}
