/*
 * Tracks conference participants by their engine source id and keeps at most one of them flagged
 * as the active talker. Participants are registered under their audio id, or under their video id
 * when the audio id is zero. NotifyActiveTalkerChange moves the flag from the previous talker to
 * the participant for the given source id. NotifySilenceStatusChange clears the flag. Each flag
 * change is reported to the session service with a property list naming only IsActiveTalker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flare.SessionService.Interfaces;
using Flare.Framework.Enums;
using Flare.Framework.CustomEventArgs;

namespace Flare.SessionService.Service
{
    class ActiveTalkerNotifier
    {
        /// <summary>
        /// The key is the audio id when it is nonzero, otherwise the video id;
        /// NotifyActiveTalkerChange looks up source ids under the same key.
        /// </summary>
        readonly Dictionary<uint, IParticipant> participants = new Dictionary<uint, IParticipant>();

        /// <summary>
        /// Never holds more than one participant, because an enqueue happens only after any
        /// existing entry has been dequeued.
        /// </summary>
        readonly Queue<IParticipant> currentActiveParticipant = new Queue<IParticipant>();

        /// <summary>
        /// Filled once in the constructor and passed with every update, so listeners learn that
        /// only IsActiveTalker changed.
        /// </summary>
        readonly List<Enums.ConferenceParticipantProperties> modifiedProperties = new List<Enums.ConferenceParticipantProperties>();

        internal ActiveTalkerNotifier()
        {
            modifiedProperties.Add(Enums.ConferenceParticipantProperties.IsActiveTalker);
        }

        internal void AddParticipant(IParticipant participant)
        {
            if (participants == null || participant == null)
            {
                return;
            }
            // Audio id wins: a participant with audio 12 and video 40 is stored only under 12, so
            // a source id of 40 will not find it. A participant whose ids are both zero is not
            // stored.
            if (participant.EngineParticipantAudioId != 0)
            {
                // A duplicate id is ignored, so the first participant registered under it keeps
                // the slot.
                if (!participants.ContainsKey(participant.EngineParticipantAudioId))
                {                   
                    participants.Add(participant.EngineParticipantAudioId, participant);
                }
            }
            else if (participant.EngineParticipantVideoId != 0)
            {
                
                if (!participants.ContainsKey(participant.EngineParticipantVideoId))
                {                    
                    participants.Add(participant.EngineParticipantVideoId, participant);
                }
            }
        }

        internal void RemoveParticipant(IParticipant participant)
        {
            if (participants == null || participant == null)
            {
                return;
            }
            // The audio key is tried first; the video key is tried only when the audio key is zero
            // or absent.
            if (participant.EngineParticipantAudioId > 0 && participants.ContainsKey(participant.EngineParticipantAudioId))
            {
                participants.Remove(participant.EngineParticipantAudioId);
            }
            else if (participant.EngineParticipantVideoId > 0 && participants.ContainsKey(participant.EngineParticipantVideoId))
            {
                participants.Remove(participant.EngineParticipantVideoId);
            }
        }

        internal void NotifyActiveTalkerChange(SessionService sessionService, IAacConference conference, uint sourceId)
        {
            // Source ids that were never registered are ignored, and the current talker stays
            // flagged.
            if (!participants.ContainsKey(sourceId))
            {
                return;
            }

            IParticipant par = participants[sourceId];
            //check if need to notify
            if (currentActiveParticipant.Contains(par))
            {
                return;
            }

            //change the current active talker
            if (currentActiveParticipant.Count > 0)
            {
                // The previous talker is cleared and reported before the new one is flagged, so
                // listeners see the false update first.
                IParticipant cpar = currentActiveParticipant.Dequeue();
                ((Participant)cpar).IsActiveTalker = false;
                sessionService.ProcessConferenceParticipantUpdated(conference, cpar, modifiedProperties);
            }

            currentActiveParticipant.Enqueue(par);
            ((Participant)par).IsActiveTalker = true;
            sessionService.ProcessConferenceParticipantUpdated(conference, par, modifiedProperties);
        }

        internal void NotifySilenceStatusChange(SessionService sessionService, IAacConference conference)
        {
            // Does nothing when no one is flagged.
            if (currentActiveParticipant.Count > 0)
            {
                IParticipant par = currentActiveParticipant.Dequeue();
                ((Participant)par).IsActiveTalker = false;
                sessionService.ProcessConferenceParticipantUpdated(conference, par, modifiedProperties);
            }  
        }
    
    }
}
