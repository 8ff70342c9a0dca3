using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using SpotlightView.CustomControl.Carousel.Controller;
using SpotlightView.CustomControl.Carousel.CustomControl;
using SpotlightView.CustomControl.Carousel.Util;
using SpotlightView.CustomControl.Spotlight.Enum;
using SpotlightView.CustomControl.Carousel.Enum;
namespace SpotlightView.CustomControl.Carousel.Controller
{
    /// <summary>
    /// PrimaryPositionAnimationController controls animation operations on all the primary positions on the ellipses
    /// </summary>
    public class PrimaryPositionAnimationController : AbstractPositionAnimationController
    {
        #region Constants
        /// <summary>
        /// Duration for carousel view rotation animation 
        /// </summary>
        public const double rotationAnimationDuration = 500; // in milliseconds

        /// <summary>
        /// Minimum number of nodes to show for carousel members to show self axis rotation
        /// </summary>
        public const int MIN_NODES_FOR_SELF_AXIS_ROTATION = 11;

        /// <summary>
        /// Number of node visuals that are stocked and are available for later use
        /// </summary>
        private const int MAX_AVAILABLE_NODE_VISUALS = 20; // NEEDS CONSTANT NUTURING if any of dimensional parameter of view changes
        #endregion

        #region Fields
        /// <summary>
        /// A layer of indirection to access viewModels. Favors information hiding.
        /// </summary>
        private readonly DataNodeCollection dataNodeCollection;

        /// <summary>
        /// Path on which the nodes will move around.
        /// </summary>
        private readonly EllipticalPath ellipticalPath;

        /// <summary>
        /// ParentViewModel that is containing this carousel.
        /// </summary>
        private readonly CarouselModel parentViewModel;

        /// <summary>
        /// Animation scope object that the carousel belongs to.
        /// </summary>
        private readonly FrameworkElement animationNameScopeObj;

        /// <summary>
        /// Predefined positions that carousel participants will be snapping to depending on the number of carousel members. 
        /// </summary>
        private readonly Dictionary<int, IDefinedPositionOnCarouselPathController> fixedPositionControllers;

        /// <summary>
        /// Math utility class that has number of helper maths functions. 
        /// </summary>
        private readonly CarouselMathUtility mathUtility;

        /// <summary>
        /// To track and hold actually displayed view models represented by node. Doesnt include nodes in visiblity hidden state
        /// </summary>
        private readonly List<CarouselParticipantModel> carouselViewModelList;

        /// <summary>
        /// Utility class which executes animation needed to populate the carousel.
        /// </summary>
        private readonly CarouselPopulationUtility carouselPopulationUtility;

        /// <summary>
        /// Nodes which are scheduled to be added into carousel. used typically when the carousel member is still in PREVIEW stage.
        /// if carousel trigger another animation before this participant is added, any repeated request to add will be discarded.
        /// </summary>
        private readonly List<DataNode> nodesWaitingToBeAdded;

        /// <summary>
        /// Queue containing all the refernce to available viewport model prevent any memory allocation at runtime
        /// </summary>
        private readonly Queue<Viewport2DVisual3D> availableNodeVisuals;

        /// <summary>
        /// Used to processes the series of scroll event and run animation on the carousel.
        /// </summary>
        private readonly MouseScrollEventAggregatorTimer mouseScrollFrameTimer;

        /// <summary>
        /// Fixed distance in radian that a single mouse scroll unit entitles.
        /// </summary>
        private readonly double scrollFrameRadianDistance;

        /// <summary>
        /// Hold continuous scroll events.
        /// </summary>
        private readonly Queue<int> mouseScrollDirectionQueue;

        /// <summary>
        /// Last recorded 3D position when mouse is pressed down on the surface of carousel.
        /// </summary>
        private Vector3D lastRecordedMouseDown3DPositionVector;

        /// <summary>
        /// Last recorded 2D position when mouse is pressed down on the surface of carousel.
        /// </summary>
        private Vector lastRecordedMouseDown2DPositionVector;

        /// <summary>
        /// Animation storyboard that will be executed to populate the carousel.
        /// </summary>
        private Storyboard storyBoard;

        /// <summary>
        /// Duration of the animation as milliseconds
        /// </summary>
        private double animationDuration;

        /// <summary>
        /// Flag telling whether an animation is in progress.
        /// </summary>
        private bool isAnimationInProgress;

        /// <summary>
        /// Flag telling whether mouse scrolling is in progress.
        /// </summary>
        private bool isMouseScrollingInProgress;
        #endregion

        #region Events
        /// <summary>
        /// Raised when a queued primary animation request has been processed.
        /// </summary>
        private event EventHandler<EventArgs> QueuedPrimaryAnimationRequestProcessedEvent;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor for the animator class
        /// </summary>
        /// <param name="parentViewModel" type="CarouselViewModel">
        ///     <para>
        ///         View model of the spotlight carousel.
        ///     </para>
        /// </param>
        /// <param name="ePath" type="ICarouselPath">
        ///     <para>
        ///         Interface to the path on which the carousel participants travel by.
        ///         In this class, instance of Elliptical Path implementing ICarouselPath is expected.
        ///     </para>
        /// </param>
        /// <param name="fixedPositionControllers" type="Dictionary<int,IDefinedPositionOnCarouselPathController>">
        ///     <para>
        ///     Store Index-IDefinedPositionOnCarouselPathController(i.e. 2 Position Controller) pairs.
        ///      
        ///     
        ///     </para>
        /// </param>
        /// <param name="dataNodeCollection" type="DataNodeCollection">
        ///     <para>
        ///         Layer of indirection that gives access to the DataNodes and their viewModel instances.
        ///     </para>
        /// </param>
        /// <param name="carouselNodeList" type="List<CarouselParticipantModel> ">
        ///     <para>
        ///         Collection to hold actual CarouselParticipant instances. FIFO rule.
        ///     </para>
        /// </param>
        public PrimaryPositionAnimationController(CarouselModel parentViewModel,
            ICarouselPath ePath,
            Dictionary<int, IDefinedPositionOnCarouselPathController> fixedPositionControllers,
            DataNodeCollection dataNodeCollection,
            List<CarouselParticipantModel> carouselNodeList)
            : this(parentViewModel,
                ePath,
                fixedPositionControllers,
                dataNodeCollection,
                carouselNodeList,
                new CarouselMathUtility(),
                new CarouselPopulationUtility(),
                new Queue<Viewport2DVisual3D>(),
                new List<DataNode>())
        {
        }

        /// <summary>
        /// Constructor for the animator class. Allows dependency injection of utility classes.
        /// </summary>
        /// <param name="parentViewModel" type="CarouselViewModel">
        ///     <para>
        ///         View model of the spotlight carousel.
        ///     </para>
        /// </param>
        /// <param name="ePath" type="ICarouselPath">
        ///     <para>
        ///         Interface to the path on which the carousel participants travel by.
        ///         In this class, instance of Elliptical Path implementing ICarouselPath is expected.
        ///     </para>
        /// </param>
        /// <param name="fixedPositionControllers" type="Dictionary<int,IDefinedPositionOnCarouselPathController>">
        ///     <para>
        ///     Store Index-IDefinedPositionOnCarouselPathController(i.e. 2 Position Controller) pairs.
        ///      
        ///     
        ///     </para>
        /// </param>
        /// <param name="dataNodeCollection" type="DataNodeCollection">
        ///     <para>
        ///         Layer of indirection that gives access to the DataNodes and their viewModel instances.
        ///     </para>
        /// </param>
        /// <param name="carouselNodeList" type="List<CarouselParticipantModel> ">
        ///     <para>
        ///         Collection to hold actual CarouselParticipant instances. FIFO rule.
        ///     </para>
        /// </param>
        /// <param name="utility" type="CarouselMathUtility">
        ///     <para>
        ///         Class holding several mathematical utility functions. Injected for unit testing.
        ///     </para>
        /// </param>
        private PrimaryPositionAnimationController(CarouselModel parentViewModel,
            ICarouselPath ePath,
            Dictionary<int, IDefinedPositionOnCarouselPathController> fixedPositionControllers,
            DataNodeCollection dataNodeCollection,
            List<CarouselParticipantModel> carouselNodeList,
            CarouselMathUtility utility,
            CarouselPopulationUtility carouselPopulationUtility,
            Queue<Viewport2DVisual3D> availableNodeVisuals,
            List<DataNode> nodeWaitingToBeAdded)
        {
            this.parentViewModel = parentViewModel;
            this.animationNameScopeObj = this.parentViewModel.View.RootCanvas;
            this.dataNodeCollection = dataNodeCollection;
            this.carouselViewModelList = carouselNodeList;
            this.fixedPositionControllers = fixedPositionControllers;

            this.mathUtility = utility;
            this.carouselPopulationUtility = carouselPopulationUtility;
            this.availableNodeVisuals = availableNodeVisuals;

            // Each scroll unit moves 0.18 radians, about 10.3 degrees.
            this.scrollFrameRadianDistance = 0.18;
            
            this.mouseScrollDirectionQueue = new Queue<int>();
            this.mouseScrollFrameTimer = new MouseScrollEventAggregatorTimer();
            this.mouseScrollFrameTimer.Tick += MouseScrollFrameTimerHandler;
            this.nodesWaitingToBeAdded = nodeWaitingToBeAdded; 

            this.ellipticalPath = ePath as EllipticalPath;

            this.AnimationDuration = rotationAnimationDuration;

            this.InitializeNodeVisuals();
            // The controller subscribes to its own completion event. Every
            // RaiseQueuedPrimaryAnimationRequestProcessedEvent call therefore releases the lock
            // and starts the next queued request.
            this.QueuedPrimaryAnimationRequestProcessedEvent += this.QueuedRequestCompletedEventHandler;
        }
        #endregion

        #region Initializer
        private void InitializeNodeVisuals()
        {
            // All pooled visuals are created up front, so adding participants later reuses them
            // instead of allocating.
            for (int i = 0; i < MAX_AVAILABLE_NODE_VISUALS; i++)
            {
                this.availableNodeVisuals.Enqueue(this.parentViewModel.GetViewport2DVisual3DModelInstance(29.92, 34));
            }
        }
        #endregion

        #region Public Getters/Setters
        /// <summary>
        /// Check is animation is in progress
        /// </summary>
        public bool IsAnimationInProgress { 
            get { return this.isAnimationInProgress; }
            set { this.isAnimationInProgress = value; }
        }

        /// <summary>
        /// Check is mouse scrolling is in progress.
        /// </summary>
        public bool IsMouseScrollingInProgress { 
            set { this.isMouseScrollingInProgress = value; }
            get { return this.isMouseScrollingInProgress; }
        }

        /// <summary>
        /// Duration of the animation between hops in carousel between preditermined Defined Positions 
        /// </summary>
        public double AnimationDuration
        {
            get { return this.animationDuration; }
            set { this.animationDuration = value; }
        }

        /// <summary>
        /// Get the participant occupying home position.
        /// </summary>
        public DataNode ParticipantAtHomePosition
        {
            get
            {
                if(this.carouselViewModelList.Count > 0)
                {
                    // The position controllers are keyed by the current participant count. A count
                    // with no entry in the dictionary throws KeyNotFoundException here and at
                    // every other lookup of the form [carouselViewModelList.Count].
                    CarouselParticipantModel model = this.fixedPositionControllers[this.carouselViewModelList.Count].HomePosition.AssociatedViewModel;
                    if (model != null)
                    {
                        return model.Data;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Get a copy of nodes waiting to be added
        /// </summary>
        public List<DataNode> NodesWaitingToBeAdded
        {
            get
            {
                // A new list is returned so callers cannot add to or remove from the internal
                // waiting list.
                return new List<DataNode>(this.nodesWaitingToBeAdded);
            }
        }
        #endregion

        #region Carousel Operations Public

        /// <summary>
        /// Clean up all the data.
        /// </summary>
        public void Clear()
        {
            List<DataNode> removedNodes = new List<DataNode>(); 
            foreach (CarouselParticipantModel model in this.carouselViewModelList)
            {
                // This check keeps a visual from entering the reusable pool twice, because the
                // pool is a plain queue with no duplicate guard.
                if (!this.availableNodeVisuals.Contains(model.VisualModel3D))
                {
                    // Passing null to BeginAnimation removes the running animation, so the local
                    // value set next takes effect instead of being overridden by the animation.
                    model.View.BeginAnimation(CarouselParticipant.RadianOnCarouselPathProperty, null);
                    model.View.RadianOnCarouselPath = double.MaxValue;
                    this.availableNodeVisuals.Enqueue(model.VisualModel3D);

                    model.FadeOutDropZoneAndFadeOutParticipant();
                }
          
                this.parentViewModel.View.RootViewport.Children.Remove(model.VisualModel3D);
                // A clone is recorded because the collections, and the nodes they hold, are
                // cleared below before the status event is raised.
                removedNodes.Add(model.Data.GetClone());
            }
            
            if (this.storyBoard != null)
            {
                // The handler is detached before stopping, so the discarded storyboard can never
                // run the post-rotation logic against the cleared state.
                this.storyBoard.Completed -= this.PostCarouselRotationAnimationOperation;
                this.storyBoard.Stop();
                this.storyBoard.Children.Clear();
                this.storyBoard = null;
            }

            foreach (DefinedPositionOnCarouselPathController controller in this.fixedPositionControllers.Values)
            {
                if (controller != null)
                {
                    controller.Reset();
                }
            }

            this.carouselViewModelList.Clear();
            this.dataNodeCollection.Clear();
            this.queuedRequests.Clear();
            this.IsAnimationInProgress = false;
            this.nodesWaitingToBeAdded.Clear();
            // The count is read after dataNodeCollection.Clear, so the event reports the size
            // after everything has been removed.
            this.parentViewModel.RaiseCarouselStatusChangeEvent(CarouselStatusUpdateType.AllParticipantsRemoved,this.dataNodeCollection.Count,removedNodes);

        }

        /// <summary>
        /// Set the new mouse down position for the operation. This will be reference point from which 2D mouse move will be translated to 3D move. 
        /// </summary>
        /// <param name="X_3D">X coordinate of mouse down position in 3D viewport space.</param>
        /// <param name="Y_3D">Y coordinate of mouse down position in 3D viewport space.</param>
        /// <param name="Z_3D">Z coordinate of mouse down position in 3D viewport space.</param>
        /// <param name="X_2D">X coordinate of mouse down position in 2D viewport space.</param>
        /// <param name="Y_2D">Y coordinate of mouse down position in 2D viewport space.</param>
        public void UpdateWithNewMouseDownPosition(double X_3D, double Y_3D, double Z_3D, double X_2D, double Y_2D)
        {
            this.lastRecordedMouseDown3DPositionVector = new Vector3D(X_3D, Y_3D, Z_3D);
            this.lastRecordedMouseDown2DPositionVector = new Vector(X_2D, Y_2D);
            Vector3D zInterScp = new Vector3D(X_3D, Y_3D, this.ellipticalPath.GetZForXYIn3DViewport(X_3D, Y_3D));
        }

        /// <summary>
        /// Rotate the carousel entirely to move nodes relative homePosition. This method is invoked when mouse move events generated by mouse move on the 2D viewport is translated into 3D movement in the carousel.
        /// </summary>
        /// ** MUST BE SYNCHRONIZED ** FIXED ON EXIT FROM METHOD  
        public void RotateControlTriggeredBy2DMouseMove(double x, double y)
        {
            // Fewer than five views means there are not enough visible positions, so drags are
            // ignored. A drag during an animation is also ignored, not queued.
            if (carouselViewModelList.Count < 5 )
            {
                // Not enough visible positions on ellipse.We should not bother rotating carousel
            }
            else if (this.IsAnimationInProgress)
            {
                // Either preset animation or mouse direct manipulated animation is in progress
                return;
            }
            else
            {
                // The scroll flag doubles as a drag flag. While it is set, add and remove requests
                // are queued.
                this.IsMouseScrollingInProgress = true;
                Vector new2DPosition = new Vector(x, y);

                // Y is subtracted the other way round because 2D screen Y grows downward while 3D
                // Y grows upward. A drag 10 pixels down gives a delta Y of -10.
                Vector deltaDisplacement = new Vector(new2DPosition.X - this.lastRecordedMouseDown2DPositionVector.X,  this.lastRecordedMouseDown2DPositionVector.Y - new2DPosition.Y);

                double xDisplacement = deltaDisplacement.X;
                double yDisplacement = deltaDisplacement.Y;

                // The new 3D point stays on the ellipse surface because Z is recomputed from the
                // moved X and Y rather than carried over from the old point.
                Vector3D new3DPosition = new Vector3D(this.lastRecordedMouseDown3DPositionVector.X + xDisplacement, this.lastRecordedMouseDown3DPositionVector.Y + (yDisplacement) , ellipticalPath.GetZForXYIn3DViewport(this.lastRecordedMouseDown3DPositionVector.X + xDisplacement, this.lastRecordedMouseDown3DPositionVector.Y + (yDisplacement)));
                
                double deltaRad = Vector3D.AngleBetween(this.lastRecordedMouseDown3DPositionVector, new3DPosition);

                // Vector3D.AngleBetween returns degrees, so this converts to radians. For example,
                // 90 degrees becomes π·90/180 ≈ 1.5708 radians.
                double normalizedRad = (Math.PI * deltaRad) / 180;
                Vector3D crossProduct = Vector3D.CrossProduct(this.lastRecordedMouseDown3DPositionVector, new3DPosition);

                // AngleBetween is always non-negative. The Z component of the cross product tells
                // which way the drag turned around the view axis, and a negative Z flips the step
                // to a negative (opposite direction) rotation.
                if (crossProduct.Z < 0)
                {
                    normalizedRad = normalizedRad * -1;
                }
                
                TransformRotateByRadianAngle(normalizedRad);
                // Both reference points advance after each step, so the next mouse move is
                // measured from here and not from the original press. Without this, rotations
                // would accumulate twice.
                this.lastRecordedMouseDown3DPositionVector = new3DPosition;
                this.lastRecordedMouseDown2DPositionVector = new2DPosition;              
            }
        }

        /// <summary>
        /// Rotate entire carousel by amount dictated by parameter
        /// </summary>
        /// <param name="radianAngle">amount of rotation in radian</param>
        private void TransformRotateByRadianAngle(double radianAngle)
        {
            if (radianAngle > 0)
            {
                CarouselParticipantModel topRightView = GetTopRightView();
                CarouselParticipantModel participantModel = topRightView;
                do
                {
                    participantModel.CanProcessHiddenZoneCrossing = true;
                    // Every participant gets the same requested angle, and the controller's
                    // refactoring adjusts it for its current radian. The walk goes left from the
                    // top-right view until it returns to the start or hits a missing link.
                    participantModel.ApplyNewPositionOnEllipseByDeltaRad(this.fixedPositionControllers[carouselViewModelList.Count].GetRefactoredRadianDistanceToTravel(participantModel.View.RadianOnCarouselPath, radianAngle));
                    participantModel = participantModel.MyLeft;
                } while (participantModel != null && participantModel != topRightView);
            }
            else
            {
                CarouselParticipantModel topLeftView = GetTopLeftView();
                CarouselParticipantModel participantModel = topLeftView;
                do
                {
                    participantModel.CanProcessHiddenZoneCrossing = true;
                    participantModel.ApplyNewPositionOnEllipseByDeltaRad(this.fixedPositionControllers[carouselViewModelList.Count].GetRefactoredRadianDistanceToTravel(participantModel.View.RadianOnCarouselPath, radianAngle));
                    participantModel = participantModel.MyRight;
                } while (participantModel != null && participantModel != topLeftView);

            }    
                         
        }
        
        /// <summary>
        /// Rotate the whole control so that the participant stands in the south most position 
        /// </summary>
        /// <param name="model"></param>
        /// ** MUST BE SYNCHRONIZED ** FIXED ON EXIT FROM METHOD   
        public void RotateControlToSouthPosition(CarouselParticipantModel model)
        {
            if (this.carouselViewModelList.Count < 5)
            {
                // Not enough visible positions on ellipe. We should not bother rotating carousel
            }
            else if (!this.IsAnimationInProgress)
            {
                //Setting the lock. Animation in progress
                this.IsAnimationInProgress = true;
                
                //Preparing the multiple chained storyboards for puting south most position directly underneath home position
                DefinedPositionOnCarouselPath southMostEastPosition = this.fixedPositionControllers[this.carouselViewModelList.Count].SouthMostEastPosition;
                // If the participant is already at the south-most east position, completion is
                // raised at once, which also releases the lock just taken.
                if (southMostEastPosition == model.PositionDefinition)
                {
                    //Already there. no need to carousel
                    this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                }
                else
                {
                    DefinedPositionOnCarouselPath interMediatePosition = null;

                    // The signed difference decides which neighbour is the first hop toward the
                    // south position.
                    if (mathUtility.GetSignedDeltaRad(model.View.RadianOnCarouselPath, southMostEastPosition.RadPosition) < 0)
                    {
                        interMediatePosition = model.PositionDefinition.MyLeft;
                    }
                    else
                    {
                        interMediatePosition = model.PositionDefinition.MyRight;
                    }


                    double radDistanceTogo = this.fixedPositionControllers[this.carouselViewModelList.Count].GetRelativeRadianDistanceBetweenHops(model.View.RadianOnCarouselPath, interMediatePosition, southMostEastPosition);

                    this.storyBoard = new Storyboard();
                    this.storyBoard.Completed += new EventHandler(PostCarouselRotationAnimationOperation);

                    if (radDistanceTogo > 0)
                    {

                        CarouselParticipantModel topRightView = GetTopRightView();
                        CarouselParticipantModel participantModel = topRightView;
                        // Only the first view in the walk may process a hidden-zone crossing
                        // during this animation. The others have it turned off.
                        participantModel.CanProcessHiddenZoneCrossing = true;

                        do
                        {
                            foreach (Timeline nextTimeline in participantModel.GetKeyFrameBy(this.fixedPositionControllers[this.carouselViewModelList.Count].GetRefactoredRadianDistanceToTravel(participantModel.View.RadianOnCarouselPath, radDistanceTogo), rotationAnimationDuration, 0))
                            {
                                this.storyBoard.Children.Add(nextTimeline);
                            }
                            participantModel = participantModel.MyLeft;
                            if (participantModel != null && participantModel != topRightView)
                            {
                                participantModel.CanProcessHiddenZoneCrossing = false;
                            }
                        } while (participantModel != null && participantModel != topRightView);

                    }
                    else
                    {
                        CarouselParticipantModel topLeftView = GetTopLeftView();
                        CarouselParticipantModel participantModel = topLeftView;
                        participantModel.CanProcessHiddenZoneCrossing = true;

                        do
                        {
                            foreach (Timeline nextTimeline in participantModel.GetKeyFrameBy(this.fixedPositionControllers[this.carouselViewModelList.Count].GetRefactoredRadianDistanceToTravel(participantModel.View.RadianOnCarouselPath, radDistanceTogo), rotationAnimationDuration, 0))
                            {
                                this.storyBoard.Children.Add(nextTimeline);
                            }
                            participantModel = participantModel.MyRight;
                            if (participantModel != null && participantModel != topLeftView)
                            {
                                participantModel.CanProcessHiddenZoneCrossing = false;
                            }
                        } while (participantModel != null && participantModel != topLeftView);
                    }
                    if (this.storyBoard.Children.Count > 0)
                    {
                        //Beginning a storyboard automatically registers animation related information in the given scope(Canvas)                 
                        this.storyBoard.Begin(this.animationNameScopeObj);
                    }
                    else
                    {
                        this.storyBoard.Completed -= this.PostCarouselRotationAnimationOperation;
                        this.storyBoard = null;
                        this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                    }
                }
            }
        }


        /// <summary>
        /// For the given carousel participant, find closest defined position on the control and rotate the given particular participant to that position and automatically rotate whole carousel 
        /// </summary>
        /// <param name="participantModel" type="ParticipantModel">
        ///     <para>
        ///         ParticipanntModel that we want to rotate into homePosition.
        ///     </para>
        /// </param> 
        /// ** MUST BE SYNCHRONIZED ** FIXED ON EXIT FROM METHOD  
        public void RotateToClosestDefinedPosition(CarouselParticipantModel model)
        {
            if (this.carouselViewModelList.Count < 5)
            {
                // Not enough visible positions on ellipe. We should not bother rotating carousel
            }
            else if (!this.IsAnimationInProgress)
            {
                //Setting the lock. Animation in progress
                this.IsAnimationInProgress = true;

                //Preparing the multiple chained storyboards for puting closest most position underneath home position
                DefinedPositionOnCarouselPath closestPosition = this.fixedPositionControllers[this.carouselViewModelList.Count].GetDefinedPositionClosestToRad(model.View.RadianOnCarouselPath);

                // The closest position is passed as both the hop and the target, so the distance
                // is a single hop to it.
                double radDistanceTogo = this.fixedPositionControllers[this.carouselViewModelList.Count].GetRelativeRadianDistanceBetweenHops(model.View.RadianOnCarouselPath, closestPosition, closestPosition);

                this.storyBoard = new Storyboard();
                this.storyBoard.Completed += new EventHandler(PostCarouselRotationAnimationOperation);

                if (radDistanceTogo > 0)
                {

                    CarouselParticipantModel topRightView = GetTopRightView();
                    CarouselParticipantModel participantModel = topRightView;


                    do
                    {
                        participantModel.CanProcessHiddenZoneCrossing = true;
                        foreach (Timeline nextTimeline in participantModel.GetKeyFrameBy(this.fixedPositionControllers[this.carouselViewModelList.Count].GetRefactoredRadianDistanceToTravel(participantModel.View.RadianOnCarouselPath, radDistanceTogo), rotationAnimationDuration, 0))
                        {
                            this.storyBoard.Children.Add(nextTimeline);
                        }
                        participantModel = participantModel.MyLeft;
                    } while (participantModel != null && participantModel != topRightView);

                }
                else
                {
                    CarouselParticipantModel topLeftView = GetTopLeftView();
                    CarouselParticipantModel participantModel = topLeftView;

                    do
                    {
                        participantModel.CanProcessHiddenZoneCrossing = true;
                        foreach (Timeline nextTimeline in participantModel.GetKeyFrameBy(this.fixedPositionControllers[this.carouselViewModelList.Count].GetRefactoredRadianDistanceToTravel(participantModel.View.RadianOnCarouselPath, radDistanceTogo), rotationAnimationDuration, 0))
                        {
                            this.storyBoard.Children.Add(nextTimeline);
                        }
                        participantModel = participantModel.MyRight;
                    } while (participantModel != null && participantModel != topLeftView);
                }

                if (this.storyBoard.Children.Count > 0)
                {
                    //Beginning a storyboard automatically registers animation related information in the given scope(Canvas)                 
                    this.storyBoard.Begin(this.animationNameScopeObj);
                }
                else
                {
                    this.storyBoard.Completed -= this.PostCarouselRotationAnimationOperation;
                    this.storyBoard = null;
                    this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                }
            }
        }       
        #endregion

        #region Event Handlers and Utility Methods
        /// <summary>
        /// Event Handler that process all the queued request
        /// 
        /// ** DOESNT REQUIRE LOCK ** 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QueuedRequestCompletedEventHandler(object sender, EventArgs e)
        {
            // The lock is released before dequeuing, because the request methods below run only
            // when no animation is in progress.
            this.IsAnimationInProgress = false;

            this.requestInProgress = null;
            
            if (this.queuedRequests.Count > 0)
            {
                // Scrolling is stopped first, because the add and remove paths refuse to run while
                // the scroll flag is set and would only queue the request again.
                this.ResetMouseScrolling();
                // Requests are processed first in, first out, and only one per completion. Each
                // request's own completion raises this handler again for the next one.
                AnimationRequest request = this.queuedRequests.First.Value;
                this.queuedRequests.RemoveFirst();
                this.requestInProgress = request;
                switch (request.Type)
                {
                    case AnimationRequestType.COMMIT_ADD:
                        this.CommitPreviewedNodeInsertion(request.Node, request.TriggerType);
                        break;
                    case AnimationRequestType.PREVIEW_ADD:
                        this.RotateExistingNodesAndAddNewNode(request.Node, request.IsForPreview, request.TriggerType);
                        break;
                    case AnimationRequestType.UNDO_PREVIEW_ADD:
                        this.RotateExistingNodesAndRemoveOldNode(request.Node, request.IsForPreview);
                        break;
                }
            }
        }

        /// <summary>
        /// Commit animation for the given node in DropTarget state.
        /// </summary>
        /// <param name="nodeToCommit" type="DataNode">
        ///     <para>
        ///          Node that was previously added in the carousel in DropTarget state waiting to commit and that needs to commit
        ///     </para>
        /// </param>
        /// <param name="triggerType" type="SpotlightParticipantAddedTriggerType">
        ///     <para>
        ///         Trigger for the change
        ///     </para>
        /// </param>
        /// **MUST BE SYNCHRONIZED** FIXED ON EXIT FROM METHOD.
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void CommitPreviewedNodeInsertion(DataNode nodeToCommit, SpotlightParticipantAddedTriggerType triggerType)
        {           
            // When idle, the commit runs at once. Otherwise the request is queued and replayed
            // from QueuedRequestCompletedEventHandler.
            if (!this.IsAnimationInProgress)
            {
                if (this.dataNodeCollection.ContainsNode(nodeToCommit))
                {
                    DataNode node = this.dataNodeCollection.GetNode(nodeToCommit);

                    // A node in the hidden zone has no visible view to animate, so it is reported
                    // as processed immediately to keep the queue moving.
                    if (this.dataNodeCollection.NodeIsInHiddenZone(node))
                    {
                        //If node is in the hidden zone, no need to do anything
                        this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();

                    }
                    else if (!node.PrimaryViewModel.IsDropTarget)
                    {
                        //If node is not in drop target state or commited already no need to do anything

                        this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                    }
                    else // Valid to commit the addition
                    {
                        this.storyBoard = new Storyboard();
                        this.storyBoard.Completed += new EventHandler(PostCarouselRotationAnimationOperation);
                        // The lock is set before building the storyboard. It is released in
                        // PostCarouselRotationAnimationOperation when the storyboard completes, or
                        // below when the storyboard is empty.
                        this.IsAnimationInProgress = true;

                        // The controller for the current count is used because committing a
                        // preview does not change the number of views.
                        this.carouselPopulationUtility.CommitPreviewedNodeInsertion(node, this.fixedPositionControllers[this.carouselViewModelList.Count], this.storyBoard,this.AnimationDuration);

                        if (this.storyBoard.Children.Count > 0)
                        {
                            //Beginning a storyboard automatically registers animation related information in the given scope(Canvas)         
                            this.storyBoard.Begin(this.animationNameScopeObj);
                        }
                        else
                        {
                            this.storyBoard.Completed -= this.PostCarouselRotationAnimationOperation;
                            this.storyBoard = null;
                        }
                        // Network and participant-event triggers are reported as added by network,
                        // while a drop from a call is reported as a merge.
                        switch (triggerType)
                        {
                            case SpotlightParticipantAddedTriggerType.DialPadAdded:
                            case SpotlightParticipantAddedTriggerType.DraggedAndDroppedFromFan:
                                this.parentViewModel.RaiseCarouselStatusChangeEvent(CarouselStatusUpdateType.ParticipantAdded, this.dataNodeCollection.Count, node);
                                break;
                            case SpotlightParticipantAddedTriggerType.DraggedAndDroppedFromCall:
                                this.parentViewModel.RaiseCarouselStatusChangeEvent(CarouselStatusUpdateType.ParticipantAddedByMerge, this.dataNodeCollection.Count, node);
                                break;
                            case SpotlightParticipantAddedTriggerType.NetworkSessionEventDriven:
                            case SpotlightParticipantAddedTriggerType.AACParticipantEventDriven:
                                this.parentViewModel.RaiseCarouselStatusChangeEvent(CarouselStatusUpdateType.ParticipantAddedByNetwork, this.dataNodeCollection.Count, node);
                                break;
                        }

                        // With no storyboard begun, the lock is released here, after the status
                        // event, so a queued request runs only once this one is reported.
                        if (this.storyBoard == null)
                        {
                            this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                        }
                    }
                }
                else
                {
                    //No valid data exists
                    this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                }
            }
            else if (this.IsAnimationInProgress || this.queuedRequests.Count > 0)
            {
                this.QueueRequest(new AnimationRequest(nodeToCommit,triggerType, AnimationRequestType.COMMIT_ADD));
            }
        }

        /// <summary>
        /// Rotate existing nodes and remove the old node from the carousel
        /// 
        /// ** MUST BE SYNCHRONIZED ** FIXED ON EXIT FROM METHOD.
        /// </summary>
        /// <param name="node" type="DataNode">
        ///     <para>
        ///         DataNode to be removed from the carousel
        ///     </para>
        /// </param>
        /// <param name="isForPreview" type="bool">
        ///     <para>
        ///         Is remove requested on a node that is in DropTarget state already
        ///     </para>
        /// </param>
        [MethodImpl(MethodImplOptions.Synchronized)] 
        public void RotateExistingNodesAndRemoveOldNode(DataNode node,bool isForPreview)
        {
            // Removal also waits for scrolling to finish, because the ring positions are in motion
            // during a scroll.
            if (!this.IsAnimationInProgress && !this.IsMouseScrollingInProgress)
            {
                
                // Removing a node also drops any pending add for it from the waiting list, matched
                // by its identifying fields.
                DataNode nodeInNodeWaitingTobeAddedList = this.GetNodeInNodeWaitingToBeAddedList(node);
                if (nodeInNodeWaitingTobeAddedList != null)
                {
                    this.nodesWaitingToBeAdded.Remove(nodeInNodeWaitingTobeAddedList);
                }
                // A preview undo looks only for the node in drop-target state. A normal removal
                // looks for the node in any state.
                if (isForPreview?this.dataNodeCollection.ContainsNodeInDropTargetState(node):this.dataNodeCollection.ContainsNode(node))
                {
                    DataNode dataNode = isForPreview?this.dataNodeCollection.GetNodeInDropTargetState(node):this.dataNodeCollection.GetNode(node);
                    if (this.dataNodeCollection.NodeIsInHiddenZone(dataNode))
                    {
                        //If node is in the hidden zone, just remove it no need for carousel to do anything as node is not there in the first place
                        this.dataNodeCollection.RemoveDataNode(node);
                        this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                    }
                    else if (dataNode.PrimaryViewModel.IsDropTarget == false && isForPreview)
                    {
                        //If node is not in drop target state or commited already no need to do anything
                        //If this was a preview disposal request then  - carousel participqant model instance is staying around and no animation is necessary
                        this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                    }
                    else // Valid to remove remove
                    {
                        this.storyBoard = new Storyboard();
                        this.storyBoard.Completed += new EventHandler(PostCarouselRotationAnimationOperation);

                        // Removing the only node needs no rotation. The lock is not taken, and
                        // completion is signalled right after the views are hidden.
                        if (this.dataNodeCollection.Count == 1)
                        {

                            //Corner Case - if node is the last node to be removed. all viewModels are simply hidden and we dont need rotational animation
                            this.carouselPopulationUtility.RemoveLastNode(dataNode,
                                this.parentViewModel,
                                this.carouselViewModelList,
                                this.fixedPositionControllers[this.carouselViewModelList.Count],
                                this.dataNodeCollection,
                                this.storyBoard,
                                this.AnimationDuration, 
                                this.availableNodeVisuals);

                            if (isForPreview)
                            {
                                this.parentViewModel.RaiseCarouselStatusChangeEvent(CarouselStatusUpdateType.ParticipantPreviewUndone, this.dataNodeCollection.Count, node);
                            }
                            else
                            {
                                this.parentViewModel.RaiseCarouselStatusChangeEvent(CarouselStatusUpdateType.ParticipantRemoved, this.dataNodeCollection.Count, node);
                            }

                            this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();

                        }
                        else if (this.dataNodeCollection.Count > 1)
                        {

                            this.IsAnimationInProgress = true;

                            // When there are more nodes than defined controllers, the visible
                            // count stays the same, so the same controller serves before and after
                            // removal.
                            if (this.dataNodeCollection.Count > this.fixedPositionControllers.Count)
                            {
                                // No need to down grade positioning controller to reflect carousel member count decrease
                                this.carouselPopulationUtility.RemoveNodeWithoutPositionControllerDowngrade(dataNode, 
                                    this.parentViewModel, 
                                    this.carouselViewModelList, 
                                    this.fixedPositionControllers[this.carouselViewModelList.Count],
                                    this.fixedPositionControllers[this.carouselViewModelList.Count],
                                    this.dataNodeCollection, 
                                    this.storyBoard, 
                                    this.AnimationDuration, 
                                    isForPreview, 
                                    this.availableNodeVisuals);
                            }
                            else
                            {
                                // There is a change in size of carousel and we need to down grade positioning controller. 
                                this.carouselPopulationUtility.RemoveNodeWithPositionControllerDowngrade(dataNode, 
                                    this.parentViewModel, 
                                    this.carouselViewModelList, 
                                    this.fixedPositionControllers[this.carouselViewModelList.Count],
                                    this.fixedPositionControllers[this.carouselViewModelList.Count-1], 
                                    this.dataNodeCollection, 
                                    this.storyBoard, 
                                    this.AnimationDuration, 
                                    isForPreview, 
                                    this.availableNodeVisuals);
                            }

                            if (this.storyBoard.Children.Count > 0)
                            {
                                //Beginning a storyboard automatically registers animation related information in the given scope(Canvas)                 
                                this.storyBoard.Begin(this.animationNameScopeObj);
                            }
                            else
                            {                               
                                this.storyBoard.Completed -= this.PostCarouselRotationAnimationOperation;
                                this.storyBoard = null;
                            }

                            // Self-axis rotation and hidden-zone invisibility apply only when at
                            // least 11 views remain on the ring.
                            foreach(CarouselParticipantModel vModel in this.carouselViewModelList)
                            {
                                if (this.carouselViewModelList.Count < MIN_NODES_FOR_SELF_AXIS_ROTATION)
                                {
                                    vModel.CanRotateOnSelfAxis = false;
                                    vModel.DoApplyInvisibilityInHiddenZone = false;
                                }
                                else
                                {
                                    vModel.CanRotateOnSelfAxis = true;
                                    vModel.DoApplyInvisibilityInHiddenZone = true;
                                }
                            }  
          
                            if (isForPreview)
                            {
                                this.parentViewModel.RaiseCarouselStatusChangeEvent(CarouselStatusUpdateType.ParticipantPreviewUndone, this.dataNodeCollection.Count, node);
                            }
                            else
                            {
                                this.parentViewModel.RaiseCarouselStatusChangeEvent(CarouselStatusUpdateType.ParticipantRemoved, this.dataNodeCollection.Count, node);
                            }                   

                            // With no storyboard begun, the lock is released here, after the
                            // status event, so a queued request runs only once this one is reported.
                            if (this.storyBoard == null)
                            {
                                this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                            }
                        }
                    }
                }

                else
                {
                    //No need to do anything
                    this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                }
            }
            else if(this.IsAnimationInProgress || this.queuedRequests.Count > 0 || this.IsMouseScrollingInProgress)
            {
                this.QueueRequest(new AnimationRequest(node, AnimationRequestType.UNDO_PREVIEW_ADD,isForPreview));
            }
        }

        /// <summary>
        /// Rotate existing nodes and add DataNode to the carousel
        /// 
        /// ** MUST BE SYNCHRONIZED ** FIXED ON EXIT FROM METHOD.
        /// </summary>
        /// <param name="node" type="DataNode">
        ///     <para>
        ///         DataNode to be added
        ///     </para>
        /// </param>
        /// <param name="isForPreview" type="bool">
        ///     <para>
        ///         Is add request is for Preview and to add node in DropTarget state
        ///     </para>
        /// </param>
        [MethodImpl(MethodImplOptions.Synchronized)] 
        public void RotateExistingNodesAndAddNewNode(DataNode node, bool isForPreview,SpotlightParticipantAddedTriggerType triggerType)
        {
            DataNode nodeInNodeWaitingTobeAddedList;
            if (!this.IsAnimationInProgress && !this.IsMouseScrollingInProgress) //Check for lock
            {
                nodeInNodeWaitingTobeAddedList = this.GetNodeInNodeWaitingToBeAddedList(node);
                if (nodeInNodeWaitingTobeAddedList != null)
                {
                    // A request that is now running is removed from the waiting list, so the list
                    // holds only requests still queued.
                    this.nodesWaitingToBeAdded.Remove(nodeInNodeWaitingTobeAddedList);
                }

                DataNode dataNode = null;

                // A node that already exists is updated in place rather than added twice.
                if ((dataNode = this.dataNodeCollection.GetNode(node)) == null)
                {
                    // no node with this model exists                

                    this.IsAnimationInProgress = true;

                    //Preparing the multiple chained animations
                    this.storyBoard = new Storyboard();
                    this.storyBoard.Completed += new EventHandler(PostCarouselRotationAnimationOperation);

                    // The first node always uses the controller keyed 1, since the current count
                    // of 0 has no controller.
                    if (this.carouselViewModelList.Count == 0)
                    {
                        // This is the first node to be added in this.  
                        this.carouselPopulationUtility.InsertFirstNodeIntoCarousel(node, 
                            this.parentViewModel,
                            this.carouselViewModelList, 
                            this.fixedPositionControllers[1], 
                            this.dataNodeCollection, 
                            this.storyBoard, 
                            this.AnimationDuration, 
                            isForPreview, 
                            this.availableNodeVisuals);
                    }
                    else
                    {
                        // An upgrade to the next layout happens only if a controller exists for
                        // count+1. Otherwise the new node is placed within the current layout,
                        // where it may land in the hidden zone.
                        if (this.fixedPositionControllers.ContainsKey(carouselViewModelList.Count + 1))
                        {
                     
                            this.carouselPopulationUtility.PreviewAddNodeWithPositionControllerUpgrade(node,
                                this.parentViewModel,
                                this.carouselViewModelList,
                                this.fixedPositionControllers[this.carouselViewModelList.Count],
                                this.fixedPositionControllers[this.carouselViewModelList.Count + 1],
                                this.dataNodeCollection, 
                                this.storyBoard,
                                this.AnimationDuration,
                                isForPreview,
                                this.availableNodeVisuals);
                        }
                        else
                        {
                            this.carouselPopulationUtility.PreviewAddNodeOnCurrentPositionController(node, 
                                this.parentViewModel,
                                this.carouselViewModelList,
                                this.fixedPositionControllers[this.carouselViewModelList.Count],
                                this.dataNodeCollection,
                                this.storyBoard,
                                this.AnimationDuration,
                                isForPreview,
                                this.availableNodeVisuals);
                        }

                        // Self-axis rotation is switched on here only once the count reaches 11.
                        // This path never switches it off.
                        if (this.carouselViewModelList.Count >= MIN_NODES_FOR_SELF_AXIS_ROTATION)
                        {
                            foreach (CarouselParticipantModel vModel in this.carouselViewModelList)
                            {
                                vModel.CanRotateOnSelfAxis = true;
                                vModel.DoApplyInvisibilityInHiddenZone = true;
                            }
                        }

                    }

                    if (this.storyBoard.Children.Count > 0)
                    {
                        //Beginning a storyboard automatically registers animation related information in the given scope(Canvas)                 
                        this.storyBoard.Begin(this.animationNameScopeObj);
                    }
                    else
                    {
                        this.storyBoard.Completed -= this.PostCarouselRotationAnimationOperation;
                        this.storyBoard = null;
                    }
                    if (isForPreview)
                    {
                        this.parentViewModel.RaiseCarouselStatusChangeEvent(CarouselStatusUpdateType.ParticipantPreviewed, this.dataNodeCollection.Count, node);
                    }
                    else
                    {
                        switch (triggerType)
                        {
                            case SpotlightParticipantAddedTriggerType.DialPadAdded:
                            case SpotlightParticipantAddedTriggerType.DraggedAndDroppedFromFan:
                                this.parentViewModel.RaiseCarouselStatusChangeEvent(CarouselStatusUpdateType.ParticipantAdded, this.dataNodeCollection.Count, node);
                                break;
                            case SpotlightParticipantAddedTriggerType.DraggedAndDroppedFromCall:
                            // When adding directly, a drop from a call is reported as added by
                            // network, unlike the commit path, which reports it as a merge.
                            case SpotlightParticipantAddedTriggerType.NetworkSessionEventDriven:
                            case SpotlightParticipantAddedTriggerType.AACParticipantEventDriven:
                                this.parentViewModel.RaiseCarouselStatusChangeEvent(CarouselStatusUpdateType.ParticipantAddedByNetwork, this.dataNodeCollection.Count, node);
                                break;
                        }
                    }

                    // With no storyboard begun, the lock is released here, after the status
                    // event, so a queued request runs only once this one is reported.
                    if (this.storyBoard == null)
                    {
                        this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                    }
                }
                else
                {
                    dataNode.Update(node);
                    this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                }
            }
            else if (this.IsAnimationInProgress || this.queuedRequests.Count > 0 || this.IsMouseScrollingInProgress)
            {
                 nodeInNodeWaitingTobeAddedList = this.GetNodeInNodeWaitingToBeAddedList(node);
                 // A node is recorded in the waiting list once, however many times its add is
                 // queued.
                 if (nodeInNodeWaitingTobeAddedList == null)
                 {
                     this.nodesWaitingToBeAdded.Add(node);
                 }

                this.QueueRequest(new AnimationRequest(node, AnimationRequestType.PREVIEW_ADD,isForPreview,triggerType));
            }
        }

        /// <summary>
        /// Process the CarouselParticipantModel instance if included in the visual frame is also contains added DataNodes instance which causes
        /// duplication of node within the visual frame.
        /// </summary>
        /// <param name="viewModel" type="CarouselParticipantModel">
        ///     <para>
        ///         CarouselParticipantModel instance that we need to analyze/process.
        ///     </para>
        /// </param>
        public void ProcessNodeEnteringHiddenZoneClockwise(CarouselParticipantModel viewModel) 
        {            
            // Clockwise entry puts the node at the front of the hidden list, and clockwise exit
            // takes from the back, so nodes cycle through the hidden zone in order.
            this.dataNodeCollection.AddFirstToHiddenList(viewModel.Data);
        }

        /// <summary>
        /// Process the CarouselParticipantModel instance if going to be included in the visual frame 
        /// and when it had included nodes instance which causes
        /// duplication of node within the visual frame.
        /// </summary>
        /// <param name="viewModel" type="CarouselParticipantModel">
        ///     <para>
        ///         CarouselParticipantModel instance that we need to analyze/process.
        ///     </para>
        /// </param>
        public void ProcessNodeLeavingHiddenZoneClockwise(CarouselParticipantModel viewModel) 
        {
            // The view leaving the hidden zone is rebound to the node taken from the back of the
            // hidden list.
            DataNode newNode = this.dataNodeCollection.RemoveLastFromHiddenList();
            SetupNextNodeView(newNode, viewModel);
        }

        /// <summary>
        /// Process the CarouselParticipantModel instance if included in the visual frame is also contains added DataNodes instance which causes
        /// duplication of node within the visual frame.
        /// </summary>
        /// <param name="viewModel" type="CarouselParticipantModel">
        ///     <para>
        ///         CarouselParticipantModel instance that we need to analyze/process.
        ///     </para>
        /// </param>
        public void ProcessNodeEnteringHiddenZoneCounterClockwise(CarouselParticipantModel viewModel) 
        {
            // Counter-clockwise entry and exit mirror the clockwise case: nodes enter at the back
            // and leave from the front.
            this.dataNodeCollection.AddLastToHiddenList(viewModel.Data);
        }

        /// <summary>
        /// Process the CarouselParticipantModel instance if going to be included in the visual frame 
        /// and when it had included nodes instance which causes
        /// duplication of node within the visual frame.
        /// </summary>
        /// <param name="viewModel" type="CarouselParticipantModel">
        ///     <para>
        ///         CarouselParticipantModel instance that we need to analyze/process.
        ///     </para>
        /// </param>
        public void ProcessNodeLeavingHiddenZoneCounterClockwise(CarouselParticipantModel viewModel) 
        {
            DataNode newNode = this.dataNodeCollection.RemoveFirstFromHiddenList();
            SetupNextNodeView(newNode, viewModel);
        }

        /// <summary>
        /// Handle QueueUp of scroll event generated by mouse interaction.
        /// ** MUST BE SYNCHRONIZED ** FIXED ON EXIT FROM METHOD.
        /// </summary>
        /// <param name="mouseScrollUnits">Positive unit denotes scrolling right ,Negative unit denotes scrolling left</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void QueueUpMouseScrollUnits(int mouseScrollUnits)
        {
            if (!this.CanCarouselRotate())
            {
                //No need to do anything
            }
            else if (this.IsAnimationInProgress)
            {
                //No need to do anything
                return;
            }
            else
            {
                // The scroll queue is capped at the number of defined positions for the current
                // count. Extra wheel units beyond that are dropped.
                if (this.mouseScrollDirectionQueue.Count < this.fixedPositionControllers[this.carouselViewModelList.Count].PositionCount)
                {
                    this.mouseScrollDirectionQueue.Enqueue(mouseScrollUnits);
                }

                // The timer starts only once. Later units just wait in the queue and are consumed
                // by SetupNextMouseScrollFrameTimer when each step reaches its neighbour position.
                if (!this.mouseScrollFrameTimer.IsEnabled && !this.IsMouseScrollingInProgress)
                {
                    this.StartMouseScrollFrameTimer();
                }
            }
        }

        /// <summary>
        /// Handler for the scroll event processing timer. Every timer tick generates event which needs to result in rotation of existing nodes
        /// ** MUST BE SYNCHRONIZED **FIXED ON EXIT FROM METHOD.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)] 
        public void MouseScrollFrameTimerHandler(object sender, EventArgs e)
        {
            // If the scroll flag was cleared, the timer is stopped, but the step below still runs
            // once for this tick.
            if (!this.IsMouseScrollingInProgress)
            {
                this.ResetMouseScrolling();
            }

            this.ScrollCarouselByFixedFrameDistance(this.mouseScrollFrameTimer, this.mouseScrollFrameTimer.DirectionToScroll);

        }

        /// <summary>
        /// Handler for scroll events on the carousel. 
        /// ** SYNCHRONIZATION DEBATABLE ** ASSIGNMENT OF VARIABLES AND INVOCATION PARTS COMES IN TWO THREAD
        /// </summary>
        /// <param name="mouseScrollAggregator" type="MouseScrollEventAggregatorTimer">
        ///     <para>
        ///         Scroll event processing timer instance reference
        ///     </para>
        /// </param>
        /// <param name="scrollUnits" type="int">
        ///     <para>
        ///         Positive unit denotes scrolling right ,Negative unit denotes scrolling left
        ///     </para>
        /// </param>
        private void ScrollCarouselByFixedFrameDistance(MouseScrollEventAggregatorTimer mouseScrollAggregator, int scrollUnits)
        {
            if (!this.CanCarouselRotate())
            {
                this.ResetMouseScrolling();
            }
            else if (this.IsAnimationInProgress)
            {
                this.ResetMouseScrolling();
            }
            else if (scrollUnits > 0)
            {
                // The reference view captured when the step began is used, not the current home
                // participant, which changes as the ring turns.
                this.ScrollCarouselRightByFixedFrameDistance(this.mouseScrollFrameTimer.ReferenceScrollNodeViewModel);
            }
            else
            {
                this.ScrollCarouselLeftByFixedFrameDistance(this.mouseScrollFrameTimer.ReferenceScrollNodeViewModel);
            }
        }

        /// <summary>
        /// Scroll carousel to right by a fixed distance in radian.
        /// ** SYNCHRONIZATION DEBATABLE. ** ASSIGNMENT OF VARIABLES AND INVOCATION PARTS COMES IN TWO THREAD
        /// </summary>
        /// <param name="modelToTranslate" type="CarouselParticipantModel">
        ///     <para>
        ///         CarouselParticipantModel instance considered as the reference instance
        ///     </para>
        /// </param>
        private void ScrollCarouselRightByFixedFrameDistance(CarouselParticipantModel modelToTranslate)
        {
            // Each tick moves 0.18 radians until the next move would pass the home participant's
            // right neighbour. The final move then covers only the remaining distance. For
            // example, with 0.10 radians left, the last move is 0.10 instead of 0.18.
            if (modelToTranslate.View.RadianOnCarouselPath + this.scrollFrameRadianDistance < this.ParticipantAtHomePosition.PrimaryViewModel.PositionDefinition.MyRight.RadPosition)
            {
                this.TransformRotateByRadianAngle(this.scrollFrameRadianDistance);
            }
            else
            {
                this.TransformRotateByRadianAngle(this.ParticipantAtHomePosition.PrimaryViewModel.PositionDefinition.MyRight.RadPosition - modelToTranslate.View.RadianOnCarouselPath);
                // Once a full hop is reached, the defined positions are relinked to the views now
                // nearest them, so the neighbour links match the new layout.
                this.RelinkNodesPostRotation();

                if (this.mouseScrollDirectionQueue.Count > 0)
                {
                    //If theres active queued request no need to carousel, as it gets invalidated
                    if (this.queuedRequests.Count > 0)
                    {
                        // Pending animation requests take priority over scrolling. Remaining wheel
                        // units are discarded and the completion event runs the next queued
                        // request.
                        this.mouseScrollDirectionQueue.Clear();
                        this.ResetMouseScrolling();
                        this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                    }
                    else
                    {
                        this.SetupNextMouseScrollFrameTimer();
                    }
                }
                else
                {
                    this.ResetMouseScrolling();
                    // With no more units, scrolling ends and the completion event is raised so any
                    // queued request can run.
                    this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                }
            }
        }

        /// <summary>
        /// Scroll carousel to left by a fixed distance in radian.
        /// ** SYNCHRONIZATION DEBATABLE. ** ASSIGNMENT OF VARIABLES AND INVOCATION PARTS COMES IN TWO THREAD
        /// </summary>
        /// <param name="modelToTranslate" type="CarouselParticipantModel">
        ///     <para>
        ///         CarouselParticipantModel instance considered as the reference instance
        ///     </para>
        /// </param>
        private void ScrollCarouselLeftByFixedFrameDistance(CarouselParticipantModel modelToTranslate)
        {
            // This mirrors the right scroll: steps of 0.18 radians are clamped so the move stops
            // exactly at the home participant's left neighbour.
            if (modelToTranslate.View.RadianOnCarouselPath - this.scrollFrameRadianDistance > this.ParticipantAtHomePosition.PrimaryViewModel.PositionDefinition.MyLeft.RadPosition)
            {
                this.TransformRotateByRadianAngle(-this.scrollFrameRadianDistance);
            }
            else
            {
                this.TransformRotateByRadianAngle(this.ParticipantAtHomePosition.PrimaryViewModel.PositionDefinition.MyLeft.RadPosition - modelToTranslate.View.RadianOnCarouselPath);
                this.RelinkNodesPostRotation();
                if (this.mouseScrollDirectionQueue.Count > 0)
                {
                    //If theres active queued request no need to carousel, as it gets invalidated
                    if (this.queuedRequests.Count > 0)
                    {
                        this.mouseScrollDirectionQueue.Clear();
                        this.ResetMouseScrolling();
                        this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                    }
                    else
                    {
                        this.SetupNextMouseScrollFrameTimer();
                    }
                }
                else
                {
                    this.ResetMouseScrolling();
                    this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                }
            }
        }  

        /// <summary>
        /// After rotation is animations are done the the existing node and view models relink with updated data
        /// </summary>
        /// <returns></returns>
        private CarouselParticipantModel SetupNextNodeView(DataNode newNode,CarouselParticipantModel viewModel)
        {
            // The link is set both ways so the node and the view refer to each other.
            viewModel.Data = newNode;
            newNode.PrimaryViewModel = viewModel;
            return viewModel;
        }

        /// <summary>
        /// Dequeue and starts the timer
        /// </summary>
        private void StartMouseScrollFrameTimer()
        {
            this.IsMouseScrollingInProgress = true;
            // This dequeues the unit that was just enqueued by the caller. The direction comes
            // from the sign: positive means right.
            this.mouseScrollFrameTimer.DirectionToScroll = this.mouseScrollDirectionQueue.Dequeue();
            // The participant at home when the step starts is the reference view whose radian is
            // compared against the home neighbour's position to end the step.
            this.mouseScrollFrameTimer.ReferenceScrollNodeViewModel = this.ParticipantAtHomePosition.PrimaryViewModel;
            this.mouseScrollFrameTimer.Start();
                
        }

        /// <summary>
        /// Setup before the next mouse scroll event is going to be triggered
        /// </summary>
        private void SetupNextMouseScrollFrameTimer()
        {
            if (this.mouseScrollDirectionQueue.Count > 0)
            {
                this.mouseScrollFrameTimer.DirectionToScroll = this.mouseScrollDirectionQueue.Dequeue();
                this.mouseScrollFrameTimer.ReferenceScrollNodeViewModel = this.ParticipantAtHomePosition.PrimaryViewModel;
            }
        }

        /// <summary>
        /// reset state variables for scroll animation
        /// </summary>
        private void ResetMouseScrolling()
        {
            if (this.mouseScrollFrameTimer.IsEnabled)
            {
                this.mouseScrollFrameTimer.Stop();
            }
            this.IsMouseScrollingInProgress = false;
        }


        /// <summary>
        /// Method to call after any rotation of the carousel 
        /// </summary>
        private void RelinkNodesPostRotation()
        {
            DefinedPositionOnCarouselPath northMostWestPosition = this.fixedPositionControllers[this.carouselViewModelList.Count].NorthMostWestPosition;
            // The view nearest the north-most west position serves as the anchor for relinking all
            // neighbouring defined positions.
            CarouselParticipantModel viewClosestToRad = this.GetViewClosestToRad(northMostWestPosition.RadPosition);
            if (viewClosestToRad != null)
            {
                this.fixedPositionControllers[this.carouselViewModelList.Count].RelinkAllNeighbouringDefinedPositionsStartingNode(viewClosestToRad, northMostWestPosition);
            }
        }

        /// <summary>
        /// Check is nodes the the carousel in a state that rotation is valid.
        /// </summary>
        /// <returns>true if carousel rotation is valid</returns>
        public bool CanCarouselRotate()
        {
            // This uses the same threshold of five views that the drag and click rotations use.
            if (this.carouselViewModelList.Count >= 5)
            {
                return true; ;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Helper method to find out the carousel participant member which is most top right position on the elliptical path.
        /// </summary>
        /// <returns>CarouselParticipantModel which when rotated will become top right position on the elliptical path</returns>
        public CarouselParticipantModel GetTopRightView()
        {
            CarouselParticipantModel retParticipantModel = null;
            // 2.5π works as a starting minimum that is larger than any difference between π/2 and
            // a normalized radian. Any qualifying participant replaces it. If nothing qualifies,
            // the method returns null.
            double minRadDiff = Math.PI * 2.5;
            foreach (CarouselParticipantModel model in this.carouselViewModelList)
            {
                // A positive difference means the participant sits just before π/2 (the top) after
                // normalization. The smallest positive difference picks the one nearest the top on
                // its right side.
                double radDiff = (Math.PI / 2) - this.mathUtility.NormalizeToMinimalPositiveRad(model.View.RadianOnCarouselPath);
                if (radDiff > 0)
                {
                    if (minRadDiff > radDiff)
                    {
                        retParticipantModel = model;
                        minRadDiff = radDiff;
                    }
                }
            }
            return retParticipantModel;
        }

        /// <summary>
        /// Helper method to find out the carousel participant member which is most top left position on the elliptical path.
        /// </summary>
        /// <returns>CarouselParticipantModel which when rotated will become top left position on the elliptical path</returns>
        public CarouselParticipantModel GetTopLeftView()
        {
            CarouselParticipantModel retParticipantModel = null;
            double minRadDiff = Math.PI * 2.5;
            foreach (CarouselParticipantModel model in this.carouselViewModelList)
            {
                double radDiff = (Math.PI / 2) - this.mathUtility.NormalizeToMinimalPositiveRad(model.View.RadianOnCarouselPath);
                // A negative difference means the participant is past π/2. The smallest absolute
                // value picks the one nearest the top on its left side.
                if (radDiff < 0)
                {
                    if (minRadDiff > Math.Abs(radDiff))
                    {
                        retParticipantModel = model;
                        minRadDiff = Math.Abs(radDiff);
                    }
                }
            }
            return retParticipantModel;
        }

        /// <summary>
        /// Helper method to find out the carousel participant member closest in radian to the given rad
        /// </summary>
        /// <returns>CarouselParticipantModel that is closest to the given rad</returns>
        public CarouselParticipantModel GetViewClosestToRad(double rad)
        {
            CarouselParticipantModel retParticipantModel = null;
            double minRadDiff = Math.PI * 2.5;
            foreach (CarouselParticipantModel model in this.carouselViewModelList)
            {
                
                // This is a plain difference of radians with no wraparound. A participant at just
                // above 0 and a target near 2π count as far apart.
                double radDiff = rad - this.mathUtility.NormalizeToMinimalPositiveRad(model.View.RadianOnCarouselPath);
                
                if (minRadDiff > Math.Abs(radDiff))
                {
                    retParticipantModel = model;
                    minRadDiff = Math.Abs(radDiff);
                }
            }
            return retParticipantModel;
        }
        
        /// <summary>
        /// Raise event to notify that animation efforts have been terminated
        /// </summary>
        public void RaiseQueuedPrimaryAnimationRequestProcessedEvent()
        {
            // The constructor always subscribes a handler, so invoking the event directly does not
            // hit a null delegate.
            // Raise the event by using the () operator.
            this.QueuedPrimaryAnimationRequestProcessedEvent(this, new EventArgs());
        }

        /// <summary>
        /// Method that is invoked after any rotation on carousel participants is completed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// **MUST BE SYNCHRONIZED** FIXED ON EXIT FROM METHOD
        [MethodImpl(MethodImplOptions.Synchronized)]
        private void PostCarouselRotationAnimationOperation(object sender, EventArgs e)
        {       
            foreach (CarouselParticipantModel vModel in this.carouselViewModelList)
            {
                // The current animated value is read before the animation is removed, then written
                // back as a local value. Without this, the property would fall back to its
                // pre-animation value when the animation is cleared.
                double radPosition = vModel.View.RadianOnCarouselPath;                
                vModel.View.BeginAnimation(CarouselParticipant.RadianOnCarouselPathProperty,null);
                vModel.View.RadianOnCarouselPath = radPosition;
            }

            // With no participants left, there is no controller keyed by count 0 to relink, so the
            // method only tears down the storyboard and signals completion.
            if (this.carouselViewModelList.Count == 0)
            {
                this.storyBoard.Completed -= this.PostCarouselRotationAnimationOperation;
                this.storyBoard.Stop();
                this.storyBoard.Children.Clear();
                this.storyBoard = null;
                this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
                return;
            }
            else
            {


                DefinedPositionOnCarouselPath northMostWestPosition = this.fixedPositionControllers[this.carouselViewModelList.Count].NorthMostWestPosition;

                CarouselParticipantModel viewClosestToRad = this.GetViewClosestToRad(northMostWestPosition.RadPosition);

                if (viewClosestToRad != null)
                {
                    this.fixedPositionControllers[this.carouselViewModelList.Count].RelinkAllNeighbouringDefinedPositionsStartingNode(viewClosestToRad, northMostWestPosition);
                }
      
                // The storyboard is detached and cleared before the completion event is raised,
                // because that event may start a queued request that assigns a new storyboard to
                // the same field.
                this.storyBoard.Completed -= this.PostCarouselRotationAnimationOperation;
                this.storyBoard.Stop();
                this.storyBoard.Children.Clear();
                this.storyBoard = null;
                // The scroll flag is cleared here so that queued requests, which refuse to run
                // while scrolling, can proceed.
                this.IsMouseScrollingInProgress = false;
                this.RaiseQueuedPrimaryAnimationRequestProcessedEvent();
            }
        }

        /// <summary>
        /// DataNode instance given, if exists in nodeWaitingToBeAdded List, return that node. return null otherwise 
        /// </summary>
        /// <returns>Instance of node waiting to be added</returns>
        private DataNode GetNodeInNodeWaitingToBeAddedList(DataNode node)
        {
            foreach (DataNode waitingNode in this.nodesWaitingToBeAdded)
            {
                // A waiting node matches only when all four identifying fields compare equal with
                // ==.
                if (waitingNode.Contact == node.Contact && waitingNode.UriHandle == node.UriHandle && waitingNode.EngineParticipantId == node.EngineParticipantId && waitingNode.Participant == node.Participant)
                {
                    return waitingNode;
                }
            }

            return null;
        }
        #endregion
    }
}
