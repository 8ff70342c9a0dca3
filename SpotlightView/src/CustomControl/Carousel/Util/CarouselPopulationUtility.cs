using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using Flare.AggregatedContactsService;
using Flare.AggregatedContactsService.Interfaces;
using Flare.SessionService;
using Flare.SessionService.Interfaces;
using SpotlightView.CustomControl.Carousel.Controller;
using SpotlightView.CustomControl.Carousel.CustomControl;


namespace SpotlightView.CustomControl.Carousel.Util
{
    /// <summary>
    /// Places participants on the carousel, hides the ones that no longer fit, removes
    /// participants, and maps a participant's data to contact and session objects. Visuals are
    /// pooled: every add dequeues one from availableNodeVisuals and every removal enqueues it back,
    /// so the queue must hold a spare visual before each add or Dequeue throws.
    /// </summary>
    public class CarouselPopulationUtility
    {
        /// <summary>
        /// Inserts a node into the current position controller on the first insert.
        /// Functions like the lazy "on-demand" initialisation of myRightNeighbour/ myLeftNeighbour members of the iterated over DefinedPositionObjects.
        /// </summary>
        /// <param name="node"></param>
        public void InsertFirstNodeIntoCarousel(DataNode node, CarouselModel carouselViewModel, List<CarouselParticipantModel> visibleParticipantViewModelList, IDefinedPositionOnCarouselPathController positionControllerForFirstNode, DataNodeCollection dataNodeCollection, Storyboard storyboard, double animationDuration, bool isPreview, Queue<Viewport2DVisual3D> availableNodeVisuals)
        {
            // instantiate a new participant visual / view model
            Viewport2DVisual3D availableVisualModel3D = availableNodeVisuals.Dequeue();
            // The pooled visual's Visual is cast straight to CarouselParticipant, so anything else
            // enqueued into the pool fails here with an InvalidCastException.
            CarouselParticipantModel availableViewModel = ((CarouselParticipant)availableVisualModel3D.Visual).ViewModel;
            // associate the participant view with the node data
            CarouselParticipantModel insertedParticipant = AssociateParticipantViewAndData(node, availableViewModel);
            // set up the model interactions
            visibleParticipantViewModelList.Add(insertedParticipant);
            //associate the node view with the position (which will set radiad position and position controller home position automatically on the position controller)
            positionControllerForFirstNode.ApplyNextAvailableDefinedPositionTo(insertedParticipant);

            // The visual is added to the viewport only after it has a defined position, so it is
            // never drawn without a radian on the path.
            carouselViewModel.View.RootViewport.Children.Add(availableVisualModel3D);

            // A preview shows only the drop zone. A direct insert clears IsDropTarget and fades
            // the participant in straight away.
            if (isPreview)
            {
                insertedParticipant.FadeInParticipantDropZone(storyboard, animationDuration, 0.0);
            }
            else
            {
                insertedParticipant.IsDropTarget = false;
                insertedParticipant.FadeOutDropZoneAndFadeInParticipant(storyboard, animationDuration, 0.0);
            }

            // set up the model management
            dataNodeCollection.AddDataNode(node);
        }

        /// <summary>
        /// Handles preview insertion of a node for when a position controller upgrade is required. 
        /// Upgrades the position controller, relinks the north-most-west node with the neighbours of the new controller and sets up a storyboard counter-clockwise for animation.
        /// Sets the actual insertion to clockwise motion for animation as it is assumed to always be required (can't think of any reserve cases).
        /// </summary>
        /// <param name="node"></param>
        public void PreviewAddNodeWithPositionControllerUpgrade(DataNode node, CarouselModel carouselViewModel, List<CarouselParticipantModel> visibleParticipantViewModelList, IDefinedPositionOnCarouselPathController currentPositionController, IDefinedPositionOnCarouselPathController upgradedPositionController, DataNodeCollection dataNodeCollection, Storyboard storyBoard, double animationDuration, bool isPreview, Queue<Viewport2DVisual3D> availableNodeVisuals)
        {
            // instantiate a new participant visual / view model
            Viewport2DVisual3D availableVisualModel3D = availableNodeVisuals.Dequeue();
            // Same pooled-visual rule as the first insert: the queue must not be empty.
            CarouselParticipantModel availableViewModel = ((CarouselParticipant)availableVisualModel3D.Visual).ViewModel;
            // associate the participant view with the node data
            CarouselParticipantModel newParticipantFromAddOperation = AssociateParticipantViewAndData(node, availableViewModel);
            // ensure all existing participants are in CarouselParticipantMode
            newParticipantFromAddOperation.IsInSingleCardMode = false;

            //handle the node neighbour-replacement animation
            DefinedPositionOnCarouselPath existingNorthMostWestPositionDefinition = currentPositionController.NorthMostWestPosition;
            // Both north-most-west positions are read before relinking, because the relink moves
            // the existing participant from the old controller's position onto the upgraded one.
            DefinedPositionOnCarouselPath replacementNorthMostWestPositionDefinition = upgradedPositionController.NorthMostWestPosition;
            // With two positions the carousel is leaving the single-card layout, so the card
            // already shown must drop single-card mode as well as the new one.
            if (upgradedPositionController.PositionCount == 2)
            {
                existingNorthMostWestPositionDefinition.AssociatedViewModel.IsInSingleCardMode = false;
            }

            // The existing north-most-west participant must be relinked before the new one takes
            // the next free position, otherwise that position would still count as occupied.
            upgradedPositionController.RelinkAddedNeighboursAndSetCounterClockwiseAnimation(existingNorthMostWestPositionDefinition.AssociatedViewModel, replacementNorthMostWestPositionDefinition, storyBoard, animationDuration);
            // associate the node view with the position (which will set radiad position and position controller home position automatically on the position controller)
            upgradedPositionController.ApplyNextAvailableDefinedPositionTo(newParticipantFromAddOperation);

            if (isPreview)
            {
                newParticipantFromAddOperation.FadeInParticipantDropZone(storyBoard, animationDuration, 0.0);
            }
            else
            {
                newParticipantFromAddOperation.IsDropTarget = false;
                newParticipantFromAddOperation.FadeOutDropZoneAndFadeInParticipant(storyBoard, animationDuration, 0.0);
            }
            // The visual is added after both the relink and the position assignment, so the new
            // card appears only once its neighbours and animation are set.
            carouselViewModel.View.RootViewport.Children.Add(availableVisualModel3D);

            // set up the model management
            visibleParticipantViewModelList.Add(newParticipantFromAddOperation);
            // The node is counted in the collection last, so during the relink the controller
            // still sees the old participant count.
            dataNodeCollection.AddDataNode(node);
        }

        /// <summary>
        /// Handles preview insertion of a node for when a position controller upgrade is not required. 
        /// </summary>
        public void PreviewAddNodeOnCurrentPositionController(DataNode node, CarouselModel carouselViewModel, List<CarouselParticipantModel> visibleParticipantViewModelList, IDefinedPositionOnCarouselPathController currentPositionController, DataNodeCollection dataNodeCollection, Storyboard storyboard, double animationDuration, bool isPreview, Queue<Viewport2DVisual3D> availableNodeVisuals)
        {
            // instantiate a new participant visual / view model
            Viewport2DVisual3D availableVisualModel3D = availableNodeVisuals.Dequeue();
            // Same pooled-visual rule: the queue must not be empty.
            CarouselParticipantModel availableViewModel = ((CarouselParticipant)availableVisualModel3D.Visual).ViewModel;
            // associate the participant view with the node data
            CarouselParticipantModel newParticipantFromAddOperation = AssociateParticipantViewAndData(node, availableViewModel);

            newParticipantFromAddOperation.IsInSingleCardMode = false;
            // The parity is read before AddDataNode, so it reflects the count without the new
            // node. An odd count pushes the west-most participant out to the front of the hidden
            // list; an even count pushes the east-most one out to the back.
            if (dataNodeCollection.HasOddNumberOfEntries)
            {
                // Pushing a participant out frees a north-most position for
                // ApplyNextAvailableDefinedPositionTo below. The prep methods enqueue that
                // participant's visual, which this method already dequeued ahead of them.
                PrepAddNodeOnLeftSideOfCurrentPositionController(carouselViewModel, visibleParticipantViewModelList, currentPositionController, dataNodeCollection, storyboard, animationDuration, availableNodeVisuals);
            }
            else
            {
                PrepAddNodeOnRightSideOfCurrentPositionController(carouselViewModel, visibleParticipantViewModelList, currentPositionController, dataNodeCollection, storyboard, animationDuration, availableNodeVisuals);
            }
            // set up the model management
            visibleParticipantViewModelList.Add(newParticipantFromAddOperation);
            // The parity of the collection flips here. Later adds read it again, so the side that
            // gets pushed out alternates from one add to the next.
            dataNodeCollection.AddDataNode(node);
            //associate the node view with the position (which will set radiad position and position controller home position automatically on the position controller)
            currentPositionController.ApplyNextAvailableDefinedPositionTo(newParticipantFromAddOperation);
            if (isPreview)
            {
                newParticipantFromAddOperation.FadeInParticipantDropZone(storyboard, animationDuration, 0.0);
            }
            else
            {
                newParticipantFromAddOperation.IsDropTarget = false;
                newParticipantFromAddOperation.FadeOutDropZoneAndFadeInParticipant(storyboard, animationDuration, 0.0);
            }
            // The visual is added last, once the position and fade storyboard are applied.
            carouselViewModel.View.RootViewport.Children.Add(availableVisualModel3D);
        }

        /// <summary>
        /// Builds a contact only from the node's own name, URI, email, IM and image fields; it
        /// never takes the contact from an existing session participant.
        /// </summary>
        public IContact MapDataNodeToContact(DataNode data)
        {
            return ContactBuilder.BuildContact(data.FirstName, data.LastName, data.Uri, data.EmailAddress, data.InstantMessageAddress, data.ImageUri);
        }

        /// <summary>
        /// Returns the session's own participant when the node came from a connection, so any state
        /// held on that object is kept.
        /// </summary>
        public IParticipant ConvertToIParticipant(DataNode dataNode)
        {
            //check if the data node is a result of a connection to a session
            if (dataNode.Participant != null)
            {
                return dataNode.Participant;
            }
            else
            {
                //construct a dummy Participant object. The URI should always be available
                return new Participant(dataNode.Uri, String.Empty, dataNode.Contact);
            }        
        }

        public IConferenceParticipant ConvertToIConferenceParticipant(DataNode dataNode)
        {
            // The is check also fails on null, so the null test is redundant; a plain participant
            // that is not a ConferenceParticipant falls through to a new object.
            if (dataNode.Participant != null && dataNode.Participant is ConferenceParticipant)
            {
                return dataNode.Participant as ConferenceParticipant;
            }
            else
            {
                // The fallback copies only mute, hold and participation state from the node, and
                // IsLocalUser is always false for it.
                IConferenceParticipant c = new ConferenceParticipant(dataNode.Uri, String.Empty, dataNode.Contact);
                c.IsMuted = dataNode.IsMuted;
                c.IsLocalUser = false;
                c.IsOnHold = dataNode.IsOnHold;
                ((IParticipant)c).ParticipationState = dataNode.ParticipationState;
                return c;
            }
        }        

        /// <summary>
        /// Pushes the north-most-east participant into the hidden list and returns its visual to
        /// the pool, freeing that position for the node being added.
        /// </summary>
        private void PrepAddNodeOnRightSideOfCurrentPositionController(CarouselModel carouselViewModel, List<CarouselParticipantModel> visibleParticipantViewModelList, IDefinedPositionOnCarouselPathController currentPositionController, DataNodeCollection dataNodeCollection, Storyboard storyBoard, double animationDuration, Queue<Viewport2DVisual3D> availableNodeVisuals)
        {
            // handle the addition of the node
            DefinedPositionOnCarouselPath definedPositionOverlappedByAddOperation = currentPositionController.NorthMostEastPosition;
            // The position must be occupied and the participant must have both neighbours; either
            // being null throws a NullReferenceException.
            CarouselParticipantModel participantForRemovalFomAddOperation = definedPositionOverlappedByAddOperation.AssociatedViewModel;

            // disconnect it from its neighbours
            participantForRemovalFomAddOperation.MyRight.MyLeft = null;
            // Only the neighbours' pointers to this participant are cleared. Its own MyLeft and
            // MyRight stay set until Reset below.
            participantForRemovalFomAddOperation.MyLeft.MyRight = null;

            // remove it from the visual tree
            carouselViewModel.View.RootViewport.Children.Remove(participantForRemovalFomAddOperation.VisualModel3D);

            // remove it from the model management
            visibleParticipantViewModelList.Remove(participantForRemovalFomAddOperation);

            // hide it in the hidden zone, which the data node will record so it can be reinstantiated later
            dataNodeCollection.AddLastToHiddenList(participantForRemovalFomAddOperation.Data);


            //reset the view/ datamodel association stuff
            if (participantForRemovalFomAddOperation.PositionDefinition != null)
            {
                participantForRemovalFomAddOperation.PositionDefinition.AssociatedViewModel = null;
            }
            // The visual goes back to the pool here, so the add that follows can reuse it in the
            // same operation.
            availableNodeVisuals.Enqueue(participantForRemovalFomAddOperation.VisualModel3D);                
            participantForRemovalFomAddOperation.FadeOutDropZoneAndFadeOutParticipant();
            DataNode dataForRemovalFromAddOperation = participantForRemovalFomAddOperation.Data;
            // The view model is reset before the node lets go of it, so a pooled visual carries no
            // state from the participant it last showed.
            dataForRemovalFromAddOperation.PrimaryViewModel.Reset();
            dataForRemovalFromAddOperation.PrimaryViewModel = null;

            // apply the animation that slides everything to the left
            DefinedPositionOnCarouselPath northMostWestPositionDefinitionPostAdd = currentPositionController.NorthMostWestPosition;
            // Moving every visible participant counter-clockwise closes the freed east position.
            // The west-most participant is the anchor for the relink.
            currentPositionController.RelinkAddedNeighboursAndSetCounterClockwiseAnimation(northMostWestPositionDefinitionPostAdd.AssociatedViewModel, northMostWestPositionDefinitionPostAdd, storyBoard, animationDuration);
        }

        /// <summary>
        /// Mirror of the right-side version: the north-most-west participant is pushed to the front
        /// of the hidden list and the rest rotate clockwise.
        /// </summary>
        private void PrepAddNodeOnLeftSideOfCurrentPositionController(CarouselModel carouselViewModel, List<CarouselParticipantModel> visibleParticipantViewModelList, IDefinedPositionOnCarouselPathController currentPositionController, DataNodeCollection dataNodeCollection, Storyboard storyBoard, double animationDuration, Queue<Viewport2DVisual3D> availableNodeVisuals)
        {
            // handle the addition of the node
            DefinedPositionOnCarouselPath definedPositionOverlappedByAddOperation = currentPositionController.NorthMostWestPosition;
            CarouselParticipantModel participantForRemovalFomAddOperation = definedPositionOverlappedByAddOperation.AssociatedViewModel;

            // disconnect it from its neighbours
            participantForRemovalFomAddOperation.MyRight.MyLeft = null;
            participantForRemovalFomAddOperation.MyLeft.MyRight = null;

            // remove it from the visual tree
            carouselViewModel.View.RootViewport.Children.Remove(participantForRemovalFomAddOperation.VisualModel3D);

            // remove it from the model management
            visibleParticipantViewModelList.Remove(participantForRemovalFomAddOperation);

            // hide it in the hidden zone, which the data node will record so it can be reinstantiated later
            dataNodeCollection.AddFirstToHiddenList(participantForRemovalFomAddOperation.Data);

            //reset the view/ datamodel association stuff
            if (participantForRemovalFomAddOperation.PositionDefinition != null)
            {
                participantForRemovalFomAddOperation.PositionDefinition.AssociatedViewModel = null;
            }
            availableNodeVisuals.Enqueue(participantForRemovalFomAddOperation.VisualModel3D); 
            participantForRemovalFomAddOperation.FadeOutDropZoneAndFadeOutParticipant();                          
            DataNode dataForRemovalFromAddOperation = participantForRemovalFomAddOperation.Data;
            dataForRemovalFromAddOperation.PrimaryViewModel.Reset();
            dataForRemovalFromAddOperation.PrimaryViewModel = null;
            // apply the animation that slides everything to the left
            DefinedPositionOnCarouselPath northMostEastPositionDefinitionPostAdd = currentPositionController.NorthMostEastPosition;
            // The storyboard is passed by ref here, unlike in the counter-clockwise call, so the
            // controller may replace it. The caller's local storyboard is not updated, because
            // this method's parameter is a copy.
            currentPositionController.RelinkAddedNeighboursAndSetClockwiseAnimation(northMostEastPositionDefinitionPostAdd.AssociatedViewModel, northMostEastPositionDefinitionPostAdd, ref storyBoard, animationDuration);
        }


        /// <summary>
        /// Finishes a previewed insert. It does so only when the node still sits at the home
        /// position; otherwise nothing happens and the drop zone stays visible.
        /// </summary>
        public void CommitPreviewedNodeInsertion(DataNode node, IDefinedPositionOnCarouselPathController currentPositionController, Storyboard storyBoard, double animationDuration)
        {
            DefinedPositionOnCarouselPath homePosition = currentPositionController.HomePosition;
            // This throws if the home position has no view model, so a preview must have been
            // applied first.
            if (homePosition.AssociatedViewModel.Data == node)
            {    // commit the insertion of the item as planned, but fade out its preview visuals
                node.PrimaryViewModel.IsDropTarget = false;
                node.PrimaryViewModel.FadeOutDropZoneAndFadeInParticipant(storyBoard, animationDuration, 0.0);
            }
        }

        /// <summary>
        /// Used when the node is the only one visible. There is nothing to relink, so the
        /// controller is simply reset to its empty state.
        /// </summary>
        public void RemoveLastNode(DataNode node, CarouselModel carouselViewModel, List<CarouselParticipantModel> visibleParticipantViewModelList, IDefinedPositionOnCarouselPathController currentPositionController, DataNodeCollection dataNodeCollection, Storyboard storyboard, double animationDuration, Queue<Viewport2DVisual3D> availableNodeVisuals)
        {
            //reset the view/ datamodel association stuff
            visibleParticipantViewModelList.Remove(node.PrimaryViewModel);
            // The visual is read before the disassociation, which resets the view model.
            carouselViewModel.View.RootViewport.Children.Remove(node.PrimaryViewModel.VisualModel3D);
            // This must run before RemoveDataNode, because it reads node.PrimaryViewModel, which
            // ResetNodeProperties may clear.
            DisassociateParticipantViewFromCarousel(node, storyboard, animationDuration, availableNodeVisuals);

            //remove it from the node data model
            dataNodeCollection.RemoveDataNode(node);
            currentPositionController.Reset();
        }

        public void RemoveNodeWithPositionControllerDowngrade(DataNode node, CarouselModel carouselViewModel, List<CarouselParticipantModel> visibleParticipantViewModelList, IDefinedPositionOnCarouselPathController currentPositionController, IDefinedPositionOnCarouselPathController downgradedPositionController, DataNodeCollection dataNodeCollection, Storyboard storyboard, double animationDuration, bool isForPreview, Queue<Viewport2DVisual3D> availableNodeVisuals)
        {
            // The visual, view model and radian are captured first, because the disassociation
            // below resets the view model.
            Viewport2DVisual3D visualToRemove = node.PrimaryViewModel.VisualModel3D;
            CarouselParticipantModel participantViewForRemoval = node.PrimaryViewModel;
            // The radian decides which side closes the gap: up to pi/2 or above 3pi/2 counts as
            // the west half. For example, 0.3 rad goes west and pi goes east.
            double viewRadianOnCarouselPath = node.PrimaryViewModel.View.RadianOnCarouselPath;

            //reset the view/ datamodel association stuff
            DisassociateParticipantViewFromCarousel(node, storyboard, animationDuration, availableNodeVisuals);

            // handle the node neighbour-replacement animation
            DefinedPositionOnCarouselPath positionDefinitionToDowngrade;
            DefinedPositionOnCarouselPath replacementPositionDefinition;

            // are we removing the north most west or the north most east?
            if (viewRadianOnCarouselPath <= (Math.PI / 2) || viewRadianOnCarouselPath > ((3 * Math.PI) / 2))
            {
                // The north-most position on the removed side may have been emptied by this very
                // removal, so the neighbour one step inward becomes the participant that moves.
                positionDefinitionToDowngrade = currentPositionController.NorthMostWestPosition;
                if (positionDefinitionToDowngrade.AssociatedViewModel == null)
                {
                    positionDefinitionToDowngrade = positionDefinitionToDowngrade.MyRight;
                }

                // Dropping to one position puts the last remaining card back into single-card
                // mode.
                if (downgradedPositionController.PositionCount == 1)
                {
                    positionDefinitionToDowngrade.AssociatedViewModel.IsInSingleCardMode = true;
                }             
  
                replacementPositionDefinition = downgradedPositionController.NorthMostWestPosition;
                downgradedPositionController.RelinkRemovedNeighboursAndSetCounterClockwiseAnimation(positionDefinitionToDowngrade.AssociatedViewModel, replacementPositionDefinition, storyboard, animationDuration);
            }
            else
            {
                positionDefinitionToDowngrade = currentPositionController.NorthMostEastPosition;
                if (positionDefinitionToDowngrade.AssociatedViewModel == null)
                {
                    positionDefinitionToDowngrade = positionDefinitionToDowngrade.MyLeft;
                }

                if (downgradedPositionController.PositionCount == 1)
                {
                    positionDefinitionToDowngrade.AssociatedViewModel.IsInSingleCardMode = true;
                }
                    
                
                replacementPositionDefinition = downgradedPositionController.NorthMostEastPosition;
                downgradedPositionController.RelinkRemovedNeighboursAndSetClockwiseAnimation(positionDefinitionToDowngrade.AssociatedViewModel, replacementPositionDefinition, storyboard, animationDuration);                
            }

            visibleParticipantViewModelList.Remove(participantViewForRemoval);
            carouselViewModel.View.RootViewport.Children.Remove(visualToRemove);
                                    
            dataNodeCollection.RemoveDataNode(node);
            // If the same controller instance is passed as both, a reset would wipe the positions
            // just relinked, so it is skipped.
            if (currentPositionController != downgradedPositionController)
            {
                currentPositionController.Reset();
            }
        }

        public void RemoveNodeWithoutPositionControllerDowngrade(DataNode node, CarouselModel carouselViewModel, List<CarouselParticipantModel> visibleParticipantViewModelList, IDefinedPositionOnCarouselPathController currentPositionController, IDefinedPositionOnCarouselPathController downgradedPositionController, DataNodeCollection dataNodeCollection, Storyboard storyboard, double animationDuration, bool isForPreview, Queue<Viewport2DVisual3D> availableNodeVisuals)
        {
            Viewport2DVisual3D visualToRemove = node.PrimaryViewModel.VisualModel3D;
            CarouselParticipantModel participantViewForRemoval = node.PrimaryViewModel;
            double viewRadianOnCarouselPath = node.PrimaryViewModel.View.RadianOnCarouselPath;

            //reset the view/ datamodel association stuff
            DisassociateParticipantViewFromCarousel(node, storyboard, animationDuration, availableNodeVisuals);

            // handle the node neighbour-replacement animation
            DefinedPositionOnCarouselPath oldNorthMostWestPosition = null;
            DefinedPositionOnCarouselPath oldNorthMostEastPosition = null;
            DefinedPositionOnCarouselPath newNorthMostWestOrEastPosition = null;

            // A preview chooses the side from parity rather than the radian. The disassociation
            // above does not change the collection count, so the parity still includes the node
            // being removed.
            if (isForPreview)
            {
                // just check whether the current nodes overlap the two north-most positions of the currentPositionController (this would be the case if the participant count is even)                
                if (dataNodeCollection.HasOddNumberOfEntries)
                {
                    oldNorthMostWestPosition = currentPositionController.NorthMostWestPosition;
                    newNorthMostWestOrEastPosition = downgradedPositionController.NorthMostWestPosition;
                }
                else
                {
                    oldNorthMostEastPosition = currentPositionController.NorthMostEastPosition;
                    newNorthMostWestOrEastPosition = downgradedPositionController.NorthMostEastPosition;
                }
            }
            else
            {
                // are we removing the north most west or the north most east node
                if (viewRadianOnCarouselPath <= (Math.PI / 2) || viewRadianOnCarouselPath > ((3 * Math.PI) / 2))
                {
                    oldNorthMostWestPosition = currentPositionController.NorthMostWestPosition;
                    newNorthMostWestOrEastPosition = downgradedPositionController.NorthMostWestPosition;
                }
                else
                {
                    oldNorthMostEastPosition = currentPositionController.NorthMostEastPosition;
                    newNorthMostWestOrEastPosition = downgradedPositionController.NorthMostEastPosition;
                }
            }


            // Exactly one of the old north-most positions is set, so this picks a
            // counter-clockwise or clockwise closing move.
            if (oldNorthMostWestPosition != null)
            {
                // If the removed participant itself held this position, its view model is now null
                // and the relink receives null.
                downgradedPositionController.RelinkRemovedNeighboursAndSetCounterClockwiseAnimation(oldNorthMostWestPosition.AssociatedViewModel, newNorthMostWestOrEastPosition, storyboard, animationDuration);
            }
            else
            {
                downgradedPositionController.RelinkRemovedNeighboursAndSetClockwiseAnimation(oldNorthMostEastPosition.AssociatedViewModel, newNorthMostWestOrEastPosition, storyboard, animationDuration);
            }

            visibleParticipantViewModelList.Remove(participantViewForRemoval);
            carouselViewModel.View.RootViewport.Children.Remove(visualToRemove);
            // Removing the node before looking for gaps keeps the hidden-list refill from
            // considering the node being removed.
            dataNodeCollection.RemoveDataNode(node);

            // The controller is not downgraded, so fewer visible participants can leave a position
            // empty. It is refilled from the hidden list, and an empty hidden list throws.
            DefinedPositionOnCarouselPath anyUnoccupiedPosition = downgradedPositionController.GetAnyUnoccupiedPosition();

            // check if the downgrade caused a gap in the carousel and fill it with something if so
            if (anyUnoccupiedPosition != null)
            {
                AssociateUnoccupiedPositionWithANodeInHiddenZone(carouselViewModel, dataNodeCollection, anyUnoccupiedPosition, visibleParticipantViewModelList, storyboard, animationDuration, availableNodeVisuals);
            }           
        }

        /// <summary>
        /// Returns how many nodes are between the home position and the far-left (around 3 o'clock axis) side of the carousel.
        /// </summary>
        /// <returns></returns>
        public int NumNodesOnLeftHalfOfCarousel(IDefinedPositionOnCarouselPathController currentPositionController)
        {
            DefinedPositionOnCarouselPath startPosition = currentPositionController.HomePosition;
            DefinedPositionOnCarouselPath endPosition = currentPositionController.NorthMostWestPosition;
            int count = 0;
            do
            {
                ++count;
                startPosition = startPosition.MyLeft;
                if (startPosition == endPosition)
                {
                    break;
                }
            }
            while (startPosition != null);
            return count;
        }

        private void AssociateUnoccupiedPositionWithANodeInHiddenZone(CarouselModel carouselViewModel, DataNodeCollection dataNodeCollection, DefinedPositionOnCarouselPath unoccupiedPosition, List<CarouselParticipantModel> visibleParticipantViewModelList, Storyboard storyboard, double animationDuration, Queue<Viewport2DVisual3D> availableNodeVisuals)
        {
            DataNode reMappableData = null;
            // Gaps strictly between pi/2 and 3pi/2 take the front of the hidden list, which the
            // west side pushes onto; all other gaps take the back.
            if (unoccupiedPosition.RadPosition > (Math.PI / 2) && unoccupiedPosition.RadPosition < ((3 * Math.PI) / 2))
            {
                reMappableData = dataNodeCollection.RemoveFirstFromHiddenList();
            }
            else
            {
                reMappableData = dataNodeCollection.RemoveLastFromHiddenList();
            }

            if (reMappableData != null)
            {
                // instantiate a new participant visual / view model
                Viewport2DVisual3D availableVisualModel3D = availableNodeVisuals.Dequeue();
                CarouselParticipantModel availableViewModel = ((CarouselParticipant)availableVisualModel3D.Visual).ViewModel;
                // associate the participant view with the node data
                CarouselParticipantModel reMappedParticipantModel = AssociateParticipantViewAndData(reMappableData, availableViewModel);
                // A refilled card comes in straight as a normal, non-drop-target card in carousel
                // mode, with no preview stage.
                reMappedParticipantModel.CanRotateOnSelfAxis = true;
                reMappedParticipantModel.DoApplyInvisibilityInHiddenZone = true;
                reMappedParticipantModel.IsDropTarget = false;
                reMappedParticipantModel.IsInSingleCardMode = false;

                //associate the node view with the position (which will set radiad position and position controller home position automatically on the position controller)
                if (unoccupiedPosition.MyRight != null)
                {
                    // The links go both ways: the new card points at its neighbours and they point
                    // back at it. Empty neighbour positions are skipped.
                    reMappedParticipantModel.MyRight = unoccupiedPosition.MyRight.AssociatedViewModel;
                    if (reMappedParticipantModel.MyRight != null)
                    {
                        reMappedParticipantModel.MyRight.MyLeft = reMappedParticipantModel;
                    }
                }

                if (unoccupiedPosition.MyLeft != null)
                {
                    reMappedParticipantModel.MyLeft = unoccupiedPosition.MyLeft.AssociatedViewModel;
                    if (reMappedParticipantModel.MyLeft != null)
                    {
                        reMappedParticipantModel.MyLeft.MyRight = reMappedParticipantModel;
                    }
                }

                // Unlike the other adds, the position is wired by hand here rather than through
                // ApplyNextAvailableDefinedPositionTo, so the card fills this exact gap.
                unoccupiedPosition.AssociatedViewModel = reMappedParticipantModel;
                reMappedParticipantModel.PositionDefinition = unoccupiedPosition;

                carouselViewModel.View.RootViewport.Children.Add(availableVisualModel3D);

                // set up the model management
                visibleParticipantViewModelList.Add(reMappedParticipantModel);
                // The fade takes 90% of the animation duration, so it finishes before the rotation
                // that opened the gap.
                reMappedParticipantModel.FadeOutDropZoneAndFadeInParticipant(storyboard, animationDuration * 0.90, 0.0);
            }
            else
            {
                throw new System.InvalidOperationException("No available node data to map to an empty position");
            }
        }

        private CarouselParticipantModel AssociateParticipantViewAndData(DataNode dataNode, CarouselParticipantModel participantViewModel)
        {
            // The link runs both ways, and the data-to-view half is what later removals use to
            // find the card.
            participantViewModel.Data = dataNode;
            dataNode.PrimaryViewModel = participantViewModel;
            return participantViewModel;
        }

        private void DisassociateParticipantViewFromCarousel(DataNode oldNode, Storyboard storyboard, double animationDuration, Queue<Viewport2DVisual3D> availableNodeVisuals)
        {
            // This throws if the view model has no position, so the node must be placed on the
            // carousel.
            DefinedPositionOnCarouselPath definedPositionOfOldNode = oldNode.PrimaryViewModel.PositionDefinition;
            CarouselParticipantModel participantViewForReuse = oldNode.PrimaryViewModel;
           

            // The visual is returned to the pool before the view model reset, and it stays the
            // same object for reuse.
            availableNodeVisuals.Enqueue(participantViewForReuse.VisualModel3D);          
            participantViewForReuse.FadeOutDropZoneAndFadeOutParticipant();

            definedPositionOfOldNode.AssociatedViewModel = null;
            participantViewForReuse.PositionDefinition = null;                        

            // sever ties with adjacent visuals
            if (participantViewForReuse.MyRight != null)
            {
                // The neighbours are joined to each other around the card, so the chain stays
                // unbroken when a middle card is removed.
                participantViewForReuse.MyRight.MyLeft = participantViewForReuse.MyLeft;
            }
            if (participantViewForReuse.MyLeft != null)
            {
                participantViewForReuse.MyLeft.MyRight = participantViewForReuse.MyRight;
            }
            participantViewForReuse.MyRight = null;
            participantViewForReuse.MyLeft = null;

            // The view model is reset last, after its neighbour and position links have been read
            // and cleared.
            participantViewForReuse.Reset();
            oldNode.ResetNodeProperties();
        }
    }
}
