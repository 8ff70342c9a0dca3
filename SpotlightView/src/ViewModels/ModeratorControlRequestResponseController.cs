/*
 * Turns response-status notifications for moderator conference-control requests into view model
 * updates and error dialogs. The caller stores the outstanding request in ActiveRequest, and for
 * mute, unmute and drop requests the target ids in OperatedOnParticipantIds, before the response
 * arrives. ProcessResponseStatusNotification sorts the status into a family of three codes and
 * passes it to the private handler whose request type matches ActiveRequest. On a family's pending
 * code a handler shows an error dialog, hides the in-progress mask and, where the request has a
 * flag, sets that flag on the view model to the opposite of what was asked (IsMuteOn false after a
 * mute request, true after an unmute). On failure or timeout it hides the mask; success codes
 * change nothing except in the silence and unsilence handlers.
 */
using System;
using System.Collections.Generic;
using CommonViews.View;
using Flare.Framework.CustomEventArgs;
using Flare.Framework.Enums;
using SpotlightView.Properties;

namespace SpotlightView.ViewModels
{
    /// <summary>
    /// Matches responses to the request type stored in ActiveRequest alone, not to the call that
    /// produced them, so only one outstanding request type is handled at a time.
    /// </summary>
    internal class ModeratorControlRequestResponseController
    {
        #region Private Member Variables
        /// <summary>
        /// The view model whose DoShowInProgressMask and toggle flags the handlers write; assigned
        /// once in the constructor.
        /// </summary>
        private readonly ModeratorControlViewModel moderatorControlViewModel = null;
        /// <summary>
        /// Holds the enum's default value until a caller assigns ActiveRequest; no handler clears
        /// it after a response.
        /// </summary>
        private ModeratorControlRequestType activeRequest;
        /// <summary>
        /// Ids targeted by the outstanding mute, unmute or drop request; the mute handlers clear it
        /// on pending and timeout, and the drop handler removes ids as they are reported and clears
        /// it on failure.
        /// </summary>
        private List<string> operatedOnParticipantIds;
        /// <summary>
        /// The dialog last created by DisplayErrorDialog; every handler sets it back to null right
        /// after DisplayErrorDialog returns, and the failure and timeout branches hide the mask
        /// only when it is null.
        /// </summary>
        private ErrorDialog errorWindow;
        #endregion
        
        #region Constructor

        internal ModeratorControlRequestResponseController(ModeratorControlViewModel viewModel)
        {
            moderatorControlViewModel = viewModel;
            operatedOnParticipantIds = new List<string>();
            errorWindow = null;
        }

        #endregion
        
        #region Internal Properties

        /// <summary>
        /// The value is written only when it differs; the setter has no other side effect, so
        /// assigning the current value does nothing.
        /// </summary>
        internal ModeratorControlRequestType ActiveRequest
        {
            get
            {
                return activeRequest;
            }
            set
            {
                if (activeRequest != value)
                {
                    activeRequest = value;
                }
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so ids a caller adds here are the ones the handlers
        /// later remove or clear; a null field is replaced with a new empty list.
        /// </summary>
        internal List<string> OperatedOnParticipantIds
        {
            get
            {
                return operatedOnParticipantIds ?? (operatedOnParticipantIds = new List<string>());
            }
        }

        #endregion

        #region internal methods
        /// <summary>
        /// Statuses outside the listed families match no case and are ignored. Within a family at
        /// most one handler runs, because ActiveRequest can equal only one of the compared request
        /// types; a status whose family does not fit ActiveRequest, such as a lock code while a
        /// mute is active, is dropped.
        /// </summary>
        internal void ProcessResponseStatusNotification(SparkResponseStatusEventArgs e)
        {
            switch (e.ResponseStatus)
            {
                // The generic request codes serve only the participant mute and unmute requests
                // and the conference silence and unsilence requests.
                case SparkResponseStatusType.SPARK_REQUEST_SUCCESS_ON_RESPONSE: //12
                case SparkResponseStatusType.SPARK_REQUEST_PENDING_RESPONSE: //13
                case SparkResponseStatusType.SPARK_REQUEST_TIMEOUT://14
                    if (ActiveRequest == ModeratorControlRequestType.MuteParticipants)
                    {
                        ProcessMuteParticipantsMessage(e);
                    }
                    if (ActiveRequest == ModeratorControlRequestType.UnmuteParticipants)
                    {
                        ProcessUnMuteParticipantsMessage(e);
                    }
                    if (ActiveRequest == ModeratorControlRequestType.SilenceConference)
                    {
                        ProcessSilenceAllMessage(e);
                    }
                    if (ActiveRequest == ModeratorControlRequestType.UnsilenceConference)
                    {
                        ProcessUnsilenceAllMessage(e);
                    }
                    break;
                // Lecture on and off share one family of codes; ActiveRequest decides which
                // handler interprets them.
                case SparkResponseStatusType.SPARK_CONFERENCE_LECTURE_ON_SUCCESS_RESPONSE: //17
                case SparkResponseStatusType.SPARK_CONFERENCE_LECTURE_ON_PENDING_RESPONSE: //18
                case SparkResponseStatusType.SPARK_CONFERENCE_LECTURE_ON_FAILURE_RESPONSE : //19
                    if (ActiveRequest == ModeratorControlRequestType.LectureOn)
                    {
                        ProcessLectureModeOnMessage(e);
                    }
                    if (ActiveRequest == ModeratorControlRequestType.LectureOff)
                    {
                        ProcessLectureModeOffMessage(e);
                    }
                    break;
                // One promote family serves three role changes: promote to moderator, promote to
                // presenter and demote to participant.
                case SparkResponseStatusType.SPARK_CONFERENCE_PROMOTE_SUCCESS_RESPONSE://32
                case SparkResponseStatusType.SPARK_CONFERENCE_PROMOTE_PENDING_RESPONSE://33
                case SparkResponseStatusType.SPARK_CONFERENCE_PROMOTE_FAILURE_RESPONSE://34
                    if (ActiveRequest == ModeratorControlRequestType.PromoteToModerator)
                    {
                        ProcessPromoteParticipantMessage(e);
                    }
                    if (ActiveRequest == ModeratorControlRequestType.PromoteToPresenter)
                    {
                        ProcessPromoteToPresenterMessage(e);
                    }
                    if (ActiveRequest == ModeratorControlRequestType.DemoteToParticipant)
                    {
                        ProcessDemoteToParticipantMessage(e);
                    }
                    break;
                // Only drop requests use this family; the handler also consumes the participant
                // ids carried in the event.
                case SparkResponseStatusType.SPARK_CONFERENCE_DROP_ALL_SUCCESS_ON_RESPONSE://37
                case SparkResponseStatusType.SPARK_CONFERENCE_DROP_ALL_PENDING_ON_RESPONSE://38
                case SparkResponseStatusType.SPARK_CONFERENCE_DROP_ALL_FAILURE_ON_RESPONSE://39
                    if (ActiveRequest == ModeratorControlRequestType.DropParticipants)
                    {
                        ProcessDropParticipantsMessage(e);
                    }
                    break;
                case SparkResponseStatusType.SPARK_CONFERENCE_CONTINUATION_ON_SUCCESS_RESPONSE://42
                case SparkResponseStatusType.SPARK_CONFERENCE_CONTINUATION_ON_PENDING_RESPONSE://43
                case SparkResponseStatusType.SPARK_CONFERENCE_CONTINUATION_ON_FAILURE_RESPONSE://44
                    if (ActiveRequest == ModeratorControlRequestType.ContinuationModeOn)
                    {
                        ProcessContinuationOnMessage(e);
                    }
                    if (ActiveRequest == ModeratorControlRequestType.ContinuationModeOff)
                    {
                        ProcessContinuationOffMessage(e);
                    }
                    break;
                case SparkResponseStatusType.SPARK_CONFERENCE_LOCK_ON_SUCCESS_RESPONSE://47
                case SparkResponseStatusType.SPARK_CONFERENCE_LOCK_ON_PENDING_RESPONSE://48
                case SparkResponseStatusType.SPARK_CONFERENCE_LOCK_ON_FAILURE_RESPONSE://49
                    if (ActiveRequest == ModeratorControlRequestType.LockModeOn)
                    {
                        ProcessLockOnConferenceMessage(e);
                    }
                    if (ActiveRequest == ModeratorControlRequestType.LockModeOff)
                    {
                        ProcessLockOffConferenceMessage(e);
                    }
                    break;
                case SparkResponseStatusType.SPARK_CONFERENCE_ENTRY_EXIT_TONE_ON_SUCCESS_RESPONSE://52
                case SparkResponseStatusType.SPARK_CONFERENCE_ENTRY_EXIT_TONE_ON_PENDING_RESPONSE://53
                case SparkResponseStatusType.SPARK_CONFERENCE_ENTRY_EXIT_TONE_ON_FAILURE_RESPONSE://54
                    if (ActiveRequest == ModeratorControlRequestType.EntryExitToneOn)
                    {
                        ProcessEntryExitToneOnMessage(e);
                    }
                    if (ActiveRequest == ModeratorControlRequestType.EntryExitToneOff)
                    {
                        ProcessEntryExitToneOffMessage(e);
                    }
                    break;
                // Case order does not affect which label matches, so this family can sit after the
                // higher-numbered codes.
                case SparkResponseStatusType.SPARK_CONFERENCE_KILL_SUCCESS_RESPONSE://27
                case SparkResponseStatusType.SPARK_CONFERENCE_KILL_PENDING_RESPONSE://28
                case SparkResponseStatusType.SPARK_CONFERENCE_KILL_FAILURE_RESPONSE://29
                    if (ActiveRequest == ModeratorControlRequestType.KillConference)
                    {
                        ProcessKillConferenceMessage(e);
                    }
                    break;
            }
        }
        #endregion

        #region private methods
        /// <summary>
        /// For the mute request, the pending code shows the silence-participant error and sets
        /// IsMuteOn to false; timeout hides the mask only if no dialog is held. The success code
        /// matches neither branch, so the mask and the id list are left unchanged.
        /// </summary>
        private void ProcessMuteParticipantsMessage(SparkResponseStatusEventArgs e)
        {
            // Each handler repeats the request-type check, so calling one for a different active
            // request does nothing.
            if (activeRequest != ModeratorControlRequestType.MuteParticipants)
                return;

            if (e.ResponseStatus == SparkResponseStatusType.SPARK_REQUEST_PENDING_RESPONSE) // 13
            {
                DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject, 
                    Resources.SpotlightError_SilenceParticipantText);

                // Resetting the field here means a later timeout or failure for this request will
                // still hide the mask.
                errorWindow = null;
                moderatorControlViewModel.DoShowInProgressMask = false; 
                moderatorControlViewModel.IsMuteOn = false;
                // The targeted ids are discarded here; a new mute request has to add its ids
                // again.
                operatedOnParticipantIds.Clear();
            }
            else if (e.ResponseStatus == SparkResponseStatusType.SPARK_REQUEST_TIMEOUT)// 14
            {
                // Because every dialog path resets errorWindow, this test is true whenever no
                // dialog is still being shown from inside DisplayErrorDialog.
                if (errorWindow == null)
                {
                    moderatorControlViewModel.DoShowInProgressMask = false;
                }
                operatedOnParticipantIds.Clear();
            }
        }

        /// <summary>
        /// Unmute counterpart of the mute handler: on the pending code it shows the
        /// unsilence-participant error and sets IsMuteOn to true; on timeout it hides the mask if
        /// no dialog is held and clears the ids.
        /// </summary>
        private void ProcessUnMuteParticipantsMessage(SparkResponseStatusEventArgs e)
        {
            if (activeRequest != ModeratorControlRequestType.UnmuteParticipants)
                return;
            
            if (e.ResponseStatus == SparkResponseStatusType.SPARK_REQUEST_PENDING_RESPONSE) // 13
            {
                DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject,
                    Resources.SpotlightError_UnSilenceParticipantText);
                
                errorWindow = null;
                moderatorControlViewModel.DoShowInProgressMask = false; 
                moderatorControlViewModel.IsMuteOn = true;
                operatedOnParticipantIds.Clear();
            }
            else if (e.ResponseStatus == SparkResponseStatusType.SPARK_REQUEST_TIMEOUT) //14
            {
                if (errorWindow == null)
                {
                    moderatorControlViewModel.DoShowInProgressMask = false;
                }
                operatedOnParticipantIds.Clear();
            }
        }

        /// <summary>
        /// Conference-wide silence has no target ids; only the pending code shows the silence-all
        /// error, and the mask is hidden for all three generic codes.
        /// </summary>
        private void ProcessSilenceAllMessage(SparkResponseStatusEventArgs e)
        {
            if (activeRequest != ModeratorControlRequestType.SilenceConference)
                return;
            
            if (e.ResponseStatus == SparkResponseStatusType.SPARK_REQUEST_PENDING_RESPONSE) // 13
            {
                DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject,
                    Resources.SpotlightError_SilenceAllText);

                errorWindow = null;
            }
            // Runs for success, pending and timeout alike, so any response ends the in-progress
            // state for this request.
            moderatorControlViewModel.DoShowInProgressMask = false;
        }

        /// <summary>
        /// Mirrors the silence-all handler with the unsilence-all message; no flag is changed and
        /// the mask is hidden for any of the three codes.
        /// </summary>
        private void ProcessUnsilenceAllMessage(SparkResponseStatusEventArgs e)
        {
            if (activeRequest != ModeratorControlRequestType.UnsilenceConference)
                return;
            
            if (e.ResponseStatus == SparkResponseStatusType.SPARK_REQUEST_PENDING_RESPONSE) // 13
            {
                DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject,
                    Resources.SpotlightError_UnSilenceAllText);

                errorWindow = null;
            }
            moderatorControlViewModel.DoShowInProgressMask = false;
        }

        /// <summary>
        /// Drop results can arrive in parts: each pending response removes the ids named in
        /// PropertiesWithStatusChange.Keys, and the mask is hidden only once no targeted id
        /// remains. Example: targets {a, b, c}; a response listing a and c leaves {b}, so the mask
        /// stays; a later response listing b empties the list and hides it. The success code
        /// matches neither branch.
        /// </summary>
        private void ProcessDropParticipantsMessage(SparkResponseStatusEventArgs e)
        {
            if (activeRequest != ModeratorControlRequestType.DropParticipants)
                return;
            
            if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_DROP_ALL_PENDING_ON_RESPONSE)// 38
            {
                // The dialog is shown only when no dialog is held; since the field is reset right
                // after, each pending response reaches this check with a null field.
                if (errorWindow == null)
                {
                    DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject,
                        Resources.SpotlightError_DropParticipantText);

                    errorWindow = null;
                }

                // Keys not in the target list are skipped, and removing only when present keeps
                // duplicates or unrelated ids from failing.
                foreach (string participantId in e.PropertiesWithStatusChange.Keys)
                {
                    if (OperatedOnParticipantIds.Contains(participantId))
                    {
                        OperatedOnParticipantIds.Remove(participantId);
                    }
                }

                if (OperatedOnParticipantIds.Count == 0)
                {
                    moderatorControlViewModel.DoShowInProgressMask = false;
                }
            }
            else if ( e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_DROP_ALL_FAILURE_ON_RESPONSE)//39
            {
                if (errorWindow == null)
                {
                    moderatorControlViewModel.DoShowInProgressMask = false;
                }
                OperatedOnParticipantIds.Clear();
            }
        }

        /// <summary>
        /// On the pending code this shows the promote-to-moderator error and hides the mask; no
        /// view model flag is changed. On failure the mask is hidden when no dialog is held.
        /// </summary>
        private void ProcessPromoteParticipantMessage(SparkResponseStatusEventArgs e)
        {
            if (activeRequest != ModeratorControlRequestType.PromoteToModerator)
                return;

            if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_PROMOTE_PENDING_RESPONSE) // 33
            {
                DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject,
                    Resources.SpotlightError_PromoteToModeratorText);

                errorWindow = null;
                moderatorControlViewModel.DoShowInProgressMask = false;
            }
            else if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_PROMOTE_FAILURE_RESPONSE)// 34
            {
                if (errorWindow == null)
                {
                    moderatorControlViewModel.DoShowInProgressMask = false;
                }
            }
        }

        /// <summary>
        /// On the pending code this shows the promote-to-presenter error, hides the mask and sets
        /// IsPresenterOn to false; failure hides the mask when no dialog is held.
        /// </summary>
        private void ProcessPromoteToPresenterMessage(SparkResponseStatusEventArgs e)
        {
            if (activeRequest != ModeratorControlRequestType.PromoteToPresenter)
                return;
                
            if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_PROMOTE_PENDING_RESPONSE) //33
            {
                DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject,
                    Resources.SpotlightError_PromoteToPresenterText);

                errorWindow = null;
                moderatorControlViewModel.DoShowInProgressMask = false; 
                moderatorControlViewModel.IsPresenterOn = false;
            }
            else if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_PROMOTE_FAILURE_RESPONSE) //34
            {
                if (errorWindow == null)
                {
                    moderatorControlViewModel.DoShowInProgressMask = false;
                }
            }
        }

        /// <summary>
        /// Uses the same promote codes as the promote handlers, but sets IsPresenterOn to true on
        /// pending, the opposite of the presenter promotion.
        /// </summary>
        private void ProcessDemoteToParticipantMessage(SparkResponseStatusEventArgs e)
        {
            if (activeRequest != ModeratorControlRequestType.DemoteToParticipant)
                return;

            if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_PROMOTE_PENDING_RESPONSE) //33
            {
                DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject, 
                    Resources.SpotlightError_DemoteToParticipantText);

                errorWindow = null;
                moderatorControlViewModel.DoShowInProgressMask = false; 
                moderatorControlViewModel.IsPresenterOn = true;
            }
            else if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_PROMOTE_FAILURE_RESPONSE) //34
            {
                if (errorWindow == null)
                {
                    moderatorControlViewModel.DoShowInProgressMask = false;
                }
            }
        }

        /// <summary>
        /// Lecture-on handler: the pending code shows the lecture-on error and sets IsLectureOn to
        /// false; the failure code hides the mask when no dialog is held.
        /// </summary>
        private void ProcessLectureModeOnMessage(SparkResponseStatusEventArgs e)
        {
            if (activeRequest != ModeratorControlRequestType.LectureOn)
                return;
                
            if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_LECTURE_ON_PENDING_RESPONSE)//18
            {
                DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject,
                    Resources.SpotlightError_LectureOnText);

                errorWindow = null;
                moderatorControlViewModel.DoShowInProgressMask = false; 
                moderatorControlViewModel.IsLectureOn = false;
            }
            else if(e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_LECTURE_ON_FAILURE_RESPONSE)//19
            {
                if (errorWindow == null)
                {
                    moderatorControlViewModel.DoShowInProgressMask = false;
                }
            }
        }

        /// <summary>
        /// Lecture-off handler on the same lecture codes: pending shows the turn-off-lecture error
        /// and sets IsLectureOn to true.
        /// </summary>
        private void ProcessLectureModeOffMessage(SparkResponseStatusEventArgs e)
        {
            if (activeRequest != ModeratorControlRequestType.LectureOff)
                return;
                
            if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_LECTURE_ON_PENDING_RESPONSE) //18
            {
                DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject,
                    Resources.SpotlightError_TurnOffLectureText);

                errorWindow = null;
                moderatorControlViewModel.DoShowInProgressMask = false; 
                moderatorControlViewModel.IsLectureOn = true;
            }
            else if(e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_LECTURE_ON_FAILURE_RESPONSE) //19
            {
                if (errorWindow == null)
                {
                    moderatorControlViewModel.DoShowInProgressMask = false;
                }
            }
        }

        /// <summary>
        /// Continuation-on handler: pending shows the continuation-on error and sets IsContinueOn
        /// to false; failure hides the mask when no dialog is held.
        /// </summary>
        private void ProcessContinuationOnMessage(SparkResponseStatusEventArgs e)
        {
            if (activeRequest != ModeratorControlRequestType.ContinuationModeOn)
                return;

            if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_CONTINUATION_ON_PENDING_RESPONSE) //43
            {
                DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject,
                    Resources.SpotlightError_ContinuationOnText);

                errorWindow = null;
                moderatorControlViewModel.DoShowInProgressMask = false; 
                moderatorControlViewModel.IsContinueOn = false;
            }
            else if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_CONTINUATION_ON_FAILURE_RESPONSE)//44
            {
                if (errorWindow == null)
                {
                    moderatorControlViewModel.DoShowInProgressMask = false;
                }
            }
        }

        /// <summary>
        /// Continuation-off handler on the same codes: pending shows the turn-off-continuation
        /// error and sets IsContinueOn to true.
        /// </summary>
        private void ProcessContinuationOffMessage(SparkResponseStatusEventArgs e)
        {
            if (activeRequest != ModeratorControlRequestType.ContinuationModeOff)
                return;

            if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_CONTINUATION_ON_PENDING_RESPONSE) //43
            {
                DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject,
                    Resources.SpotlightError_TurnOffContinuationText);

                errorWindow = null;
                moderatorControlViewModel.DoShowInProgressMask = false; 
                moderatorControlViewModel.IsContinueOn = true;
            }
            else if(e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_CONTINUATION_ON_FAILURE_RESPONSE)//44
            {
                if (errorWindow == null)
                {
                    moderatorControlViewModel.DoShowInProgressMask = false;
                }
            }
        }

        /// <summary>
        /// Lock-on handler: pending shows the lock-on error and sets IsLockCallOn to false; failure
        /// hides the mask when no dialog is held.
        /// </summary>
        private void ProcessLockOnConferenceMessage(SparkResponseStatusEventArgs e)
        {
            if (activeRequest != ModeratorControlRequestType.LockModeOn)
                return;

            if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_LOCK_ON_PENDING_RESPONSE)//48
            {
                DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject,
                    Resources.SpotlightError_LockOnText);
                
                errorWindow = null;
                moderatorControlViewModel.DoShowInProgressMask = false; 
                moderatorControlViewModel.IsLockCallOn = false;
            }
            else if(e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_LOCK_ON_FAILURE_RESPONSE)//49
            {
                if (errorWindow == null)
                {
                    moderatorControlViewModel.DoShowInProgressMask = false;
                }
            }  
        }

        /// <summary>
        /// Lock-off handler on the same lock codes: pending shows the turn-off-lock error and sets
        /// IsLockCallOn to true.
        /// </summary>
        private void ProcessLockOffConferenceMessage(SparkResponseStatusEventArgs e)
        {
            if (activeRequest != ModeratorControlRequestType.LockModeOff)
                return;

            if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_LOCK_ON_PENDING_RESPONSE)//48
            {
                DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject,
                    Resources.SpotlightError_TurnOffLockText);
                
                errorWindow = null;
                moderatorControlViewModel.DoShowInProgressMask = false; 
                moderatorControlViewModel.IsLockCallOn = true;
            }
            else if(e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_LOCK_ON_FAILURE_RESPONSE) //49
            {
                if (errorWindow == null)
                {
                    moderatorControlViewModel.DoShowInProgressMask = false;
                }
            }  
        }
        /// <summary>
        /// Entry/exit-tone-on handler: pending shows the tone-on error and sets IsSetEntryOn to
        /// false; failure hides the mask when no dialog is held.
        /// </summary>
        private void ProcessEntryExitToneOnMessage(SparkResponseStatusEventArgs e)
        {
            if (activeRequest != ModeratorControlRequestType.EntryExitToneOn)
                return;

            if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_ENTRY_EXIT_TONE_ON_PENDING_RESPONSE)//53
            {
                DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject,
                    Resources.SpotlightError_EntryExitToneOnText);

                errorWindow = null;
                moderatorControlViewModel.DoShowInProgressMask = false; 
                moderatorControlViewModel.IsSetEntryOn = false;
            }
            else if(e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_ENTRY_EXIT_TONE_ON_FAILURE_RESPONSE)//54
            {
                if (errorWindow == null)
                {
                    moderatorControlViewModel.DoShowInProgressMask = false;
                }
            }
        }

        /// <summary>
        /// Entry/exit-tone-off handler on the same codes: pending shows the turn-off-tone error and
        /// sets IsSetEntryOn to true.
        /// </summary>
        private void ProcessEntryExitToneOffMessage(SparkResponseStatusEventArgs e)
        {
            if (activeRequest != ModeratorControlRequestType.EntryExitToneOff)
                return;

            if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_ENTRY_EXIT_TONE_ON_PENDING_RESPONSE)//53
            {
                DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject,
                    Resources.SpotlightError_TurnOffEntryExitToneText);

                errorWindow = null;
                moderatorControlViewModel.DoShowInProgressMask = false; 
                moderatorControlViewModel.IsSetEntryOn = true;
            }
            else if(e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_ENTRY_EXIT_TONE_ON_FAILURE_RESPONSE)//54
            {
                if (errorWindow == null)
                {
                    moderatorControlViewModel.DoShowInProgressMask = false;
                }
            }
        }

        /// <summary>
        /// Kill handler: pending shows the kill-conference error and hides the mask without
        /// touching any flag; failure hides the mask when no dialog is held.
        /// </summary>
        private void ProcessKillConferenceMessage(SparkResponseStatusEventArgs e)
        {
            if (activeRequest != ModeratorControlRequestType.KillConference)
                return;

            if (e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_KILL_PENDING_RESPONSE)//28
            {
                DisplayErrorDialog(Resources.SpotlightError_WindowTitle, Resources.SpotlightError_ConferenceControlErrorSubject,
                    Resources.SpotlightError_KillConferenceText);

                errorWindow = null;
                moderatorControlViewModel.DoShowInProgressMask = false; 
            }
            else if ( e.ResponseStatus == SparkResponseStatusType.SPARK_CONFERENCE_KILL_FAILURE_RESPONSE)//29
            {
                if (errorWindow == null)
                {
                    moderatorControlViewModel.DoShowInProgressMask = false;
                }
            }
        }

        /// <summary>
        /// Builds an ErrorDialog whose view model carries the given title, subject and message plus
        /// the shared OK button text, stores it in errorWindow, then shows it. The owner is read
        /// from Application.Current.MainWindow, so this needs a running WPF application and the
        /// thread that owns its windows.
        /// </summary>
        private void DisplayErrorDialog(string title, string subject, string text)
        {
            errorWindow = new ErrorDialog
            {
                ErrorDialogViewModel = new CommonViews.ViewModel.ErrorDialogViewModel
                {
                    Title = title,
                    ErrorSubject = subject,
                    ErrorMessage = text,
                    ConfirmButtonText = Resources.ButtonText_SpotlightAction_Ok
                },
                Owner = System.Windows.Application.Current.MainWindow
            };

            errorWindow.ShowErrorDialog();
        }
        #endregion
    }
}
