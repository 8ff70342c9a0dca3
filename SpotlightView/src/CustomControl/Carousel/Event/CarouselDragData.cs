using System.Collections.Generic;
using SpotlightView.CustomControl.Carousel.CustomControl;

namespace SpotlightView.CustomControl.Carousel.Event
{
    /// <summary>
    /// CarouselDragData class
    /// </summary>
    public class CarouselDragData
    {
        /// <summary>
        /// data nodes field
        /// </summary>
        private readonly IList<DataNode> dataNodes;

        /// <summary>
        /// Data node field
        /// </summary>
        private readonly DataNode node;

        /// <summary>
        /// Carousel model field
        /// </summary>
        private CarouselModel model;



        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">carousel model</param>
        /// <param name="node">data node</param>
        public CarouselDragData(CarouselModel model, DataNode node)
        {
            // Built this way, DataNodes is null and only Node is set.
            this.model = model;
            this.node = node;
        }

        /// <summary>
        /// Construcor 2
        /// </summary>
        /// <param name="model">carousel model</param>
        /// <param name="dataNodes">data nodes</param>
        public CarouselDragData(CarouselModel model, IList<DataNode> dataNodes)
        {
            // Built this way, Node is null and only DataNodes is set; the list is kept as given,
            // not copied.
            this.model = model;
            this.dataNodes = dataNodes;
        }


        /// <summary>
        /// Data nodes getter
        /// </summary>
        public IList<DataNode> DataNodes
        {
            get
            {
                // Null when the single-node constructor was used.
                return dataNodes;
            }
        }

        /// <summary>
        /// Data node getter
        /// </summary>
        public DataNode Node
        {
            get
            {
                // Null when the list constructor was used.
                return node;
            }
        }


        /// <summary>
        /// Carousel model getter
        /// </summary>
        public CarouselModel Model
        {
            get
            {
                return model;
            }
        }
    }
}
