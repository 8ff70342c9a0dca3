/*
 * Carries a carousel selection change as a routed event payload: the kind of update, the node or
 * nodes that changed, and a snapshot of the nodes selected after the change. Each constructor
 * copies the incoming lists into lists of its own, so later edits to the caller's lists do not
 * show up here, and a null list becomes an empty one. Only the spotlight reference can be set
 * after construction.
 */
using System.Collections.Generic;
using System.Windows;
using SpotlightView.CustomControl.Carousel.CustomControl;
using SpotlightView.CustomControl.Carousel.Enum;

namespace SpotlightView.CustomControl.Carousel.Event
{
    public class CarouselSelectionUpdateEventArgs : RoutedEventArgs
    {
        private readonly CarouselSelectionUpdateType updateType;
        private readonly DataNode selectionChangedNode;
        private readonly List<DataNode> selectionChangedNodes;
        private readonly List<DataNode> currentSelectedNodes;
        private SpotlightInstance spotlightViewReference;


        /// <summary>
        /// Single-node form: SelectionChangedNodes is left as an empty list, so handlers read
        /// SelectionChangedNode instead.
        /// </summary>
        public CarouselSelectionUpdateEventArgs(CarouselSelectionUpdateType updateType, DataNode selectionChangedNode, List<DataNode> currentSelectedNodes)
        {
            this.updateType = updateType;
            this.selectionChangedNode = selectionChangedNode;
            this.selectionChangedNodes = new List<DataNode>();
            this.currentSelectedNodes = new List<DataNode>();
            if (currentSelectedNodes != null)
            {
                this.currentSelectedNodes.AddRange(currentSelectedNodes);
            }
        }

        /// <summary>
        /// Multi-node form: SelectionChangedNode is null and the changed nodes are read from
        /// SelectionChangedNodes.
        /// </summary>
        public CarouselSelectionUpdateEventArgs(CarouselSelectionUpdateType updateType, List<DataNode> selectionChangedNodes, List<DataNode> currentSelectedNodes)
        {
            this.updateType = updateType;
            this.selectionChangedNode = null;
            this.selectionChangedNodes = new List<DataNode>();
            if (selectionChangedNodes != null)
            {
                this.selectionChangedNodes.AddRange(selectionChangedNodes);
            }

            this.currentSelectedNodes = new List<DataNode>();
            if (currentSelectedNodes != null)
            {
                this.currentSelectedNodes.AddRange(currentSelectedNodes);
            }
        }

        public CarouselSelectionUpdateType UpdateType { get { return updateType; } }
        public DataNode SelectionChangedNode { get { return selectionChangedNode; } }
        /// <summary>
        /// Returns the internal list itself, so a handler that edits it changes what later handlers
        /// of the same event see.
        /// </summary>
        public List<DataNode> SelectionChangedNodes { get { return selectionChangedNodes; } }
        public List<DataNode> CurrentSelectedNodes { get { return currentSelectedNodes; } }
        /// <summary>
        /// Left null unless something assigns it after the args are built.
        /// </summary>
        public SpotlightInstance SpotlightViewReference
        {
            get { return spotlightViewReference; }
            set { spotlightViewReference = value; }
        }

    }
}
