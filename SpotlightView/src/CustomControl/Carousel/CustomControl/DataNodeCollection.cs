/*
 * Tracks the participant nodes shown in a carousel. Every node sits in a full dictionary keyed by
 * itself, and it is split between a visible dictionary and an ordered hidden list, with a separate
 * selected dictionary and a cache of recently removed nodes. AddDataNode makes new nodes visible;
 * the hidden-list methods move nodes between visible and hidden; SortAtoZ and SortZtoA rebuild
 * both from the full set. Lookups search the full set by key, engine participant id, correlation
 * id or URI suffix, and the Apply methods resolve a node through GetNode(DataNode) before setting
 * one flag on it. The selection methods keep each node's IsSelected in step with the selected
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SpotlightView.CustomControl.Carousel.Util;
using SpotlightView.StateMachine;
using System.Diagnostics;
using Flare.Framework.Utility;
using Flare.Framework.Enums;

namespace SpotlightView.CustomControl.Carousel.CustomControl
{
    public class DataNodeCollection
    {
        /// <summary>
        /// Holds every node, mapped to itself. Indexing it with an equal key returns the stored
        /// instance, which is the object GetNode and the selection methods change. The sort methods
        /// assert that its count equals the visible count plus the hidden count.
        /// </summary>
        private readonly Dictionary<DataNode, DataNode> fullDataCollection;
        /// <summary>
        /// Holds the nodes that are not in the hidden list. AddDataNode and
        /// RemoveFirst/RemoveLastFromHiddenList add to it, and AddFirst/AddLastToHiddenList take
        /// nodes out of it.
        /// </summary>
        private readonly Dictionary<DataNode, DataNode> visibleDataCollection;
        /// <summary>
        /// Holds the selected nodes. Each node that the selection methods add here has IsSelected
        /// set to true.
        /// </summary>
        private readonly Dictionary<DataNode, DataNode> selectedDataCollection;

        /// <summary>
        /// Keeps the hidden nodes in order. The front and back are what RemoveFirstFromHiddenList
        /// and RemoveLastFromHiddenList return next, so the order decides which node comes back on
        /// each side.
        /// </summary>
        private readonly LinkedList<DataNode> hiddenDataLinkedList;
        /// <summary>
        /// RemoveDataNode replaces the contents with the one node it removes, and
        /// BulkUpdatePreviouslyRemovedParticipantCache replaces them with a whole list.
        /// </summary>
        private readonly List<DataNode> previouslyDeletedDataList;

        /// <summary>
        /// Starts with every container empty.
        /// </summary>
        public DataNodeCollection()
            : this(
                  new Dictionary<DataNode, DataNode>(),
                  new Dictionary<DataNode, DataNode>(),
                  new Dictionary<DataNode, DataNode>(),
                  new LinkedList<DataNode>(),
                  new List<DataNode>())
        {
        }

        /// <summary>
        /// Stores the given containers as they are. All later state lives in these five objects.
        /// </summary>
        private DataNodeCollection(
            Dictionary<DataNode, DataNode> fullDataCollection,
            Dictionary<DataNode, DataNode> visibleDataCollection,
            Dictionary<DataNode, DataNode> selectedDataCollection,
            LinkedList<DataNode> hiddenDataLinkedList,
            List<DataNode> previouslyDeletedDataList)
        {
            this.fullDataCollection = fullDataCollection;
            this.visibleDataCollection = visibleDataCollection;
            this.selectedDataCollection = selectedDataCollection;
            this.hiddenDataLinkedList = hiddenDataLinkedList;
            
            this.previouslyDeletedDataList = previouslyDeletedDataList;
        }

        #region Properties
        /// <summary>
        /// Counts hidden nodes too, so 4 visible plus 3 hidden gives 7, which returns true.
        /// </summary>
        public bool HasOddNumberOfEntries
        {
            get
            {
                return (this.fullDataCollection.Count % 2 != 0);
            }
        }

        /// <summary>
        /// Includes hidden nodes. VisibleNodeCount excludes them.
        /// </summary>
        public int Count
        {
            get
            {
                return fullDataCollection.Count;
            }
        }

        public int VisibleNodeCount
        {
            get
            {
                return this.visibleDataCollection.Count;
            }
        }

        /// <summary>
        /// Returns the first value that the visible dictionary enumerates, or null when no node is
        /// visible.
        /// </summary>
        public DataNode GetFirstVisibleNode()
        {
            return this.visibleDataCollection.Count > 0 ? this.visibleDataCollection.Values.First() : null;
        }

        /// <summary>
        /// Orders all nodes by LastName using ParticipantLastNameComparer, then deals them out in
        /// three runs. The first numNodesOnLeftHalfOfCarousel nodes become visible, the next nodes
        /// fill the hidden list up to its earlier size, and the rest become visible. For example,
        /// with 10 nodes, a left half of 3 and 4 hidden, sorted positions 1–3 are visible, 4–7 are
        /// hidden and 8–10 are visible. Selection is left untouched.
        /// </summary>
        public void SortAtoZ(int numNodesOnLeftHalfOfCarousel)
        {
            // The check only runs in debug builds. It requires every node to be either visible or
            // hidden before both containers are rebuilt.
            Debug.Assert(this.fullDataCollection.Count == this.visibleDataCollection.Count + this.hiddenDataLinkedList.Count, "Internal data inconsistency detected for carousel data node collection.");

            int visibleIndex = 1;
            int hiddenIndex = 1;
            // The count is read before the Clear below so that the hidden list keeps the same size
            // after the sort.
            int hiddenSize = hiddenDataLinkedList.Count;

            this.visibleDataCollection.Clear();
            this.hiddenDataLinkedList.Clear();

            var orderedDataNodeLinqCollection = this.fullDataCollection.Values.OrderBy(node => node.LastName, new ParticipantLastNameComparer());

            foreach (DataNode node in orderedDataNodeLinqCollection)
            {
                // visibleIndex only grows in this branch, so once the left half is full it stays
                // one past numNodesOnLeftHalfOfCarousel for the rest of the loop.
                if (visibleIndex <= numNodesOnLeftHalfOfCarousel)
                {
                    this.visibleDataCollection.Add(node, node);
                    visibleIndex++;
                    continue;
                }
                else if (visibleIndex > numNodesOnLeftHalfOfCarousel && hiddenIndex <= hiddenSize && hiddenSize > 0)
                {
                    // With hiddenSize 0 this branch never runs, so every node after the left half
                    // becomes visible.
                    this.hiddenDataLinkedList.AddLast(node);
                    hiddenIndex++;
                    continue;
                }

                // These are the nodes after both the left half and the hidden quota, which form
                // the visible right side.
                this.visibleDataCollection.Add(node, node);                
            }
        }

        /// <summary>
        /// Uses the same three-run split as SortAtoZ, with the last-name order reversed.
        /// </summary>
        public void SortZtoA(int numNodesOnLeftHalfOfCarousel)
        {
            Debug.Assert(this.fullDataCollection.Count == this.visibleDataCollection.Count + this.hiddenDataLinkedList.Count, "Internal data inconsistency detected for carousel data node collection.");
            int visibleIndex = 1;
            int hiddenIndex = 1;
            int hiddenSize = hiddenDataLinkedList.Count;

            this.visibleDataCollection.Clear();
            this.hiddenDataLinkedList.Clear();

            var orderedDataNodeLinqCollection = fullDataCollection.Values.OrderByDescending(node => node.LastName, new ParticipantLastNameComparer());
            foreach (DataNode node in orderedDataNodeLinqCollection)
            {
                if (visibleIndex <= numNodesOnLeftHalfOfCarousel)
                {
                    this.visibleDataCollection.Add(node, node);
                    visibleIndex++;
                    continue;
                }
                else if (visibleIndex > numNodesOnLeftHalfOfCarousel && hiddenIndex <= hiddenSize && hiddenSize > 0)
                {
                    this.hiddenDataLinkedList.AddLast(node);
                    hiddenIndex++;
                    continue;
                }

                this.visibleDataCollection.Add(node, node);
            }
        }

        /// <summary>
        /// Returns a live view of the visible dictionary. Adding or removing nodes while a caller
        /// enumerates it throws InvalidOperationException.
        /// </summary>
        public Dictionary<DataNode, DataNode>.ValueCollection VisibleNodeValues
        {
            get
            {
                return this.visibleDataCollection.Values;
            }
        }

        /// <summary>
        /// Updates participant count in participant announcements,
        /// also used by floater donut control in spotlight
        /// </summary>
        public List<DataNode> CopyOfVisibleNodeValues
        {
            get
            {
                // Returns a new list each time, so callers can iterate it while the collection
                // changes.
                return new List<DataNode>(this.visibleDataCollection.Values);
            }
        }

        /// <summary>
        /// Returns the internal list itself, so changes made by a caller alter the cache.
        /// </summary>
        public List<DataNode> PreviouslyDeletedNodeValues
        {
            get
            {
                return previouslyDeletedDataList;
            }
        }

        /// <summary>
        /// Returns a live view of every node, including hidden ones.
        /// </summary>
        public Dictionary<DataNode, DataNode>.ValueCollection Values
        {
            get
            {
                return this.fullDataCollection.Values;
            }
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Adds the data node if it is not already in the collection
        /// </summary>
        /// <param name="newData">Data node to add</param>
        /// <returns>True if data node is added, false if not</returns>
        public bool AddDataNode(DataNode newData)
        {
            // A duplicate key returns false and changes nothing. A new node becomes visible, is
            // not selected and is not added to the hidden list.
            if (!this.fullDataCollection.ContainsKey(newData))
            {
                this.fullDataCollection.Add(newData, newData);
                this.visibleDataCollection.Add(newData, newData);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the data node if it exists in the collection
        /// </summary>
        /// <param name="dataToRemove">Data node to remove</param>
        public void RemoveDataNode(DataNode dataToRemove)
        {
            // GetNode matches by key and then by engine participant id, so the instance removed
            // may be a stored node other than the argument.
            DataNode dataNode = GetNode(dataToRemove);

            if (dataNode != null)
            {
                fullDataCollection.Remove(dataNode);
                // Set IsSelected to be false when removing participant so that when adding back again, all participants 
                // will start off deselected.
                dataNode.IsSelected = false;
                // Only the most recently removed node is kept. Removing A and then B leaves [B],
                // while removing A twice leaves [A].
                if (!previouslyDeletedDataList.Contains(dataNode))
                {
                    previouslyDeletedDataList.Clear();
                    previouslyDeletedDataList.Add(dataNode);
                }
                visibleDataCollection.Remove(dataNode);
                this.selectedDataCollection.Remove(dataNode);
                // Each Remove does nothing when the node is absent, so a node can be dropped from
                // whichever containers held it.
                this.hiddenDataLinkedList.Remove(dataNode);
            }
        }

        /// <summary>
        /// Adds the data node to the beginning of the hidden data list
        /// </summary>
        /// <param name="node">Data node to add</param>
        public void AddFirstToHiddenList(DataNode node)
        {
            // The node goes to the front, which RemoveFirstFromHiddenList returns next, and it is
            // taken out of the visible set.
            hiddenDataLinkedList.AddFirst(node);
            if (this.visibleDataCollection.ContainsKey(node))
            {
                visibleDataCollection.Remove(node);
            }
        }

        /// <summary>
        /// Adds the data node to the end of the hidden data list
        /// </summary>
        /// <param name="node">Data node to add</param>
        public void AddLastToHiddenList(DataNode node)
        {
            // The node goes to the back, which RemoveLastFromHiddenList returns next, and it is
            // taken out of the visible set.
            hiddenDataLinkedList.AddLast(node);
            if (this.visibleDataCollection.ContainsKey(node))
            {
                visibleDataCollection.Remove(node);
            }
        }

        /// <summary>
        /// The first pass compares each node's Participant with the argument using ==. The second
        /// pass reads participant.UriHandle and participant.ContactReference, so the argument must
        /// not be null there.
        /// </summary>
        public bool ContainsNode(Flare.SessionService.Interfaces.IParticipant participant)
        {
            foreach (DataNode node in this.fullDataCollection.Values)
            {
                if (node.Participant != null)
                {
                    if (node.Participant == participant)
                    {
                        return true;
                    }
                }
            }

            // The fallback matches a node only when its URI ends with the participant's URI, both
            // contacts are non-null and equal, and the node has no engine participant id yet.
            foreach (DataNode node in this.fullDataCollection.Values)
            {
                if (SipUriUtil.DoesEndWith(node.UriHandle, participant.UriHandle))
                {
                    if (participant.ContactReference != null && node.Contact != null)
                    {
                        if (participant.ContactReference == node.Contact)
                        {
                            if (string.IsNullOrWhiteSpace(node.EngineParticipantId))
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A null or blank id returns false at once, so nodes with empty ids are never found this
        /// way.
        /// </summary>
        public bool ContainsNode(string engineParticipantId)
        {
            if (string.IsNullOrWhiteSpace(engineParticipantId))
            {
                return false;
            }

            foreach (DataNode node in this.fullDataCollection.Values)
            {
                if (node.EngineParticipantId == engineParticipantId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Tries the dictionary key first and then the engine participant id. That is the same
        /// order GetNode(DataNode) uses.
        /// </summary>
        public bool ContainsNode(DataNode node)
        {
            if (this.fullDataCollection.ContainsKey(node))
            {
                return true;
            }

            if (this.ContainsNode(node.EngineParticipantId))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Matches a node only when its view model is a drop target, its Contact equals
        /// node.Contact, and its URI ends with node's URI. GetNodeInDropTargetState uses the same
        /// test but returns the node.
        /// </summary>
        public bool ContainsNodeInDropTargetState(DataNode node)
        {
            foreach (var item in this.fullDataCollection.Values)
            {
                if (item.PrimaryViewModel != null && item.PrimaryViewModel.IsDropTarget)
                {
                    if (item.Contact == node.Contact && SipUriUtil.DoesEndWith(item.UriHandle, node.UriHandle))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Scans the linked list, so the cost grows with the hidden count.
        /// </summary>
        public bool NodeIsInHiddenZone(DataNode node)
        {
            return this.hiddenDataLinkedList.Contains(node);
        }

        /// <summary>
        /// Returns a live view, so it changes as the selection changes.
        /// </summary>
        public Dictionary<DataNode, DataNode>.ValueCollection GetAllSelectedNodeValueCollection()
        {
            return this.selectedDataCollection.Values;
        }

        /// <summary>
        /// Set the node to be selected and deselect all others nodes,
        /// if none are selected then always set the node as IsSelected = true
        /// </summary>
        /// <param name="nodeToToggleSelectionStatus"></param>
        public void ClearAndToggleNodeSelected(DataNode nodeToToggleSelectionStatus)
        {
            // Deselects every other selected node. If any was deselected, the target is selected;
            // if not, the target is toggled. For example, with A and B selected, clicking A
            // deselects B and keeps A selected. With only A selected, clicking A deselects A. With
            // nothing selected, clicking C selects C.
            bool alteredSelectionStatus = false;
            foreach (DataNode nodeEntry in this.selectedDataCollection.Values)
            {
                if (nodeEntry != nodeToToggleSelectionStatus)
                {
                    if (nodeEntry.IsSelected)
                    {
                        nodeEntry.IsSelected = false;
                        alteredSelectionStatus = true;
                    }
                }
            }

            // The clear comes after the loop because changing the dictionary while enumerating it
            // would throw. The target is re-added below only if it ends up selected.
            this.selectedDataCollection.Clear();

            // A node not in the full set still causes the old selection to be cleared, but nothing
            // is selected.
            if (this.fullDataCollection.ContainsKey(nodeToToggleSelectionStatus))
            {
                if (alteredSelectionStatus)
                {
                    this.fullDataCollection[nodeToToggleSelectionStatus].IsSelected = true;
                }
                else
                {
                    this.fullDataCollection[nodeToToggleSelectionStatus].IsSelected = !this.fullDataCollection[nodeToToggleSelectionStatus].IsSelected;
                }

                // After this step the selected dictionary holds at most this one node.
                if (this.fullDataCollection[nodeToToggleSelectionStatus].IsSelected)
                {
                    this.selectedDataCollection.Add(nodeToToggleSelectionStatus, this.fullDataCollection[nodeToToggleSelectionStatus]);
                }
            }
        }

        /// <summary>
        /// Unknown nodes are ignored. The flag is set on the stored instance, and the node is added
        /// to the selected dictionary only if it is not already there.
        /// </summary>
        public void SetNodeSelected(DataNode nodeToSetSelectionStatus)
        {
            if (this.fullDataCollection.ContainsKey(nodeToSetSelectionStatus))
            {
               this.fullDataCollection[nodeToSetSelectionStatus].IsSelected = true;

               if (!this.selectedDataCollection.ContainsKey(nodeToSetSelectionStatus))
               {
                   this.selectedDataCollection.Add(nodeToSetSelectionStatus, this.fullDataCollection[nodeToSetSelectionStatus]);
               }
            }
        }

        /// <summary>
        /// Unknown nodes are ignored. For known nodes the flag is cleared and any selected entry is
        /// removed.
        /// </summary>
        public void SetNodeUnSelected(DataNode nodeToUnsetSelectionStatus)
        {
            if (this.fullDataCollection.ContainsKey(nodeToUnsetSelectionStatus))
            {
                this.fullDataCollection[nodeToUnsetSelectionStatus].IsSelected = false;

                if (this.selectedDataCollection.ContainsKey(nodeToUnsetSelectionStatus))
                {
                    this.selectedDataCollection.Remove(nodeToUnsetSelectionStatus);
                }
            }
        }

        /// <summary>
        /// Includes hidden nodes. Nodes already in the selected dictionary are skipped, so their
        /// IsSelected is not rewritten.
        /// </summary>
        public void SetAllNodesSelected()
        {
            foreach (DataNode nodeEntry in this.fullDataCollection.Values)
            {
                if (!this.selectedDataCollection.ContainsKey(nodeEntry))
                {
                    nodeEntry.IsSelected = true;
                    this.selectedDataCollection.Add(nodeEntry, nodeEntry);
                }
            }
        }

        /// <summary>
        /// The dictionary is cleared after the loop, which is needed because it cannot be changed
        /// while being enumerated.
        /// </summary>
        public void SetAllNodesUnSelected()
        {
            foreach (DataNode nodeEntry in this.selectedDataCollection.Values)
            {
                nodeEntry.IsSelected = false;
            }

            this.selectedDataCollection.Clear();
        }

        /// <summary>
        /// A node whose Participant equals the argument under == is returned alone in a one-item
        /// list. Otherwise this returns every URI-suffix match that has no engine participant id,
        /// which may be an empty list. Unlike ContainsNode, the fallback does not compare contacts.
        /// </summary>
        public IList<DataNode> GetAllMatchingNode(Flare.SessionService.Interfaces.IParticipant participant)
        {
            IList<DataNode> matchingNodes = new List<DataNode>();

            foreach (DataNode node in this.fullDataCollection.Values)
            {
                if (node.Participant != null)
                {
                    if (node.Participant == participant)
                    {
                        matchingNodes.Add(node);
                        return matchingNodes;
                    }
                }
            }

            return GetAllUriEndsWithMatches(participant);
        }

        /// <summary>
        /// A blank id returns null. Otherwise this returns the first node with an equal id.
        /// </summary>
        public DataNode GetNode(string engineParticipantId)
        {
            if (string.IsNullOrWhiteSpace(engineParticipantId))
            {
                return null;
            }

            foreach (DataNode node in this.fullDataCollection.Values)
            {
                if (node.EngineParticipantId == engineParticipantId)
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Guid.Empty returns null without searching.
        /// </summary>
        public DataNode GetNode(Guid correlationId)
        {
            if (Guid.Empty == correlationId)
            {
                return null;
            }

            foreach (DataNode node in this.fullDataCollection.Values)
            {
                if (node.CorrelationId.Equals(correlationId))
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Applies both tests to each node in turn, so an earlier node that matches only the
        /// correlation id wins over a later node that matches the engine id. A blank id or
        /// Guid.Empty turns its test off, and with both off the result is null.
        /// </summary>
        public DataNode GetNode(string engineParticipantId, Guid correlationId)
        {
            foreach (DataNode node in this.fullDataCollection.Values)
            {
                if (!string.IsNullOrWhiteSpace(engineParticipantId) && node.EngineParticipantId == engineParticipantId)
                {
                    return node;
                }
                if (Guid.Empty != correlationId && node.CorrelationId.Equals(correlationId))
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// TryGetValue returns the stored instance equal to the argument. If there is none, a node
        /// with the same engine participant id is used.
        /// </summary>
        public DataNode GetNode(DataNode node)
        {
            DataNode dataNode = null;
            if (this.fullDataCollection.TryGetValue(node, out dataNode))
            {
                return dataNode;
            }

            return this.GetNode(node.EngineParticipantId);
        }

        /// <summary>
        /// Uses the same drop-target, contact and URI-suffix test as ContainsNodeInDropTargetState,
        /// and returns the first node that matches.
        /// </summary>
        public DataNode GetNodeInDropTargetState(DataNode node)
        {
            foreach (var item in this.fullDataCollection.Values)
            {
                if (item.PrimaryViewModel != null && item.PrimaryViewModel.IsDropTarget)
                {
                    if (item.Contact == node.Contact && SipUriUtil.DoesEndWith(item.UriHandle, node.UriHandle))
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Applies the value to every node, hidden ones included.
        /// </summary>
        public void ApplyIsManagedByLocalModeratorOnAllParticipants(bool isManagedByLocalModerator)
        {
            foreach (DataNode node in this.fullDataCollection.Values)
            {
                node.IsManagedByLocalModerator = isManagedByLocalModerator;
            }
        }

        /// <summary>
        /// This and the other Apply methods resolve the node through GetNode(DataNode), so an
        /// argument with the same engine participant id updates the stored node. A node that is not
        /// found is ignored.
        /// </summary>
        public void ApplyParticipantModeratorState(DataNode dataNode, bool isModerator)
        {
            DataNode node = this.GetNode(dataNode);
            if (node != null)
            {
                node.IsModerator = isModerator;
            }
        }

        public void ApplyParticipantPresenterState(DataNode dataNode, bool isPresenter)
        {
            DataNode node = this.GetNode(dataNode);
            if (node != null)
            {
                node.IsPresenter = isPresenter;
            }
        }

        public void ApplyModeratorMutedState(DataNode dataNode, bool isMuted)
        {
            DataNode node = this.GetNode(dataNode);
            if (node != null)
            {
                node.IsMuted = isMuted;
            }
        }

        /// <summary>
        /// Clears IsMuted on every node, hidden ones included.
        /// </summary>
        public void ResetModeratorMuteStateOnAllParticipants()
        {
            foreach (DataNode node in this.fullDataCollection.Values)
            {
                node.IsMuted = false;
            }
        }

        /// <summary>
        /// When muting all by the moderator we need to take action only on the audio participants
        /// </summary>
        public void SetModeratorMuteStateOnParticipants(Flare.Framework.Enums.ParticipationState state)
        {
            // Mutes only the nodes whose ParticipationState is InCall. Other nodes keep their
            // current IsMuted.
            foreach (DataNode node in this.fullDataCollection.Values)
            {
                if (node.ParticipationState == Flare.Framework.Enums.ParticipationState.InCall)
                {
                    node.IsMuted = true;
                }
            }
        }

        public void ApplyParticipantOnHoldState(DataNode dataNode, bool isOnHold)
        {
            DataNode node = this.GetNode(dataNode);
            if (node != null)
            {
                node.IsOnHold = isOnHold;
            }
        }

        public void ApplyParticipantCollaborationState(DataNode dataNode, bool isJoined)
        {
           DataNode node = this.GetNode(dataNode);
            if (node != null)
            {
                node.HasJoinedWebCollaboration = isJoined;
            }
        }

        public void ApplyParticipantActiveTalkerState(DataNode dataNode, bool isActiveTalker)
        {
            DataNode node = this.GetNode(dataNode);
            if (node != null)
            {
                node.IsActiveTalker = isActiveTalker;
            }
        }

        public void ApplyVideoActiveState(DataNode dataNode, bool isVideoActive)
        {
            DataNode node = this.GetNode(dataNode);
            if (node != null)
            {
                node.IsVideoSessionActive = isVideoActive;
            }
        }

        public void ApplyParticipationState(DataNode dataNode, Flare.Framework.Enums.ParticipationState state)
        {
            DataNode node = this.GetNode(dataNode);
            if (node != null)
            {
                node.ParticipationState = state;
            }
        }

        /// <summary>
        /// Used by the EIP projection to get the corresponding node for the other party.
        /// </summary>
        /// <returns>Node for the other party</returns>
        public DataNode GetFirstNode()
        {
            // Returns the only node when the count is exactly 1, and null for 0 or 2 or more.
            if (this.Count == 1)
            {
                return fullDataCollection.First().Value;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Takes the front hidden node, makes it visible unless it already is, and returns it.
        /// Returns null when the hidden list is empty.
        /// </summary>
        public DataNode RemoveFirstFromHiddenList()
        {
            if (this.hiddenDataLinkedList.Count > 0)
            {
                var node = hiddenDataLinkedList.First.Value;
                hiddenDataLinkedList.RemoveFirst();

                if (!this.visibleDataCollection.ContainsKey(node))
                {
                    visibleDataCollection.Add(node, node);
                }

                return node;
            }

            return null;
        }

        /// <summary>
        /// Takes the back hidden node, makes it visible unless it already is, and returns it.
        /// Returns null when the hidden list is empty.
        /// </summary>
        public DataNode RemoveLastFromHiddenList()
        {
            if (this.hiddenDataLinkedList.Count > 0)
            {
                var node = hiddenDataLinkedList.Last.Value;
                hiddenDataLinkedList.RemoveLast();

                if (!this.visibleDataCollection.ContainsKey(node))
                {
                    visibleDataCollection.Add(node, node);
                }

                return node;
            }
           
            return null;
        }

        /// <summary>
        /// Clears all the collection
        /// </summary>
        public void Clear()
        {
            // Each node is reset before it is dropped, so a node added back later starts from
            // reset properties.
            foreach (DataNode node in this.fullDataCollection.Values)
            {
                node.ResetNodeProperties();
            }
            
            this.fullDataCollection.Clear();
            this.visibleDataCollection.Clear();
            this.selectedDataCollection.Clear();
            this.hiddenDataLinkedList.Clear();
            this.previouslyDeletedDataList.Clear();
        }

        public void ClearPreviouslyRemovedParticipantCache() {
            this.previouslyDeletedDataList.Clear();
        }

        /// <summary>
        /// Deselects each removed node, then replaces the cache with a copy of the list's elements.
        /// Later changes to the caller's list do not reach the cache.
        /// </summary>
        public void BulkUpdatePreviouslyRemovedParticipantCache(List<DataNode> removedDataNodeList) {
            foreach (DataNode dataNode in removedDataNodeList)
            {
                dataNode.IsSelected = false;
            }
            previouslyDeletedDataList.Clear();
            previouslyDeletedDataList.AddRange(removedDataNodeList);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Matches by URI suffix alone, and only nodes with no engine participant id. Contacts are
        /// not compared.
        /// </summary>
        private IList<DataNode> GetAllUriEndsWithMatches(Flare.SessionService.Interfaces.IParticipant participant)
        {
            List<DataNode> matchingNodes = new List<DataNode>();

            foreach (DataNode node in this.fullDataCollection.Values)
            {
                if (SipUriUtil.DoesEndWith(node.UriHandle, participant.UriHandle))
                {
                    if (string.IsNullOrWhiteSpace(node.EngineParticipantId))
                    {
                        matchingNodes.Add(node);
                    }
                }
            }

            return matchingNodes;
        }
        #endregion
    }
}
