/*
 * Keeps the audio and video call-statistics tabs in step with events from the session and video
 * services. The constructor fills the audio tab with "-" rows and creates five video stream panels
 * with window ids 0 to 4: one sent panel and four received panels. SubcribeToEvents has to run
 * after the Dependency properties are injected. Once it has, media metric events refill the audio
 * rows and send video metrics to panels by window id. Session-state, participant and activity
 * events reset panel headers, and reset events put placeholders back and clear tab selection.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using CommonViews.Common;
using Flare.Framework.Events;
using CommonViews.Localization;
using CommonViews.Models;
using CommonViews.View;
using Framework.Base;
using Flare.Framework.Models;
using Flare.SessionService.CustomEventArgs;
using Flare.SessionService.Enums;
using Flare.SessionService.Interfaces;
using Flare.VideoService.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.ServiceLocation;
using Microsoft.Practices.Unity;
using SparkManager;
using System.Collections.Generic;
using System.Linq;
using CommonViews.Properties;
using System.Globalization;

namespace CommonViews.ViewModel
{
    public class CallStatisticsViewModel : ViewModelBase, ICallStatisticsViewModel
    {
        /// <summary>
        /// Placeholder text shown for any statistic that has no usable value. New audio rows start
        /// with it, and ReplaceWithDefaultIfEmpty substitutes it for null or blank results.
        /// </summary>
        private static readonly string StatDefaultValue = "-";

        /// <summary>
        /// Enum.GetValues returns members in value order, so this declaration order sets the row
        /// order of AudioStatistics. It also sets the key order of audioStats.
        /// </summary>
        private enum AudioStatistic
        {
            Quality,
            PerceivedDelay,
            Jitter,
            CodecSent,
            CodecReceived,
            Traffic,
            PacketLoss,
            Encryption
        }

        /// <summary>
        /// Scratch map rebuilt on every metric event. It must be cleared before SetAudioMetrics
        /// runs, because Dictionary-style Add throws on a key that is already present.
        /// </summary>
        private readonly SortedDictionary<AudioStatistic, CallStatistic> audioStats
            = new SortedDictionary<AudioStatistic, CallStatistic>();

        /// <summary>
        /// Rows bound to the audio tab. Metric updates change the Value of existing rows, matched
        /// by Name, rather than replacing the rows.
        /// </summary>
        private ObservableCollection<CallStatistic> audioStatistics = new ObservableCollection<CallStatistic>();

        /// <summary>
        /// Holds only the panel created at index 0, which is the sent stream.
        /// </summary>
        private ObservableCollection<IVideoStreamStatistic> videoSentStatisticsTabs
            = new ObservableCollection<IVideoStreamStatistic>();

        /// <summary>
        /// Holds the panels created at indexes 1 to 4, which are the received streams.
        /// </summary>
        private ObservableCollection<IVideoStreamStatistic> videoReceivedStatisticsTabs
            = new ObservableCollection<IVideoStreamStatistic>();

        /// <summary>
        /// The audio tab starts enabled. The video tab stays disabled until a metric event arrives
        /// for a session whose IsVideo is true.
        /// </summary>
        private bool isAudioStatisticsTabEnabled = true;

        private bool isVideoStatisticsTabEnabled;

        private bool isAudioStatisticsTabSelected;

        private bool isVideoStatisticsTabSelected;

        /// <summary>
        /// Records that the video panels were already reset for a metric event with no video data.
        /// Further such events then skip the reset. It starts false, so the first video-less event
        /// resets the panels once.
        /// </summary>
        private bool isVideoStatisticsEmpty;

        private bool isVisible = true;

        private string windowTitle;

        private WindowState callStatisticWindowState = WindowState.Normal;

        private DelegateCommand sendAudioVideoStatisticsCommand;

        /// <summary>
        /// Session whose statistics are displayed. Metric events and INITIATED state changes set
        /// it, and a DELETED state change for this session clears it.
        /// </summary>
        private IFlareSession currentDisplaySession;

        private ISessionService sessionService;
        private IVideoService videoService;
        private IEventAggregator eventAggregator;
        /// <summary>
        /// Panel view models in creation order, so the list index equals each panel's WindowId.
        /// Index 0 is the sent stream, and the video handlers rely on this positional layout.
        /// </summary>
        private Collection<IVideoStreamStatisticViewModel> videoStreamStatisticViewModels;

        /// <summary>
        /// The collection must exist before InitializeVideoStreamStatisticView adds panels to it.
        /// Injected services are not yet available here, so event subscription happens later in
        /// SubcribeToEvents.
        /// </summary>
        public CallStatisticsViewModel()
        {
            this.sendAudioVideoStatisticsCommand = new DelegateCommand(this.SendAudioVideoStatisticsCommandExecute, this.SendAudioVideoStatisticsCommandCanExecute);

            this.VideoStreamStatisticViewModels = new Collection<IVideoStreamStatisticViewModel>();

            this.InitializeAudioStatisticsTab();
            this.InitializeVideoStreamStatisticView();
        }

        /// <summary>
        /// Unity sets these Dependency properties after construction, so they are null inside the
        /// constructor.
        /// </summary>
        [Dependency]
        public ISessionService SessionService
        {
            get { return this.sessionService; }
            set { this.sessionService = value; }
        }

        [Dependency]
        public IVideoService VideoService
        {
            get { return this.videoService; }
            set { this.videoService = value; }
        }

        [Dependency]
        public IEventAggregator EventAggregator
        {
            get { return this.eventAggregator; }
            set { this.eventAggregator = value; }
        }

        public string WindowTitle
        {
            get 
            { 
                return this.windowTitle; 
            }
            
            private set
            {
                // Raises a change notification only when the title actually changes.
                if (this.windowTitle != value)
                {
                    this.windowTitle = value;
                    this.NotifyOfPropertyChanged(() => this.WindowTitle);
                }
            }
        }

        /// <summary>
        /// Gets or sets the state of the call statistic window.
        /// </summary>
        /// <value>
        /// The state of the call statistic window.
        /// </value>
        public WindowState CallStatisticWindowState
        {
            get
            {
                return this.callStatisticWindowState;
            }

            set
            {
                this.callStatisticWindowState = value;
                this.NotifyOfPropertyChanged(() => this.CallStatisticWindowState);
            }
        }

        public ObservableCollection<CallStatistic> AudioStatistics
        {
            get
            {
                return this.audioStatistics;
            }

            set
            {
                this.audioStatistics = value;
                this.NotifyOfPropertyChanged(() => this.AudioStatistics);
            }
        }

        public ObservableCollection<IVideoStreamStatistic> VideoReceivedStatisticsTabs
        {
            get
            {
                return this.videoReceivedStatisticsTabs;
            }

            set
            {
                this.videoReceivedStatisticsTabs = value;
                this.NotifyOfPropertyChanged(() => this.VideoReceivedStatisticsTabs);
            }
        }

        public ObservableCollection<IVideoStreamStatistic> VideoSentStatisticsTabs
        {
            get
            {
                return this.videoSentStatisticsTabs;
            }

            set
            {
                this.videoSentStatisticsTabs = value;
                this.NotifyOfPropertyChanged(() => this.VideoSentStatisticsTabs);
            }
        }

        public bool IsAudioStatisticsTabEnabled
        {
            get
            {
                return this.isAudioStatisticsTabEnabled;
            }

            set
            {
                this.isAudioStatisticsTabEnabled = value;
                this.NotifyOfPropertyChanged(() => this.IsAudioStatisticsTabEnabled);
            }
        }

        public bool IsVideoStatisticsTabEnabled
        {
            get
            {
                return this.isVideoStatisticsTabEnabled;
            }

            set
            {
                this.isVideoStatisticsTabEnabled = value;
                this.NotifyOfPropertyChanged(() => this.IsVideoStatisticsTabEnabled);
            }
        }

        public bool IsAudioStatisticsTabSelected
        {
            get
            {
                return this.isAudioStatisticsTabSelected;
            }

            private set
            {
                // Notifies only on a real change, so the metric handler can set this on every
                // event without flooding the view with notifications.
                if (this.isAudioStatisticsTabSelected != value)
                {
                    this.isAudioStatisticsTabSelected = value;
                    this.NotifyOfPropertyChanged(() => this.IsAudioStatisticsTabSelected);
                }
            }
        }

        public bool IsVideoStatisticsTabSelected
        {
            get
            {
                return this.isVideoStatisticsTabSelected;
            }

            private set
            {
                if (this.isVideoStatisticsTabSelected != value)
                {
                    this.isVideoStatisticsTabSelected = value;
                    this.NotifyOfPropertyChanged(() => this.IsVideoStatisticsTabSelected);
                }
            }
        }

        public Collection<IVideoStreamStatisticViewModel> VideoStreamStatisticViewModels
        {
            get { return this.videoStreamStatisticViewModels; }
            set { this.videoStreamStatisticViewModels = value; }
        }

        /// <summary>
        /// Gets or sets the send audio video statistics command.
        /// </summary>
        /// <value>
        /// The send audio video statistics command.
        /// </value>
        public DelegateCommand SendAudioVideoStatisticsCommand
        {
            get
            {
                return this.sendAudioVideoStatisticsCommand;
            }

            set
            {
                this.sendAudioVideoStatisticsCommand = value;
                this.NotifyOfPropertyChanged(() => this.SendAudioVideoStatisticsCommand);
            }
        }

        /// <summary>
        /// Handles the SendAudioVideoStatisticsCommand command by publishing the logs dispatching event.
        /// </summary>
        private void SendAudioVideoStatisticsCommandExecute()
        {
            // Publishes LogsDispatchingEvent with a null payload, and subscribers elsewhere act on
            // it. This throws if EventAggregator was never injected.
            LogsDispatchingEvent logs = this.EventAggregator.GetEvent<LogsDispatchingEvent>();
            logs.Publish(null);
        }

        private bool SendAudioVideoStatisticsCommandCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Both services must be injected before this is called. Each call adds the handlers again,
        /// so calling it twice makes every handler run twice per event.
        /// </summary>
        public void SubcribeToEvents()
        {
            this.SessionService.MediaMetricEventReceived += this.MediaMetricEventReceivedEventHandler;
            this.SessionService.Reset += this.ResetEventHandler;
            this.SessionService.SessionStateChanged += this.SessionStateChangedHandler;
            this.VideoService.VideoParticipantChanged += this.VideoParticipantChangedEventHandler;
            this.VideoService.VideoActivityChanged += this.VideoActivityChangedEventHandler;
        }

        /// <summary>
        /// Helper method which returns a localized string of encryption type
        /// </summary>
        /// <param name="encryptionType">Encryption type enum</param>
        /// <returns>Localized string for given encryption type</returns>
        public static string GetEncryptionString(SparkManager.EncryptionConfig.TYPE encryptionType)
        {
            // Maps each encryption type to its localized text. Any value not listed falls through
            // to the same text as TYPE.None.
            switch (encryptionType)
            {
                case EncryptionConfig.TYPE.Undefined: return Resources.Encryption_Undefined;
                case EncryptionConfig.TYPE.Unknown: return Resources.Encryption_Unknown;
                case EncryptionConfig.TYPE.Reserved: return Resources.Encryption_Reserved;
                case EncryptionConfig.TYPE.AesCM128: return Resources.Encryption_AES_CM_128;
                case EncryptionConfig.TYPE.AesCM128HmacSHA1_32: return Resources.Encryption_AES_CM_128_HMAC_SHA1_32;
                case EncryptionConfig.TYPE.UnencryptedHmacSHA1_32: return Resources.Encryption_UNENCRYPTED_HMAC_SHA1_32;
                case EncryptionConfig.TYPE.AesCM128HmacSHA1_80: return Resources.Encryption_AES_CM_128_HMAC_SHA1_80;
                case EncryptionConfig.TYPE.AesF8128HmacSHA1_80: return Resources.Encryption_AES_F8_128_HMAC_SHA1_80;
                case EncryptionConfig.TYPE.UnencryptedHmacSHA1_80: return Resources.Encryption_UNENCRYPTED_HMAC_SHA1_80;
                case EncryptionConfig.TYPE.None: return Resources.Encryption_None;
                case EncryptionConfig.TYPE.AesCM128Unauthenticated: return Resources.Encryption_AES_CM_128_UNAUTHENTICATED;
                case EncryptionConfig.TYPE.UnencryptedUnauthenticated: return Resources.Encryption_UNENCRYPTED_UNAUTHENTICATED;
                default: return Resources.Encryption_None;
            }
        }

        /// <summary>
        /// Entry point for periodic metrics. It chooses which tab is selected, then refreshes the
        /// audio rows and the video panels independently, depending on which metric parts are
        /// present.
        /// </summary>
        private void MediaMetricEventReceivedEventHandler(object sender, DataEventArgs<ActiveCallMediaMetrics> e)
        {
            // The displayed session is replaced on every event, even when the event carries no
            // metrics.
            this.currentDisplaySession = e.Value.ActiveSession;
            MediaMetricEvent receivedStats = e.Value.MediaMetricEvent;

            if (receivedStats != null)
            {
                AudioMediaMetrics audioMetrics = receivedStats.audioMediaMetrics;
                VideoMediaMetrics[] videoMetricCollection = receivedStats.videoMediaMetrics;

                if (this.currentDisplaySession != null)
                {
                    // Video sessions select the video tab and audio-only sessions select the audio
                    // tab. The video tab is enabled only for video sessions.
                    if (this.currentDisplaySession.IsVideo)
                    {
                        this.IsAudioStatisticsTabSelected = false;
                        this.IsVideoStatisticsTabSelected = true;
                    }
                    else
                    {
                        this.IsAudioStatisticsTabSelected = true;
                        this.IsVideoStatisticsTabSelected = false;
                    }

                    this.IsVideoStatisticsTabEnabled = this.currentDisplaySession.IsVideo;
                }

                // The reset runs first so the audioStats Add calls do not hit keys left from the
                // previous event. It also returns rows to "-" before new values are written.
                if (audioMetrics != null)
                {
                    this.ResetAudioStatistics();
                    this.SetAudioMetrics(audioMetrics);
                }

                // A non-null video array always triggers a reset and a refill. A missing array
                // resets the panels only on the first such event in a row, tracked by
                // isVideoStatisticsEmpty.
                if (videoMetricCollection != null)
                {
                    this.ResetVideoStatistics();
                    this.SetVideoMetrics(this.currentDisplaySession, videoMetricCollection);
                    isVideoStatisticsEmpty = false;
                }
                else
                {
                    if (!isVideoStatisticsEmpty)
                    {
                        this.ResetVideoStatistics();
                        isVideoStatisticsEmpty = true;
                    }
                }
            }
        }

        private void ResetEventHandler(object sender, EventArgs e)
        {
            this.ResetControl();
        }

        /// <summary>
        /// Finds the panel whose WindowId matches the event's window id. It sets the header to the
        /// participant's display name, or resets the header when there is no participant. It then
        /// re-initializes that panel's statistics and stops at the first match.
        /// </summary>
        private void VideoParticipantChangedEventHandler(object sender, VideoParticpantIdEventArgs e)
        {
            int windowId = Convert.ToInt32(e.WindowId);

            foreach (VideoStreamStatisticViewModel videoStreamStatVM in this.VideoStreamStatisticViewModels)
            {
                if (videoStreamStatVM.WindowId == windowId)
                {
                    if (e.Participant == null)
                    {
                        videoStreamStatVM.ResetHeaderName();
                    }
                    else
                    {
                        videoStreamStatVM.HeaderName = e.Participant.DisplayName;
                    }

                    videoStreamStatVM.InitializeVideoStatisticsTab();
                    break;
                }
            }
        }

        /// <summary>
        /// Applies only to conferences. The counter starts at 1 because panel 0 is the sent stream,
        /// so the first remote entry maps to panel 1. For example, if the second remote entry is
        /// inactive, the header of panel 2 is reset.
        /// </summary>
        private void VideoActivityChangedEventHandler(object sender, VideoActivityEventArgs e)
        {
            if (e.Session is IAacConference)
            {
                int index = 1;
                foreach (VideoRemoteStreamModel videoInfo in e.RemoteVideoInformation)
                {
                    if (!videoInfo.VideoActive)
                    {
                        this.VideoStreamStatisticViewModels[index].ResetHeaderName();
                    }

                    index++;
                }
            }
        }

        /// <summary>
        /// An INITIATED session becomes the displayed session and the window returns to Normal. The
        /// following check then matches it, but the switch has no INITIATED case.
        /// </summary>
        private void SessionStateChangedHandler(object sender, SessionStatusEventArgs e)
        {
            if (e.Session.CurrentState == SessionState.INITIATED)
            {
                this.currentDisplaySession = e.Session;

                this.CallStatisticWindowState = WindowState.Normal;
            }

            if (e.Session == this.currentDisplaySession)
            {
                // TERMINATED and DELETED both reset every panel header. Only DELETED also drops
                // the session reference, so later events for it no longer match.
                switch (e.Session.CurrentState)
                {
                    case SessionState.TERMINATED:
                    case SessionState.DELETED:
                        foreach (VideoStreamStatisticViewModel videoStreamStatVM in this.VideoStreamStatisticViewModels)
                        {
                            videoStreamStatVM.ResetHeaderName();
                        }

                        if (e.Session.CurrentState == SessionState.DELETED)
                        {
                            this.currentDisplaySession = null;
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Clears and recreates one row per AudioStatistic member, each with the "-" placeholder.
        /// SetAudioMetrics later matches rows by Name. A row updates only if
        /// GetLocalizedStringValueFromEnum yields the same text as the Resources.AudioStatistic_*
        /// string used there; otherwise it keeps "-".
        /// </summary>
        private void InitializeAudioStatisticsTab()
        {
            AudioStatistics.Clear();
            foreach (AudioStatistic audioStatistics in Enum.GetValues(typeof(AudioStatistic)))
            {
                AudioStatistics.Add(new CallStatistic()
                {
                    Name = audioStatistics.GetLocalizedStringValueFromEnum(),
                    Value = StatDefaultValue
                });
            }
        }

        /// <summary>
        /// Asks every panel to reset its own statistics. The panel headers and enabled flags are
        /// not touched here.
        /// </summary>
        private void InitializeVideoStatisticsTab()
        {
            foreach (VideoStreamStatisticViewModel videoStreamStatVM in this.VideoStreamStatisticViewModels)
            {
                videoStreamStatVM.InitializeVideoStatisticsTab();
            }
        }        

        /// <summary>
        /// Builds one CallStatistic per enum member into audioStats, then copies the values into
        /// the bound rows. The caller must clear audioStats first, or the first Add throws.
        /// </summary>
        private void SetAudioMetrics(SparkManager.AudioMediaMetrics audioMetrics)
        {
            if (audioMetrics != null)
            {
                // The quality text comes from a resource lookup. A missing resource gives null,
                // which becomes "-".
                audioStats.Add(AudioStatistic.Quality, new CallStatistic()
                {
                    Name = Resources.AudioStatistic_Quality,
                    Value = this.ReplaceWithDefaultIfEmpty(this.LocalizeAudioQualityValue(audioMetrics.rxMetrics.recvNetworkQuality))
                });

                // Round-trip time from the session metrics, formatted with the milliseconds
                // template.
                audioStats.Add(AudioStatistic.PerceivedDelay, new CallStatistic()
                {
                    Name = Resources.AudioStatistic_PerceivedDelay,
                    Value = this.ReplaceWithDefaultIfEmpty(string.Format(Resources.CallStatistics_ValueInMilliseconds, audioMetrics.sessionMetrics.RTT))
                });

                audioStats.Add(AudioStatistic.Jitter, new CallStatistic()
                {
                    Name = Resources.AudioStatistic_Jitter,
                    Value = this.ReplaceWithDefaultIfEmpty(string.Format(Resources.CallStatistics_ValueInMilliseconds, audioMetrics.rxMetrics.commonRxTx.jitter))
                });

                audioStats.Add(AudioStatistic.CodecSent, new CallStatistic()
                {
                    Name = Resources.AudioStatistic_CodecSent,
                    Value = this.ReplaceWithDefaultIfEmpty(audioMetrics.txMetrics.commonRxTx.mediaFormat.codecString)

                });

                audioStats.Add(AudioStatistic.CodecReceived, new CallStatistic()
                {
                    Name = Resources.AudioStatistic_CodecReceived,
                    Value = this.ReplaceWithDefaultIfEmpty(audioMetrics.rxMetrics.commonRxTx.mediaFormat.codecString)

                });

                audioStats.Add(AudioStatistic.Traffic, new CallStatistic()
                {
                    Name = Resources.AudioStatistic_Traffic,
                    Value = this.ReplaceWithDefaultIfEmpty(this.GetAudioMetricTrafficString(audioMetrics))
                });

                // Packet loss uses the receive-side loss total and packet count. The row shows
                // both the total and the computed percentage through the Metrics_PacketLoss
                // template.
                double percent = StatisticUtilities.CalculatePacketLossPercentage(audioMetrics.rxMetrics.commonRxTx.packetLossTotal, audioMetrics.rxMetrics.commonRxTx.packetCount);

                audioStats.Add(AudioStatistic.PacketLoss, new CallStatistic()
                {
                    Name = Resources.AudioStatistic_PacketLoss,
                    Value = this.ReplaceWithDefaultIfEmpty(string.Format(Resources.Metrics_PacketLoss, audioMetrics.rxMetrics.commonRxTx.packetLossTotal, percent))
                });

                // Encryption is read from the transmit side only.
                audioStats.Add(AudioStatistic.Encryption, new CallStatistic()
                {
                    Name = Resources.AudioStatistic_Encryption,
                    Value = this.ReplaceWithDefaultIfEmpty($"{GetEncryptionString(audioMetrics.txMetrics.commonRxTx.encryption)}")
                });

                // Copies values into the existing rows by localized name, so the bound row objects
                // stay the same and only their Value changes. A stat with no matching row is
                // dropped.
                foreach (CallStatistic updatedStat in audioStats.Values)
                {
                    CallStatistic matchingStat = this.AudioStatistics.FirstOrDefault(stat => stat.Name == updatedStat.Name);

                    if (matchingStat != null)
                        matchingStat.Value = updatedStat.Value;
                }
            }
        }

        /// <summary>
        /// Routes video metrics to panels. With no panels it returns without doing anything.
        /// </summary>
        private void SetVideoMetrics(IFlareSession activeSession, SparkManager.VideoMediaMetrics[] videoMetricCollection)
        {
            if (this.VideoStreamStatisticViewModels.Count <= 0)
            {
                return;    
            }

            // A conference with more than one metric entry routes each entry by windowId. windowId
            // zero or less goes to panel 0, the sent stream. Other ids go to the panel with the
            // same WindowId and enable its tab; for example, windowId 3 fills panel 3, the third
            // received panel. Ids with no matching panel are dropped.
            if (activeSession is IAacConference && videoMetricCollection.Length > 1)
            {
                foreach (SparkManager.VideoMediaMetrics videoMetrics in videoMetricCollection)
                {
                    if (videoMetrics.windowId <= 0)
                    {
                        this.VideoStreamStatisticViewModels[0].SetVideoMetrics(videoMetrics);
                        continue;
                    }

                    foreach (VideoStreamStatisticViewModel videoStreamStatVM in this.VideoStreamStatisticViewModels)
                    {
                        if (videoStreamStatVM.WindowId == videoMetrics.windowId)
                        {
                            videoStreamStatVM.SetVideoMetrics(videoMetrics);
                            videoStreamStatVM.IsVideoStreamStatisticTabEnabled = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                ////Only maintain a collection of size 2 for P2P call

                this.VideoStreamStatisticViewModels[0].SetVideoMetrics(videoMetricCollection[0]);

                // A point-to-point call, or a conference with a single entry, gives the first
                // metric entry to both the sent panel and the first received panel. Only the
                // received panel's tab is enabled here.
                this.VideoStreamStatisticViewModels[1].SetVideoMetrics(videoMetricCollection[0]);
                this.VideoStreamStatisticViewModels[1].IsVideoStreamStatisticTabEnabled = true;

                // The received panel header takes the first participant's display name when the
                // session has any participants.
                if (activeSession != null && activeSession.Participants.Count > 0)
                {
                    this.VideoStreamStatisticViewModels[1].HeaderName = activeSession.Participants[0].DisplayName;
                }
            }
        }

        private string ReplaceWithDefaultIfEmpty(string value)
        {
            // Null, empty or whitespace-only text becomes the "-" placeholder.
            return (String.IsNullOrWhiteSpace(value) ? StatDefaultValue : value);
        }

        /// <summary>
        /// Reports the traffic direction from the receive and transmit media states. Both ACTIVE
        /// gives the combined text, one ACTIVE gives that direction, and neither gives an empty
        /// string that the caller turns into "-".
        /// </summary>
        private string GetAudioMetricTrafficString(AudioMediaMetrics audioMetrics)
        {
            CommonRxTxMediaMetrics rxMedia = audioMetrics.rxMetrics.commonRxTx;
            CommonRxTxMediaMetrics txMedia = audioMetrics.txMetrics.commonRxTx;

            if (rxMedia.mediaState == MediaStates.TYPE.ACTIVE && txMedia.mediaState == MediaStates.TYPE.ACTIVE)
            {
                return Resources.Metrics_Traffic_ReceivingAndTransmitting;
            }
            else if (rxMedia.mediaState == MediaStates.TYPE.ACTIVE)
            {
                return Resources.Metrics_Traffic_Receiving;
            }
            else if (txMedia.mediaState == MediaStates.TYPE.ACTIVE)
            {
                return Resources.Metrics_Traffic_Transmitting;
            }

            return string.Empty;
        }

        /// <summary>
        /// Clearing audioStats first lets the next SetAudioMetrics Add its keys again. Rebuilding
        /// the rows returns every value to "-".
        /// </summary>
        private void ResetAudioStatistics()
        {
            this.audioStats.Clear();

            this.InitializeAudioStatisticsTab();
        }

        private void ResetVideoStatistics()
        {
            this.InitializeVideoStatisticsTab();
        }

        /// <summary>
        /// Used on service reset. Tab enabled flags and the displayed session are left as they are;
        /// only the statistics and tab selection are cleared.
        /// </summary>
        private void ResetControl()
        {
            this.ResetAudioStatistics();
            this.ResetVideoStatistics();

            this.IsAudioStatisticsTabSelected = false;
            this.IsVideoStatisticsTabSelected = false;
        }

        private void InitializeVideoStreamStatisticView()
        {
            // Creates five panels. Index 0 is the sent stream with IsReceivedStream false, and
            // indexes 1 to 4 are received streams. Each WindowId equals its index, which keeps
            // WindowId and list position the same for the lookups in the video handlers.
            int videoPanelLimit = 5;
            for (int index = 0; index < videoPanelLimit; index++)
            {
                IVideoStreamStatistic videoStreamStat = ServiceLocator.Current.GetInstance<IVideoStreamStatistic>();

                if (index == 0)
                {
                    videoStreamStat.VideoStreamStatisticViewModel.IsReceivedStream = false;
                    this.VideoSentStatisticsTabs.Add(videoStreamStat);
                }
                else
                {
                    videoStreamStat.VideoStreamStatisticViewModel.IsReceivedStream = true;
                    this.VideoReceivedStatisticsTabs.Add(videoStreamStat);
                }

                videoStreamStat.VideoStreamStatisticViewModel.WindowId = index;
                this.VideoStreamStatisticViewModels.Add(videoStreamStat.VideoStreamStatisticViewModel);
            }
        }

        /// <summary>
        /// Builds the resource key "AudioStatistic_Quality_" plus the name from
        /// AudioQuality.GetNameFromType, then looks it up in the current UI culture.
        /// ResourceManager.GetString returns null for a missing key.
        /// </summary>
        private string LocalizeAudioQualityValue(SparkManager.AudioQuality.TYPE quality)
        {
            return Resources.ResourceManager.GetString(string.Format("AudioStatistic_Quality_{0}", AudioQuality.GetNameFromType(quality)), CultureInfo.CurrentUICulture);
        }
    }
}
