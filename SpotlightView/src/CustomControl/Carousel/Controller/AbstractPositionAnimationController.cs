/*
 * Keeps an ordered queue of carousel animation requests and filters preview requests against their
 * opposites before they are queued. ADD and COMMIT_ADD requests are always appended. A PREVIEW_ADD
 * or UNDO_PREVIEW_ADD request is matched against a request of the opposite type for the same node,
 * or for the same participant count when it has no node. Depending on whether a request is in
 * progress and whether it equals the new one, a waiting opposite is either removed so the pair
 * cancels, or the new request is placed right after it. Subclasses set requestInProgress and
 * consume queuedRequests, the shared state this method reads and changes.
 */
using System.Collections.Generic;
using SpotlightView.CustomControl.Carousel.Enum;

namespace SpotlightView.CustomControl.Carousel.Controller
{
    public class AbstractPositionAnimationController
    {
        /// <summary>
        /// Request currently being animated, or null when none is; whether it is null, and whether
        /// it equals the new request, decides which branch of QueueRequest runs.
        /// </summary>
        protected AnimationRequest requestInProgress;
        /// <summary>
        /// Pending requests in the order they will run; the reference is fixed at construction, and
        /// this class changes the list only through QueueRequest.
        /// </summary>
        protected readonly LinkedList<AnimationRequest> queuedRequests;
        protected AbstractPositionAnimationController() : this(new LinkedList<AnimationRequest>())
        {

        }

        private AbstractPositionAnimationController(LinkedList<AnimationRequest> queuedRequests)
        {
            this.queuedRequests = queuedRequests;
        }

        /// <summary>
        /// Every lookup goes through the list's Contains, Find and Remove, so matching relies on
        /// AnimationRequest's own Equals, and Find and Remove act only on the first match.
        /// </summary>
        protected void QueueRequest(AnimationRequest requestToBeQueued)
        {
            if (AnimationRequestType.COMMIT_ADD == requestToBeQueued.Type || AnimationRequestType.ADD == requestToBeQueued.Type)
            {
                queuedRequests.AddLast(requestToBeQueued);
            }
            else if (requestInProgress != null)
            {
                AnimationRequest tempRequest = null;
                // When the new request equals the one in progress, it is queued only if its
                // opposite is already waiting and it is not queued yet, and then directly after
                // that opposite so the two run back to back; otherwise it is dropped, as are all
                // types other than the two preview types in this branch.
                if (requestInProgress.Equals(requestToBeQueued))
                {
                    switch (requestToBeQueued.Type)
                    {
                        case AnimationRequestType.PREVIEW_ADD:
                            // The opposite is built with the node when the request has one, else
                            // with its participant count.
                            tempRequest = (requestToBeQueued.Node != null) ?
                                new AnimationRequest(requestToBeQueued.Node, AnimationRequestType.UNDO_PREVIEW_ADD) :
                                new AnimationRequest(AnimationRequestType.UNDO_PREVIEW_ADD, requestToBeQueued.ParticipantCount);

                            if (queuedRequests.Contains(tempRequest) && !queuedRequests.Contains(requestToBeQueued))
                            {
                                queuedRequests.AddAfter(queuedRequests.Find(tempRequest), requestToBeQueued);
                            }

                            break;
                        case AnimationRequestType.UNDO_PREVIEW_ADD:
                            tempRequest = (requestToBeQueued.Node != null) ?
                                new AnimationRequest(requestToBeQueued.Node, AnimationRequestType.PREVIEW_ADD) :
                                new AnimationRequest(AnimationRequestType.PREVIEW_ADD, requestToBeQueued.ParticipantCount);

                            if (queuedRequests.Contains(tempRequest) && !queuedRequests.Contains(requestToBeQueued))
                            {
                                queuedRequests.AddAfter(queuedRequests.Find(tempRequest), requestToBeQueued);
                            }
                            break;
                    }
                }
                else
                {
                    // With a different request in progress, a waiting opposite is removed and the
                    // new request is not added, so a queue of [UNDO_PREVIEW_ADD n] plus
                    // PREVIEW_ADD n ends up empty; with no opposite waiting, the request is
                    // appended. Other types are dropped here too.
                    switch (requestToBeQueued.Type)
                    {
                        case AnimationRequestType.PREVIEW_ADD:
                            tempRequest = (requestToBeQueued.Node != null) ?
                                new AnimationRequest(requestToBeQueued.Node, AnimationRequestType.UNDO_PREVIEW_ADD) :
                                new AnimationRequest(AnimationRequestType.UNDO_PREVIEW_ADD, requestToBeQueued.ParticipantCount);

                            if (queuedRequests.Contains(tempRequest))
                            {
                                queuedRequests.Remove(tempRequest);
                            }
                            else
                            {
                                queuedRequests.AddLast(requestToBeQueued);
                            }
                            break;
                        case AnimationRequestType.UNDO_PREVIEW_ADD:
                            tempRequest = (requestToBeQueued.Node != null) ?
                                new AnimationRequest(requestToBeQueued.Node, AnimationRequestType.PREVIEW_ADD) :
                                new AnimationRequest(AnimationRequestType.PREVIEW_ADD, requestToBeQueued.ParticipantCount);

                            if (queuedRequests.Contains(tempRequest))
                            {
                                queuedRequests.Remove(tempRequest);
                            }
                            else
                            {
                                queuedRequests.AddLast(requestToBeQueued);
                            }
                            break;
                    }
                }
            }
            else
            {
                // With nothing in progress and the request already queued, only its waiting
                // opposite is removed and the duplicate is not added again: [PREVIEW_ADD n,
                // UNDO_PREVIEW_ADD n] plus PREVIEW_ADD n leaves [PREVIEW_ADD n].
                if (queuedRequests.Contains(requestToBeQueued))
                {
                    AnimationRequest tempRequest = null;
                    switch (requestToBeQueued.Type)
                    {
                        case AnimationRequestType.PREVIEW_ADD:
                            tempRequest = (requestToBeQueued.Node != null) ?
                                new AnimationRequest(requestToBeQueued.Node, AnimationRequestType.UNDO_PREVIEW_ADD) :
                                new AnimationRequest(AnimationRequestType.UNDO_PREVIEW_ADD, requestToBeQueued.ParticipantCount);

                            if (queuedRequests.Contains(tempRequest))
                            {
                                queuedRequests.Remove(tempRequest);
                            }
                            break;
                        case AnimationRequestType.UNDO_PREVIEW_ADD:
                            tempRequest = (requestToBeQueued.Node != null) ?
                                new AnimationRequest(requestToBeQueued.Node, AnimationRequestType.PREVIEW_ADD) :
                                new AnimationRequest(AnimationRequestType.PREVIEW_ADD, requestToBeQueued.ParticipantCount);

                            if (queuedRequests.Contains(tempRequest))
                            {
                                queuedRequests.Remove(tempRequest);
                            }
                            break;
                    }
                }
                else
                {
                    // Not yet queued and nothing in progress, so a request of any type is appended
                    // without looking for an opposite.
                    queuedRequests.AddLast(requestToBeQueued);
                }
            }
        }
    }
}
