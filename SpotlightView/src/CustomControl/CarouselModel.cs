/*
 * Acts as the view model behind a 3D participant carousel and a flat side card that appears when
 * the carousel is not the main spotlight. Participant requests arrive through the add, preview,
 * commit and remove methods and go to a primary controller, which rotates nodes along an
 * elliptical path. That controller reports back through RaiseCarouselStatusChangeEvent, which
 * raises a routed event on the view and then updates the side-position controller. Each
 * participant card is built by GetViewport2DVisual3DModelInstance and wired to two sets of mouse
 * handlers. One set handles click selection and Alt-drag rotation; the other starts an unmodified
 * drag and drop out of the carousel. The two sets share the isMouseDownDetected,
 * isDraggingFromCarousel and hit-test flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using System.Windows.Shapes;
using CommonViews;
using CommonViews.Constants;
using Flare.Framework.Enums;
using Flare.SessionService.Interfaces;
using Framework.Base;
using SpotlightView.Constants;
using SpotlightView.CustomControl.Carousel.Controller;
using SpotlightView.CustomControl.Carousel.CustomControl;
using SpotlightView.CustomControl.Carousel.Enum;
using SpotlightView.CustomControl.Carousel.Event;
using SpotlightView.CustomControl.Carousel.Factory;
using SpotlightView.CustomControl.Carousel.Interfaces;
using SpotlightView.CustomControl.Carousel.Util;
using SpotlightView.CustomControl.Enum;
using SessionType = SpotlightView.CustomControl.Enum.SessionType;
using SpotlightView.CustomControl.Spotlight.Enum;
using SpotlightView.Utility;
using Flare.AggregatedContactsService.Interfaces;
using Flare.AggregatedContactsService;

namespace SpotlightView.CustomControl
{
    /// <summary>
    /// View model that owns the shared DataNodeCollection and keeps the primary (3D) and side (2D)
    /// controllers consistent with it and with the hosted session's type and moderation state.
    /// </summary>
    public class CarouselModel : ViewModelBase
    {
        /// <summary>
        /// Number of defined positions on the path; InitDefinedPositionControllers creates one
        /// controller for each position, keyed 1 through 13.
        /// </summary>
        private const int MAX_NUM_CAROUSEL_NODES = 13;

        private readonly CarouselView view;
        private readonly Viewport3D viewPort3D;
        private readonly ICarouselPath ellipticalPath;
        private readonly PrimaryPositionAnimationController primaryPositionAnimationController;
        private readonly DataNodeCollection dataCollection;
        private readonly CarouselParticipantDataNodeFactory dataNodeFactory;
        private readonly AnimationUtil animationUtil;
        private readonly SidePositionAnimationController sidePositionAnimationController;
        /// <summary>
        /// Filled by InitDefinedPositionControllers after the primary controller already holds this
        /// same dictionary instance, so the controllers added later are visible to it.
        /// </summary>
        private readonly Dictionary<int, IDefinedPositionOnCarouselPathController> definedPositionControllers;
        private readonly CarouselPopulationUtility carouselPopulationUtil;

        /// <summary>
        /// Written only through ParentSpotlightPosition, whose setter also switches hit testing,
        /// opacities and keyboard focus.
        /// </summary>
        private SpotlightPositionEnum parentSpotlightPosition;

        /// <summary>
        /// Window-relative point recorded on a node's mouse down; Node_MouseMove measures drag
        /// distance from it.
        /// </summary>
        private Point mostRecentMouseDownPoint;
        private double carouselViewportOpacity;
        private double secondaryViewOpacity;

        /// <summary>
        /// Root content element of the window during a drag; holds the drag-over and drop handlers
        /// only while DragDrop.DoDragDrop is running.
        /// </summary>
        private FrameworkElement dragScope = null;
        private DragAdorner dragAdorner = null;
        /// <summary>
        /// Set by a plain left button down on an eligible card and consumed by the next plain mouse
        /// move, which turns it into isDraggingFromCarousel.
        /// </summary>
        private bool isDraggingFromCarouselAllowed = false;
        /// <summary>
        /// True while a drag out of the carousel runs; while set, add, preview, commit, remove and
        /// the click/rotate handlers skip their main work.
        /// </summary>
        private bool isDraggingFromCarousel = false;
        private bool isHostedSessionLocallyModerated = false;
        private SessionType hostedSessionType = SessionType.Inactive;
        /// <summary>
        /// Bound by the view and raised only when the primary controller reports whether the
        /// carousel can rotate after an add or remove.
        /// </summary>
        private bool isMouseScrollHitTestable = false;

        /// <summary>
        /// Public entry point that builds the default elliptical path and fresh, empty
        /// collaborators, then chains to the private constructor.
        /// </summary>
        public CarouselModel(CarouselView view)
            : this(view, new EllipticalPath(EllipticalPath.DEFAULT_ELLIPSE_CENTER_X, EllipticalPath.DEFAULT_ELLIPSE_CENTER_Y, EllipticalPath.DEFAULT_ELLIPSE_CENTER_Z, EllipticalPath.DEFAULT_ELLIPSE_SEMIMAJOR_AXIS, EllipticalPath.DEFAULT_ELLIPSE_SEMIMINOR_AXIS, EllipticalPath.DEFAULT_ELLIPSE_Z_FACTOR),
                new Dictionary<int, IDefinedPositionOnCarouselPathController>(),
                new DataNodeCollection(),
                new List<CarouselParticipantModel>(),
                new CarouselParticipantDataNodeFactory(),
                new AnimationUtil(),
                new CarouselPopulationUtility())
        {
        }

        /// <summary>
        /// Set by Node_PreviewMouseDown and cleared on mouse up or drop; Node_MouseMove and
        /// Node_PreviewMouseUp act only while it is true.
        /// </summary>
        private bool isMouseDownDetected = false;
        /// <summary>
        /// Distinguishes a click (selection change on mouse up) from an Alt-drag (snap to the
        /// closest defined position on mouse up).
        /// </summary>
        private bool isMouseDragDetected = false;

        /// <summary>
        /// Builds both controllers on the same DataNodeCollection, so the carousel and the side
        /// card read one set of nodes.
        /// </summary>
        private CarouselModel(CarouselView view,
                              ICarouselPath ellipticalPath,
                              Dictionary<int, IDefinedPositionOnCarouselPathController> definedPositionControllers,
                              DataNodeCollection dataCollection,
                              List<CarouselParticipantModel> carouselNodeList,
                              CarouselParticipantDataNodeFactory dataNodeFactory,
                              AnimationUtil animationUtil,
                              CarouselPopulationUtility carouselPopulationUtil)
        {
            this.view = view;
            // The view must already expose RootViewport and SidePositionCarouselDropTarget here,
            // because both are read during construction.
            this.viewPort3D = view.RootViewport;
            this.ellipticalPath = ellipticalPath;
            this.definedPositionControllers = definedPositionControllers;
            // Receives this model so it can call back into RaiseCarouselStatusChangeEvent, and
            // receives the node list that is not kept on this class.
            this.primaryPositionAnimationController = new PrimaryPositionAnimationController(this,
                                                                                             ellipticalPath,
                                                                                             definedPositionControllers,
                                                                                             dataCollection,
                                                                                             carouselNodeList);
            this.dataCollection = dataCollection;
            this.dataNodeFactory = dataNodeFactory;
            this.animationUtil = animationUtil;
            // Reading SideSpotlightCardViewModel here runs its lazy getter, so the side controller
            // and this model start with the same card instance.
            this.sidePositionAnimationController = new SidePositionAnimationController(this.view.SidePositionCarouselDropTarget,
                                                                                       SideSpotlightCardViewModel,
                                                                                       this.animationUtil,
                                                                                       this.dataCollection);
            this.dragScope = null;
            this.dragAdorner = null;
            this.isDraggingFromCarousel = false;
            this.carouselPopulationUtil = carouselPopulationUtil;

            // Hides the side drop target and sets its transform before the defined-position
            // controllers are created.
            this.InitSecondaryView();
            this.InitDefinedPositionControllers(this.ellipticalPath);

            this.HostedSessionType = SessionType.Inactive;
        }

        /// <summary>
        /// Read-only to callers; only the drag handlers and the drop handler change the flag.
        /// </summary>
        public bool IsDraggingFromCarousel
        {
            get
            {
                return this.isDraggingFromCarousel;
            }
        }

        /// <summary>
        /// This is a factory method for getting an instance of a Viewport2D for the carousel 
        /// participant frame card display.  Each participant will have an instance of this.
        /// </summary>
        /// <param name="meshX"></param>
        /// <param name="meshY"></param>
        /// <returns></returns>
        public Viewport2DVisual3D GetViewport2DVisual3DModelInstance(double meshX, double meshY)
        {
            // Worked example: meshX 2 and meshY 1 give a 4 by 2 rectangle centred on the origin in
            // the z = 0 plane.
            var modelViewPort2DVisual3D = new Viewport2DVisual3D();
            var geometry = new MeshGeometry3D();
            var pointCollection = new Point3DCollection();
            // Corners go top-left, bottom-left, bottom-right, top-right, and the texture points
            // below are listed in the same order, so the 2D visual is drawn upright across the
            // rectangle.
            pointCollection.Add(new Point3D(-meshX, meshY, 0));
            pointCollection.Add(new Point3D(-meshX, -meshY, 0));
            pointCollection.Add(new Point3D(meshX, -meshY, 0));
            pointCollection.Add(new Point3D(meshX, meshY, 0));
            geometry.Positions = pointCollection;

            // Texture (0,0) is the top-left of the hosted visual and (1,1) its bottom-right,
            // matching corners 0 and 2 above.
            var textureCollection = new PointCollection();
            textureCollection.Add(new Point(0, 0));
            textureCollection.Add(new Point(0, 1));
            textureCollection.Add(new Point(1, 1));
            textureCollection.Add(new Point(1, 0));
            geometry.TextureCoordinates = textureCollection;

            // Corners 0-1-2 and 0-2-3 both wind counterclockwise when seen from positive Z, which
            // WPF treats as the front face, so the card is visible from the camera side.
            var faces = new Int32Collection();
            //1st triangle
            faces.Add(0);
            faces.Add(1);
            faces.Add(2);
            //2nd triangle
            faces.Add(0);
            faces.Add(2);
            faces.Add(3);

            geometry.TriangleIndices = faces;

            modelViewPort2DVisual3D.Geometry = geometry;

            var material = new DiffuseMaterial();
            // Marks the material as the surface on which WPF draws the hosted 2D Visual and routes
            // input from it.
            Viewport2DVisual3D.SetIsVisualHostMaterial(material, true);
            modelViewPort2DVisual3D.Material = material;

            // The card visual gets the view, path, its own 3D container and this model, so it can
            // position itself and call back into the zone methods.
            modelViewPort2DVisual3D.Visual = new CarouselParticipant(view,
                                                                      this.ellipticalPath,
                                                                      modelViewPort2DVisual3D,
                                                                      this);
            // The root panel is not known yet, so the card takes the services from the container.
            CarouselParticipantModel card = ((CarouselParticipant)modelViewPort2DVisual3D.Visual).ViewModel;
            // Each card resolves its services from the shared ServiceLocator before
            // RegisterEvents, which needs them to be set.
            card.SessionService = ServiceLocator.Current.GetInstance<ISessionService>();
            card.InstantMessageService = ServiceLocator.Current.GetInstance<Flare.InstantMessage.Interfaces.IInstantMessageService>();
            card.InstantMessageWindowManager = ServiceLocator.Current.GetInstance<Flare.InstantMessage.Interfaces.IInstantMessageWindowManager>();
            card.EmailSender = ServiceLocator.Current.GetInstance<Flare.Framework.Interfaces.IEmailSender>();
            card.RegisterEvents();
            // Wire up the mouse events for the underlying carousel participant control.
            ((CarouselParticipant)modelViewPort2DVisual3D.Visual).PreviewMouseDown += new MouseButtonEventHandler(Node_PreviewMouseDown);
            ((CarouselParticipant)modelViewPort2DVisual3D.Visual).MouseMove += new MouseEventHandler(Node_MouseMove);
            ((CarouselParticipant)modelViewPort2DVisual3D.Visual).PreviewMouseUp += new MouseButtonEventHandler(Node_PreviewMouseUp);
            ((CarouselParticipant)modelViewPort2DVisual3D.Visual).MouseLeftButtonDown += new MouseButtonEventHandler(MouseReceptorZone_MouseLeftButtonDown);
            ((CarouselParticipant)modelViewPort2DVisual3D.Visual).PreviewMouseMove += new MouseEventHandler(MouseReceptorZone_MouseMove);
            ((CarouselParticipant)modelViewPort2DVisual3D.Visual).MouseLeftButtonUp += new MouseButtonEventHandler(MouseReceptorZone_MouseLeftButtonUp);

            return modelViewPort2DVisual3D;
        }

        public CarouselView View
        {
            get
            {
                return this.view;
            }
        }

        /// <summary>
        /// Created on first read if nothing was assigned, so callers never see null from the
        /// getter.
        /// </summary>
        private ParticipantFrameModel sideSpotlightCardViewModel = null;
        public ParticipantFrameModel SideSpotlightCardViewModel
        {
            get
            {
                if (this.sideSpotlightCardViewModel == null)
                {
                    this.sideSpotlightCardViewModel = new ParticipantFrameModel();
                }
                return this.sideSpotlightCardViewModel;
            }
            set
            {
                this.sideSpotlightCardViewModel = value;
                // Only the setter notifies; the lazy creation in the getter raises no change
                // event.
                this.NotifyOfPropertyChanged(() => this.SideSpotlightCardViewModel);
            }
        }
        
        /// <summary>
        /// A map of all participants in the carousel.
        /// </summary>
        public DataNodeCollection DataNodeCollection
        {
            get
            {
                return this.dataCollection;
            }
        }

        /// <summary>
        /// Number of participants in the carousel.
        /// </summary>
        public int ParticipantCount
        {
            // Counts nodes already in the collection plus queued nodes that are not yet in it; for
            // example 3 in the collection and 2 queued, one of them already present, gives 4.
            get 
            { 
                int i = 0;
                foreach (DataNode node in this.primaryPositionAnimationController.NodesWaitingToBeAdded)
                {
                    if(this.dataCollection.ContainsNode(node) == false)
                    {
                        ++i; //count the waiting nodes that are not yet in the data nodes collection
                    }
                }
                return this.dataCollection.Count + i; 
            }
        }

        /// <summary>
        /// A list of all participants in the carousel.
        /// </summary>
        public IList<IDataNode> Participants
        {
            // Returns a new list, so a caller changing it leaves the collection and the queue
            // untouched; queued nodes come after the existing ones and are skipped when already
            // present.
            get 
            {
                List<IDataNode> nodeCopy = new List<IDataNode>();
                nodeCopy.AddRange(dataCollection.Values);
                foreach (DataNode node in this.primaryPositionAnimationController.NodesWaitingToBeAdded)
                {
                    if (this.dataCollection.ContainsNode(node) == false)
                    {
                        nodeCopy.Add(node);
                    }
                }
                return nodeCopy;
            }
        }

        /// <summary>
        /// The node at the home position.
        /// </summary>
        public DataNode ParticipantAtHomePosition
        {
            get { return this.primaryPositionAnimationController.ParticipantAtHomePosition; }
        }

        public SpotlightPositionEnum ParentSpotlightPosition
        {
            get
            {
                return this.parentSpotlightPosition;
            }

            // Switches which surface is shown: Main shows and enables the 3D carousel and hides
            // the side card; any other position hides the carousel, makes it ignore input and
            // shows the side card.
            set
            {
                this.parentSpotlightPosition = value;

                if (SpotlightPositionEnum.Main == this.parentSpotlightPosition)
                {
                    view.RootCanvas.IsHitTestVisible = true;
                    this.CarouselViewportOpacity = 1;
                    this.SecondaryViewOpacity = 0;
                    // Focus goes to the canvas only when becoming Main; the non-Main branch leaves
                    // focus where it is.
                    Keyboard.Focus(view.RootCanvas);
                }
                else
                {
                    view.RootCanvas.IsHitTestVisible = false;
                    this.CarouselViewportOpacity = 0;
                    this.SecondaryViewOpacity = 1;
                }
            }
        }

        /// <summary>
        /// Copies the node's name and image to the side card only in two-party connected card mode
        /// or a CmConference session; in every other case the call changes nothing.
        /// </summary>
        public void UpdateSideSpotlightCard( DataNode node)
        {
            if (this.SideSpotlightCardViewModel.ParticipantCardMode == SideSpotlightParticipantCardModes.TwoPartyConnected ||
                this.HostedSessionType == SessionType.CmConference)
            {
                this.SideSpotlightCardViewModel.TextBlock1 = node.FirstName;
                this.SideSpotlightCardViewModel.TextBlock2 = node.LastName;
                this.SideSpotlightCardViewModel.ParticipantImgUri = node.ImageUri;
            }
        }

        public double CarouselViewportOpacity
        {
            get
            {
                return this.carouselViewportOpacity;
            }

            set
            {
                // The equality check avoids a change notification when the value is unchanged,
                // such as setting 1 twice on the Main path.
                if(value != this.carouselViewportOpacity)
                {
                    this.carouselViewportOpacity = value;
                    this.NotifyOfPropertyChanged(() => this.CarouselViewportOpacity);
                }
            }
        }

        public double SecondaryViewOpacity
        {
            get
            {
                return this.secondaryViewOpacity;
            }

            set
            {
                if (value != this.secondaryViewOpacity)
                {
                    this.secondaryViewOpacity = value;
                    this.NotifyOfPropertyChanged(() => this.SecondaryViewOpacity);
                }
            }
        }

        public bool IsMouseScrollHitTestable
        {
            get
            {
                return this.isMouseScrollHitTestable;
            }

            set
            {
                if (value != this.isMouseScrollHitTestable)
                {
                    this.isMouseScrollHitTestable = value;
                    this.NotifyOfPropertyChanged(() => this.IsMouseScrollHitTestable);
                }
            }
        }

        private ISpotlightUserActionObserver sessionGateway;
        /// <summary>
        /// Stored only; setting it raises no change notification and this class does not call it.
        /// </summary>
        public ISpotlightUserActionObserver SessionGateWay
        {
            get
            {
                return this.sessionGateway;
            }

            set
            {
                if (value != this.sessionGateway)
                {
                    this.sessionGateway = value;
                }
            }
        }

        public SessionType HostedSessionType
        {
            get
            {
                return this.hostedSessionType;
            }

            // On a change the value is forwarded to the side controller; a repeated value is
            // neither stored nor forwarded.
            set
            {
                if (value != this.hostedSessionType)
                {
                    this.hostedSessionType = value;
                    this.sidePositionAnimationController.HostedSessionType = this.hostedSessionType;
                }
            }
        }

        public bool IsHostedSessionLocallyModerated
        {
            get
            {
                return this.isHostedSessionLocallyModerated;
            }

            // On a change the flag is pushed to the side controller and applied to every node in
            // the collection, so nodes added later take it from the data node factory call
            // instead.
            set
            {
                if (value != this.isHostedSessionLocallyModerated)
                {
                    this.isHostedSessionLocallyModerated = value;
                    this.sidePositionAnimationController.IsHostedSessionLocallyModerated = this.isHostedSessionLocallyModerated;
                    this.dataCollection.ApplyIsManagedByLocalModeratorOnAllParticipants(this.isHostedSessionLocallyModerated);
                }
            }
        }

        /// <summary>
        /// Pass-through to the side controller, which owns the flag.
        /// </summary>
        public bool CarouselHasStartedProcessingMultipleAdd
        {
            get
            {
                return this.sidePositionAnimationController.CarouselHasStartedProcessingMultipleAdd;
            }

            set
            {
                this.sidePositionAnimationController.CarouselHasStartedProcessingMultipleAdd = value;
            }
        }

        public void SetConferenceLabel(string conferenceLabel)
        {
            this.sidePositionAnimationController.ConferenceLabel = conferenceLabel;
        }

        public void SetModeratorDataNode(DataNode moderatorDataNode)
        {
            this.sidePositionAnimationController.ModeratorNode = moderatorDataNode;
        }

        public void TurnOffHitTestVisibility()
        {
            this.View.RootCanvas.IsHitTestVisible = false;
        }

        public void TurnOnHitTestVisibility()
        {
            this.View.RootCanvas.IsHitTestVisible = true;
        }
        
        /// <summary>
        /// Clears the primary controller, resets the side controller, then returns the session type
        /// to Inactive, which the setter forwards to the side controller when the type had changed.
        /// </summary>
        public void ResetCarousel()
        {
            this.primaryPositionAnimationController.Clear();
            this.sidePositionAnimationController.Reset();
            this.HostedSessionType = SessionType.Inactive;
        }

        /// <summary>
        /// The four hidden-zone methods are callbacks for cards crossing the hidden part of the
        /// path in each direction and forward straight to the primary controller.
        /// </summary>
        public void ProcessNodeEnteringHiddenZoneClockwise(CarouselParticipantModel viewModel)
        {
            this.primaryPositionAnimationController.ProcessNodeEnteringHiddenZoneClockwise(viewModel);
        }

        public void ProcessNodeLeavingHiddenZoneClockwise(CarouselParticipantModel viewModel)
        {
            this.primaryPositionAnimationController.ProcessNodeLeavingHiddenZoneClockwise(viewModel);
        }

        public void ProcessNodeEnteringHiddenZoneCounterClockwise(CarouselParticipantModel viewModel)
        {
            this.primaryPositionAnimationController.ProcessNodeEnteringHiddenZoneCounterClockwise(viewModel);
        }

        public void ProcessNodeLeavingHiddenZoneCounterClockwise(CarouselParticipantModel viewModel)
        {
            this.primaryPositionAnimationController.ProcessNodeLeavingHiddenZoneCounterClockwise(viewModel);
        }

        /// <summary>
        /// Finishes an insertion started by PreviewAddParticipant; the insertion is skipped during
        /// a carousel drag, but hit testing is still restored when Main, undoing the switch-off
        /// done in PreviewAddParticipant.
        /// </summary>
        public void CommitPreviewedParticipantInsertion(DataNode dragDropObject, SpotlightParticipantAddedTriggerType triggerType)
        {
            if (!this.isDraggingFromCarousel)
            {   
                this.primaryPositionAnimationController.CommitPreviewedNodeInsertion(dragDropObject, triggerType);
            }
            if (SpotlightPositionEnum.Main == this.ParentSpotlightPosition)
            {
                view.RootCanvas.IsHitTestVisible = true;
            }
        }

        /// <summary>
        /// Copies the selection first, because removing nodes changes the collection being read,
        /// and records the nodes in the previously removed cache before removing them.
        /// </summary>
        public void RemoveSelectedParticipants()
        {    
            List<DataNode> valueToRemove = new List<DataNode>();
            valueToRemove.AddRange(this.dataCollection.GetAllSelectedNodeValueCollection());
            this.dataCollection.BulkUpdatePreviouslyRemovedParticipantCache(valueToRemove);
            foreach (DataNode node in valueToRemove)
            {
                // Nodes still connecting are left in place but are still recorded in the cache by
                // the call above.
                if (node.IsConnecting == false)
                {
                    // Passes isRemovePreview as false, so RemoveParticipant skips the
                    // CanDropParticipantByLocalUser check for these nodes.
                    this.RemoveParticipant(node, false);
                }
            }
        }

        /// <summary>
        /// True for TwoParty and Inactive sessions, and for AacConference only when moderated
        /// locally; every other session type gives false.
        /// </summary>
        public bool CanDropParticipantByLocalUser()
        {
            return this.HostedSessionType == SessionType.TwoParty || this.HostedSessionType == SessionType.Inactive ||
                   (this.HostedSessionType == SessionType.AacConference && this.IsHostedSessionLocallyModerated == true);
        }

        public void RemoveParticipant(DataNode nodeToRemove, bool isRemovePreview)
        {
            // A real removal (isRemovePreview false) goes ahead in any session type, while a
            // preview removal needs CanDropParticipantByLocalUser; neither runs during a carousel
            // drag.
            if ((this.CanDropParticipantByLocalUser() || isRemovePreview == false) &&
                this.isDraggingFromCarousel == false)
            {
                // Read before the controller call so the unselect event reflects whether the node
                // was selected when removal began.
                bool isNodeSelectedOnRemoval = nodeToRemove.IsSelected;
                this.primaryPositionAnimationController.RotateExistingNodesAndRemoveOldNode(nodeToRemove, isRemovePreview);
                if (isNodeSelectedOnRemoval)
                {
                    // The selected list is read after the removal call, so it holds whatever
                    // remains selected.
                    this.RaiseCarouselSelectionChangeEvent(CarouselSelectionUpdateType.SingleUnselected,
                                                       nodeToRemove,
                                                       this.GetAllSelectedParticipants());
                }
            }
            // Restores hit testing whether or not the removal ran, pairing with the switch-off in
            // PreviewAddParticipant when a preview is undone.
            if (SpotlightPositionEnum.Main == this.ParentSpotlightPosition)
            {
                view.RootCanvas.IsHitTestVisible = true;
            }
        }

        public void PreviewAddParticipant(DataNode newNode, SpotlightParticipantAddedTriggerType triggerType)
        {
            if (!this.isDraggingFromCarousel)
            {
                // A node needs at least a URI or an email address; when both are null or empty no
                // preview is added.
                if (!(string.IsNullOrEmpty(newNode.Uri) && string.IsNullOrEmpty(newNode.EmailAddress)))
                {
                    // Looks the node up in the collection, and a node already present is not
                    // previewed again.
                    DataNode node = this.dataCollection.GetNode(newNode);
                    if (node == null)
                    {
                        // The true argument marks this as a preview insertion, later finished by
                        // CommitPreviewedParticipantInsertion or undone through RemoveParticipant.
                        this.primaryPositionAnimationController.RotateExistingNodesAndAddNewNode(newNode, true, triggerType);
                    }
                }
            }

            if (SpotlightPositionEnum.Main == this.ParentSpotlightPosition)
            {
                // Hit testing is turned off whether or not a preview was added;
                // CommitPreviewedParticipantInsertion or RemoveParticipant turns it back on when
                // Main.
                view.RootCanvas.IsHitTestVisible = false;
            }
        }
        
        /// <summary>
        /// Adds without the duplicate and address checks made by PreviewAddParticipant, then marks
        /// the group as having a connected member when the new node is already Connected.
        /// </summary>
        public void AddParticipant(DataNode newNode, SpotlightParticipantAddedTriggerType triggerType)
        {
            this.primaryPositionAnimationController.RotateExistingNodesAndAddNewNode(newNode, false, triggerType);

            if (ParticipationState.Connected == newNode.ParticipationState)
            {
                sidePositionAnimationController.GroupConnectionState = ParticipantFrameGroupConnectionState.AtLeastOneConnected;
            }
        }

        /// <summary>
        /// Returns the node that represents the participant, either an existing one updated in
        /// place or a new one made by the factory.
        /// </summary>
        public DataNode AddParticipant(IParticipant participant, SpotlightParticipantAddedTriggerType triggerType)
        {
            // The participant passed in might actually have previously been re-added to the carousel in a
            // 'pre-emptive' manner.  The code should be written so that we don't add back a carousel member,
            // but rather simply update the existing (if any) with any updates (mostly participation state).
            // Try these 2 different ways to find the previous node (if any) that we should utilize from here.

            // Option 1
            DataNode previousNode = null;
            // First lookup, for conference participants only: by network id and correlation id.
            if (participant is IConferenceParticipant)
            {
                previousNode = dataCollection.GetNode(((IConferenceParticipant)participant).NetworkId, participant.CorrelationId);
            }

            // Option 2
            if (previousNode == null)
            {
                IList<DataNode> nodeCopy = dataCollection.GetAllMatchingNode(participant);
                foreach (DataNode node in nodeCopy)
                {
                    // Second lookup: a matching node qualifies only if it has no engine
                    // participant id yet, holds the very same contact instance (reference
                    // equality, not value equality) and is not Connecting; the first such node
                    // wins.
                    if ((string.IsNullOrWhiteSpace(node.EngineParticipantId)) && 
                        object.ReferenceEquals(node.Contact, participant.ContactReference) &&
                        (node.ParticipationState != ParticipationState.Connecting))
                    {
                        previousNode = node;
                        break;
                    }
                }
            }

            // If either Option 1 or Option 2 resulted in finding a previous node (found above)...
            if (previousNode != null)
            {
                // Runs before Update, so it compares against the node's participation state as it
                // was before this call and can still update the side group state.
                this.PropagateParticipationStateToSecondaryController(previousNode, participant);
                previousNode.Update(participant);
                return previousNode;
            }

            // Actually add a new `DataNode` object based on the passed in participant object.
            DataNode node1 = this.dataNodeFactory.GetCarouselParticipantDataNode(participant, this.IsHostedSessionLocallyModerated, false);
            this.AddParticipant(node1, triggerType);
            return node1;
        }

        /// <summary>
        /// Builds a node from a contact and the URI to dial, then adds it like any other new node.
        /// </summary>
        public void AddParticipant(IContact contact, string uriToDial, SpotlightParticipantAddedTriggerType triggerType)
        {
            DataNode node1 = this.dataNodeFactory.GetCarouselParticipantDataNode(uriToDial, contact, this.IsHostedSessionLocallyModerated);
            this.AddParticipant(node1, triggerType);
        }

        /// <summary>
        /// Adds each node in list order through the single-node overload, with no duplicate check.
        /// </summary>
        public void AddAllParticipants(List<DataNode> nodeList, SpotlightParticipantAddedTriggerType triggerType)
        {
            foreach (DataNode node in nodeList)
            {
                this.AddParticipant(node, triggerType);
            }
        }

        /// <summary>
        /// The lookup overloads forward to the collection, which decides matching and what is
        /// returned when nothing matches.
        /// </summary>
        public DataNode GetDataNode(string engineParticipantId)
        {
            return this.dataCollection.GetNode(engineParticipantId);
        }

        public DataNode GetDataNode(Guid correlationId)
        {
            return this.dataCollection.GetNode(correlationId);
        }

        public DataNode GetDataNode(string engineParticipantId, Guid correlationId)
        {
            return this.dataCollection.GetNode(engineParticipantId, correlationId);
        }

        public IList<DataNode> GetAllDataNode(IParticipant participant)
        {
            return this.dataCollection.GetAllMatchingNode(participant);
        }

        public DataNode GetDataNode(DataNode node)
        {
            return this.dataCollection.GetNode(node);
        }

        public bool ContainsDataNode(DataNode dataNode)
        {
            return this.dataCollection.ContainsNode(dataNode);
        }

        /// <summary>
        /// Sets selection on every node but raises no selection change event, unlike
        /// UnSelectAllParticipants.
        /// </summary>
        public void SelectAllParticipants()
        {
            this.dataCollection.SetAllNodesSelected();
        }

        public void UnSelectAllParticipants()
        {
            this.dataCollection.SetAllNodesUnSelected();
            // The list passed with the event is read after every node has been unselected.
            this.RaiseCarouselSelectionChangeEvent(CarouselSelectionUpdateType.AllUnSelected,
                                                   null,
                                                   new List<DataNode>(this.dataCollection.GetAllSelectedNodeValueCollection()));
        }
        
        public List<DataNode> GetAllSelectedParticipants()
        {
            return new List<DataNode>(this.dataCollection.GetAllSelectedNodeValueCollection());
        }

        public void ApplyParticipantModeratorState(DataNode dataNode, bool isModerator)
        {
            dataCollection.ApplyParticipantModeratorState(dataNode, isModerator);
        }

        public void ApplyParticipantPresenterState(DataNode dataNode, bool isPresenter)
        {
            dataCollection.ApplyParticipantPresenterState(dataNode, isPresenter);
        }

        public void ApplyModeratorMutedState(DataNode dataNode, bool isMuted)
        {
            dataCollection.ApplyModeratorMutedState(dataNode, isMuted);
        }

        public void ResetModeratorMuteStateOnAllParticipants()
        {
            this.dataCollection.ResetModeratorMuteStateOnAllParticipants();
        }

        public void SetModeratorMuteStateOnParticipants(ParticipationState state)
        {
            this.dataCollection.SetModeratorMuteStateOnParticipants(state);
        }

        /// <summary>
        /// Always returns a new empty list; it does not read the collection.
        /// </summary>
        public List<DataNode> GetAllMutedParticipants()
        {
            return new List<DataNode>();
        }

        public void ApplyParticipantOnHoldState(DataNode dataNode, bool isOnHold)
        {
            dataCollection.ApplyParticipantOnHoldState(dataNode, isOnHold);
        }

        public void ApplyParticipantCollaborationState(DataNode dataNode, bool isJoined)
        {
            dataCollection.ApplyParticipantCollaborationState(dataNode, isJoined);
        }

        public void ApplyParticipantActiveTalkerState(DataNode dataNode, bool isActiveTalker)
        {
            dataCollection.ApplyParticipantActiveTalkerState(dataNode, isActiveTalker);
        }

        public void ApplyParticipantVideoSessionState(DataNode dataNode, bool isVideoActive)
        {
            dataCollection.ApplyVideoActiveState(dataNode, isVideoActive);
        }

        /// <summary>
        /// Stores the state on the node first, then maps it: Connecting sets the group to at least
        /// one connecting and disables the card's view; Connected or LocalOnHold set at least one
        /// connected and enable it; Failed, Disconnected or Fault set at least one failed and
        /// disable it; RemoteOnHold only disables it; every other state changes neither.
        /// </summary>
        public void ApplyParticipationState(DataNode dataNode, ParticipationState state)
        {
            dataCollection.ApplyParticipationState(dataNode, state);

            switch (state)
            {
                case ParticipationState.Connecting:
                    {
                        sidePositionAnimationController.GroupConnectionState = ParticipantFrameGroupConnectionState.AtLeastOneConnecting;
                        dataNode.IsViewEnabled = false;
                        break;
                    }

                case ParticipationState.Connected:
                case ParticipationState.LocalOnHold:
                    {
                        sidePositionAnimationController.GroupConnectionState = ParticipantFrameGroupConnectionState.AtLeastOneConnected;
                        dataNode.IsViewEnabled = true;
                        break;
                    }

                case ParticipationState.Failed:
                case ParticipationState.Disconnected:
                case ParticipationState.Fault:
                    {
                        sidePositionAnimationController.GroupConnectionState = ParticipantFrameGroupConnectionState.AtLeastOneFailed;
                        dataNode.IsViewEnabled = false;
                        break;
                    }

                case ParticipationState.RemoteOnHold:
                    {
                        dataNode.IsViewEnabled = false;
                        break;
                    }

                default:
                    {
                        //Do Nothing
                        break;
                    }
            }
        }

        /// <summary>
        /// Always returns a new empty list; it does not read the collection.
        /// </summary>
        public List<DataNode> GetAllOnHoldParticipants()
        {
            return new List<DataNode>();
        }
        
        /// <summary>
        /// The four fade builders differ only in direction and target element, the 3D viewport or
        /// the secondary view; the animation util builds each one.
        /// </summary>
        public DoubleAnimationUsingKeyFrames GetFadeInCarouselViewportAnimation(double duration, double delay)
        {
            return this.animationUtil.GetFadeInAnimation(duration, delay, View.RootViewport);
        }

        public DoubleAnimationUsingKeyFrames GetFadeOutViewportAnimation(double duration, double delay)
        {
            return this.animationUtil.GetFadeOutAnimation(duration, delay, View.RootViewport);
        }

        public DoubleAnimationUsingKeyFrames GetFadeInSecondaryViewAnimation(double duration, double delay)
        {
            return this.animationUtil.GetFadeInAnimation(duration, delay, View.SecondaryView);
        }

        public DoubleAnimationUsingKeyFrames GetFadeOutSecondaryViewAnimation(double duration, double delay)
        {
            return this.animationUtil.GetFadeOutAnimation(duration, delay, View.SecondaryView);
        }
        
        /// <summary>
        /// Scroll units are queued rather than applied at once, so rotations arriving during an
        /// animation are handled by the controller in turn.
        /// </summary>
        public void RotateByMouseScrollUnits(int mouseScrollUnits)
        {
            this.primaryPositionAnimationController.QueueUpMouseScrollUnits(mouseScrollUnits);
        }

        public void RotateCarouselByPlusOrMinusKeyPress(int rotateDirection)
        {
            // A key press is queued as scroll units, so the direction value is handled the same
            // way as a scroll amount.
            this.primaryPositionAnimationController.QueueUpMouseScrollUnits(rotateDirection);
        }

        #region Private Functions
        // --
        private void InitDefinedPositionControllers(ICarouselPath path)
        {
            // Keys start at 1, not 0, and run to 13, one controller for each defined position on
            // the path.
            for (int i = 1; i <= MAX_NUM_CAROUSEL_NODES; i++)
            {
                definedPositionControllers.Add(i, new DefinedPositionOnCarouselPathController(i, path));
            }
        }

        private void InitSecondaryView()
        {
            // Places the side drop target with no offset and a scale of 1, then hides it until the
            // side controller shows it.
            this.View.SidePositionCarouselDropTarget.InitTransformationsAtPosition(0, 0, 1, 1);
            this.View.SidePositionCarouselDropTarget.Opacity = 0;
        }

        private void Node_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Acts only after a mouse down this model accepted and outside a carousel drag, which
            // keeps this handler and the drag-and-drop handlers apart.
            if (sender is CarouselParticipant && this.isMouseDownDetected && !this.isDraggingFromCarousel)
            {
                CarouselParticipant carouselParticipant = (CarouselParticipant)sender;

                if(this.isMouseDragDetected == false)
                {    
                    // Moving focus to the canvas keeps keyboard input on the carousel after a
                    // click.
                    Keyboard.Focus(view.RootCanvas);

                    // Control alone toggles this one node and keeps the rest of the selection; the
                    // comparison is exact, so Control with Shift goes to the other branch.
                    if(Keyboard.Modifiers == ModifierKeys.Control)//handle the node select and unselect triggered by left click with control key
                    {
                        if(carouselParticipant.ViewModel.IsSelected == false)
                        {
                            this.dataCollection.SetNodeSelected(carouselParticipant.ViewModel.Data);
                            this.RaiseCarouselSelectionChangeEvent(CarouselSelectionUpdateType.SingleSelected,
                                                                   carouselParticipant.ViewModel.Data,
                                                                   new List<DataNode>(this.dataCollection.GetAllSelectedNodeValueCollection()));
                        }
                        else
                        {
                            this.dataCollection.SetNodeUnSelected(carouselParticipant.ViewModel.Data);
                            this.RaiseCarouselSelectionChangeEvent(CarouselSelectionUpdateType.SingleUnselected,
                                                                   carouselParticipant.ViewModel.Data,
                                                                   new List<DataNode>(this.dataCollection.GetAllSelectedNodeValueCollection()));
                        }
                    }
                    else
                    {
                        // Without Control the selection is replaced: the collection clears the
                        // others and toggles this node, and the event type is read back from the
                        // node's new IsSelected.
                        this.dataCollection.ClearAndToggleNodeSelected(carouselParticipant.ViewModel.Data);
                        this.RaiseCarouselSelectionChangeEvent(carouselParticipant.ViewModel.Data.IsSelected ? CarouselSelectionUpdateType.SingleSelected : CarouselSelectionUpdateType.SingleUnselected,
                                                               carouselParticipant.ViewModel.Data,
                                                               new List<DataNode>(this.dataCollection.GetAllSelectedNodeValueCollection()));
                    }
                }//if click is followed by a alt + drag event, rotate to closest defined position
                else
                {
                    // After an Alt-drag the carousel snaps so the dragged node lands on the
                    // nearest defined position.
                    this.primaryPositionAnimationController.RotateToClosestDefinedPosition(carouselParticipant.ViewModel);
                }
                this.isMouseDownDetected = false;
                this.isMouseDragDetected = false;
                // Releases the capture taken in Node_MouseMove; the flags are reset first so later
                // moves are ignored.
                Mouse.Capture(null, CaptureMode.Element);
            }    
        }

        private void Node_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only handle the left click if its source is the visible rectangle of the carousel participant,
            // no animation is in progress and no mouse drag from the carousel is in progress.
            if (sender is CarouselParticipant && e.OriginalSource is Rectangle &&
                !this.isDraggingFromCarousel)
            {
                // Presses during an animation are ignored completely, so no drag origin is
                // recorded and the following mouse up does nothing.
                if (!this.primaryPositionAnimationController.IsAnimationInProgress)
                {
                    this.isMouseDownDetected = true;
                    // Taken relative to the window root, the same reference Node_MouseMove uses,
                    // so the two points can be subtracted.
                    Point currentMousePosition = e.GetPosition(null);
                    this.mostRecentMouseDownPoint = currentMousePosition;
                    Point3D currentNodePosition = ((CarouselParticipant)sender).ViewModel.Position3D;

                    // Gives the controller the node's 3D position and the 2D press point as the
                    // origin for drag-driven rotation.
                    this.primaryPositionAnimationController.UpdateWithNewMouseDownPosition(currentNodePosition.X, currentNodePosition.Y, currentNodePosition.Z,
                                                                                           currentMousePosition.X, currentMousePosition.Y);
                }
            }
        }

        private void Node_MouseMove(object sender, MouseEventArgs e)
        {
            // Only handle drag if a carousel node was already left clicked (i.e. isMouseDownDetected is true),
            // no mouse drag from the carousel is in progress and the Alt key is held.
            if (sender is CarouselParticipant && this.isMouseDownDetected && !this.isDraggingFromCarousel && Keyboard.Modifiers == ModifierKeys.Alt)
            {
                //calculate the threshold for minimum drag
                Point currentMousePosition = e.GetPosition(null);
                // Example: a press at (100, 50) and a move to (103, 50) give a horizontal
                // difference of -3, whose absolute value 3 is compared with the system minimum
                // drag distance; moves within both minimums are ignored.
                double differenceInHorizontalDrag = this.mostRecentMouseDownPoint.X - currentMousePosition.X;
                double differenceInVerticalDrag = this.mostRecentMouseDownPoint.Y - currentMousePosition.Y;
                if (Math.Abs(differenceInHorizontalDrag) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(differenceInVerticalDrag) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // Rotate the carousel on mouse drag; on mouse up it rotates to the closest defined position.

                    //handle as when left click is preceded by a alt key press, we will treat it as a drag event
                    Mouse.Capture((UIElement)e.OriginalSource, CaptureMode.Element);
                    this.isMouseDragDetected = true;

                    // Rotation follows the raw pointer position; snapping to a defined position
                    // waits for the mouse up.
                    this.primaryPositionAnimationController.RotateControlTriggeredBy2DMouseMove(currentMousePosition.X, currentMousePosition.Y);
                }
            }
        }
        
        /// <summary>
        /// Second half of every status change, run after the routed event: updates the side
        /// controller and turns mouse-scroll hit testing on after adds when the carousel can
        /// rotate, or off after removals when it can no longer rotate.
        /// </summary>
        private void DoInternalProcessingOfCarouselStatusChangeEvent(CarouselStatusUpdateType updateType,
                                                                     int participantCount,
                                                                     DataNode participantData)
        {
            switch (updateType)
            {
                // Added and added-by-merge share one path; a null node skips the side update but
                // still checks rotation.
                case CarouselStatusUpdateType.ParticipantAddedByMerge:
                case CarouselStatusUpdateType.ParticipantAdded:
                    if (participantData != null)
                    {
                        this.sidePositionAnimationController.AddParticipant(participantData, participantCount);
                    }

                    if (this.primaryPositionAnimationController.CanCarouselRotate() == true)
                    {
                        this.IsMouseScrollHitTestable = true;
                    }
                    break;

                // Same as a normal add except that the side controller receives the node through
                // its network-event method.
                case CarouselStatusUpdateType.ParticipantAddedByNetwork:
                    if (participantData != null)
                    {
                        this.sidePositionAnimationController.AddParticipantByNetworkEvent(participantData, participantCount);
                    }

                    if (this.primaryPositionAnimationController.CanCarouselRotate() == true)
                    {
                        this.IsMouseScrollHitTestable = true;
                    }
                    break;

                // Previews and undone previews update only the side controller's count and leave
                // mouse-scroll hit testing unchanged.
                case CarouselStatusUpdateType.ParticipantPreviewed:
                    this.sidePositionAnimationController.PreviewAddParticipant(participantCount);
                    break;

                case CarouselStatusUpdateType.ParticipantRemoved:
                    this.sidePositionAnimationController.RemoveParticipant(false, participantCount);

                    if (this.primaryPositionAnimationController.CanCarouselRotate() == false)
                    {
                        this.IsMouseScrollHitTestable = false;
                    }
                    break;

                case CarouselStatusUpdateType.ParticipantPreviewUndone:
                    this.sidePositionAnimationController.RemoveParticipant(true, participantCount);
                    break;
            }
        }

        #region Carousel Participant MouseLeftButtonDown
        /// <summary>
        /// First step of dragging out of the carousel; any modifier key leaves the drag unarmed, so
        /// Alt-drag rotation and Control-click selection never start one.
        /// </summary>
        private void MouseReceptorZone_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            //If left click is preceded by a alt key or SHIFT key, do not respond to DragEvent, because it is used for Carousel rotation
            if (Keyboard.Modifiers == ModifierKeys.None)
            {
                // Requires the exact Rectangle type, not a subclass, as the click source.
                if (e.OriginalSource.GetType().Equals(typeof(Rectangle)))
                {
                    CarouselParticipant participant = sender as CarouselParticipant;
                    if (participant != null)
                    {
                        // Only allow drag/drop of connected, locally held or disconnected participants.
                        if(participant.ViewModel.Data.ParticipationState != ParticipationState.Connected
                            && participant.ViewModel.Data.ParticipationState != ParticipationState.LocalOnHold
                            && participant.ViewModel.Data.ParticipationState != ParticipationState.Disconnected)
                        {
                            this.isDraggingFromCarousel = false;
                            e.Handled = true; //prevent default processing
                            return;                       
                        }
                    }

                    // Also armed when the sender is not a CarouselParticipant, because the state
                    // check above only runs for one.
                    this.isDraggingFromCarouselAllowed = true;
                }
            }
        }
        #endregion

        #region Carousel Participant MouseMove
        /// <summary>
        /// The first plain move after an armed press starts the drag; the armed flag is cleared at
        /// once so one press starts at most one drag.
        /// </summary>
        private void MouseReceptorZone_MouseMove(object sender, MouseEventArgs e)
        {
            if (Keyboard.Modifiers == ModifierKeys.None)
            {
                if (this.isDraggingFromCarouselAllowed)
                {
                    this.isDraggingFromCarousel = true;
                    this.isDraggingFromCarouselAllowed = false;
                    if (e.LeftButton != MouseButtonState.Pressed)
                    {
                        // The button was already released, so the drag ends before it starts and
                        // hit testing is left as it was.
                        this.isDraggingFromCarousel = false;
                    }
                    else
                    {
                        // Turn off the carousel hit test visibility. Turn it back on upon receiving of
                        // the drop or dragleave event.
                        this.View.RootCanvas.IsHitTestVisible = false;

                        // Determine the data format to pass on based on the number of participants and
                        // the session type.
                        DataFormat dataFormat = null;
                        CarouselParticipant carouselParticipant = null;
                        IContact contact = null;
                        DataObject dataObject = null;
                        // More than one selected node gives a group drag of the whole selection;
                        // otherwise only the card under the pointer is dragged, even when a
                        // different single node is selected.
                        if (this.dataCollection.GetAllSelectedNodeValueCollection().Count > 1)
                        {
                            // Group formats: Inactive gives a carousel group, AacConference gives
                            // an all-participants group when every node is selected and a partial
                            // group otherwise, and any other session type gives the no-op format.
                            switch (this.HostedSessionType)
                            {
                                case SessionType.Inactive:
                                    {
                                        dataFormat = DataFormats.GetDataFormat(DragConstants.DragCarouselParticipantGroupDataFormatName);
                                        break;
                                    }

                                case SessionType.AacConference:
                                    {
                                        if (this.dataCollection.GetAllSelectedNodeValueCollection().Count == this.dataCollection.Count)
                                        {
                                            dataFormat = DataFormats.GetDataFormat(DragConstants.DragAllConferenceParticipantGroupDataFormatName);
                                        }
                                        else
                                        {
                                            dataFormat = DataFormats.GetDataFormat(DragConstants.DragConferenceParticipantGroupDataFormatName);
                                        }
                                        break;
                                    }

                                default:
                                    {
                                        dataFormat = DataFormats.GetDataFormat(DragConstants.DragNoOpDataFormatName);
                                        break;
                                    }
                            }

                            // Create a list of contacts for the drop event to use.
                            List<IContact> contactList = new List<IContact>();

                            // Clone the selected nodes for the drop event to use.
                            List<DataNode> clonedSelectedNodeList = new List<DataNode>();

                            // Generate the drag & drop contact card...
                            bool isDragAdorned = true;
                            // The first selected node's card becomes the drag source and the
                            // window lookup element; each selected node is copied so the drop
                            // target gets nodes separate from the live collection.
                            foreach (DataNode node in this.dataCollection.GetAllSelectedNodeValueCollection())
                            {
                                if (isDragAdorned)
                                {
                                    carouselParticipant = node.PrimaryViewModel.View;
                                    isDragAdorned = false;
                                }
                                clonedSelectedNodeList.Add(new DataNode(node));
                            }

                            // A group drag shows a generic contact card with empty text fields and
                            // the default multi-participant image.
                            Uri participantImageUri = new Uri(SpotlightViewConstants.DefaultMultiParticipantImageUri, UriKind.Absolute);
                            contact = ContactBuilder.BuildContact(string.Empty,
                                                                           string.Empty,
                                                                           string.Empty,
                                                                           string.Empty,
                                                                           string.Empty,
                                                                           participantImageUri);

                            // The drag data holds this model and the copied nodes under the chosen
                            // format's name, for whichever drop target accepts that format.
                            CarouselDragData data = new CarouselDragData(this, clonedSelectedNodeList);
                            dataObject = new DataObject(dataFormat.Name, data);

                        }
                        else
                        {
                            // Single formats: Inactive, TwoParty, CmConference and AacConference
                            // each have their own format, AacConference again choosing the
                            // all-participants variant when every node is selected; other types
                            // get the no-op format.
                            switch (this.HostedSessionType)
                            {
                                case SessionType.Inactive:
                                    {
                                        dataFormat = DataFormats.GetDataFormat(DragConstants.DragCarouselParticipantDataFormatName);
                                        break;
                                    }

                                case SessionType.TwoParty:
                                    {
                                        dataFormat = DataFormats.GetDataFormat(DragConstants.DragCallParticipantDataFormatName);
                                        break;
                                    }

                                case SessionType.CmConference:
                                    {
                                        dataFormat = DataFormats.GetDataFormat(DragConstants.DragCMConfParticipantDataFormatName);
                                        break;
                                    }

                                case SessionType.AacConference:
                                    {
                                        if (this.dataCollection.GetAllSelectedNodeValueCollection().Count == this.dataCollection.Count)
                                        {
                                            dataFormat = DataFormats.GetDataFormat(DragConstants.DragAllConferenceParticipantDataFormatName);
                                        }
                                        else
                                        {
                                            dataFormat = DataFormats.GetDataFormat(DragConstants.DragConferenceParticipantDataFormatName);
                                        }
                                        break;
                                    }

                                default:
                                    {
                                        dataFormat = DataFormats.GetDataFormat(DragConstants.DragNoOpDataFormatName);
                                        break;
                                    }
                            }

                            // The sender is taken as a CarouselParticipant here. The handler is
                            // attached only to CarouselParticipant visuals, so the sender is
                            // always that element.
                            carouselParticipant = sender as CarouselParticipant;
                            // Uses the node's own contact when it has one and otherwise builds one
                            // from the node's data for the drag card.
                            if (carouselParticipant.ViewModel.Data.Contact != null)
                            {
                                contact = carouselParticipant.ViewModel.Data.Contact;
                            }
                            else
                            {
                                contact = this.carouselPopulationUtil.MapDataNodeToContact(carouselParticipant.ViewModel.Data);
                            }

                            // Clone the drag node for the drop event to use.
                            CarouselDragData data = new CarouselDragData(this, new DataNode(carouselParticipant.ViewModel.Data));
                            dataObject = new DataObject(dataFormat.Name, data);
                        }

                        DragContactCard contactCard = new DragContactCard(contact);

                        // Perform the drag and drop.
                        Window parentWindow = Window.GetWindow(carouselParticipant);
                        // The window's content element is the drag scope, so the adorner can
                        // follow the pointer anywhere in the window.
                        this.dragScope = parentWindow.Content as FrameworkElement;
                        this.dragScope.PreviewDragOver += new DragEventHandler(this.owner_PreviewDragOver);
                        this.dragScope.Drop += new DragEventHandler(this.CarouselParticipantDropHandler);
                        // The adorner draws the contact card over the scope; it is added only when
                        // the scope has an adorner layer.
                        this.dragAdorner = new DragAdorner(this.dragScope, contactCard);
                        AdornerLayer adornerLayer = AdornerLayer.GetAdornerLayer(this.dragScope);
                        if (null != adornerLayer)
                        {
                            adornerLayer.Add(this.dragAdorner);
                        }
                        // DoDragDrop blocks until the drop completes or is cancelled, so
                        // everything below is cleanup that runs once the drag has ended.
                        DragDrop.DoDragDrop(carouselParticipant, dataObject, DragDropEffects.Move); //perform the drag and drop operation
                        // Removing a newly created delegate works because delegates compare equal
                        // by target and method.
                        this.dragScope.PreviewDragOver -= new DragEventHandler(this.owner_PreviewDragOver);
                        this.dragScope.Drop -= new DragEventHandler(this.CarouselParticipantDropHandler);
                        if (null != this.dragAdorner)
                        {
                            if (null != adornerLayer)
                            {
                                adornerLayer.Remove(this.dragAdorner);
                            }
                            this.dragAdorner = null;
                        }
                        // Cleared here as well as in the drop handler, because a cancelled drag
                        // never reaches that handler.
                        this.isDraggingFromCarousel = false;

                        // Turn back on the carousel hit test visibility.
                        this.View.RootCanvas.IsHitTestVisible = true;

                        // Marking the move handled keeps other handlers from acting on the move
                        // that started the drag.
                        e.Handled = true; //prevent default processing
                    }
                }
            }
        }
        #endregion

        #region Carousel Participant MouseLeftButtonUp
        /// <summary>
        /// Covers a release while a drag is marked as running and not yet cleared by the cleanup
        /// above, restoring hit testing and clearing the drag flag.
        /// </summary>
        private void MouseReceptorZone_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.isDraggingFromCarousel)
            {
                // Turn back on the carousel hit test visibility.
                this.View.RootCanvas.IsHitTestVisible = true;

                this.isDraggingFromCarousel = false;
                e.Handled = true; //prevent default processing
            }
        }
        #endregion

        /// <summary>
        /// Moves the adorner to the pointer position in drag-scope coordinates on each drag-over
        /// while this model's drag is active.
        /// </summary>
        private void owner_PreviewDragOver(object sender, DragEventArgs e)
        {
            if (this.isDraggingFromCarousel && null != this.dragAdorner)
            {
                this.dragAdorner.LeftOffset = e.GetPosition(this.dragScope).X;
                this.dragAdorner.TopOffset = e.GetPosition(this.dragScope).Y;
            }
        }

        /// <summary>
        /// Clears the mouse-down and drag flags on drop so no stale click is processed when the
        /// mouse is released afterwards.
        /// </summary>
        private void CarouselParticipantDropHandler(object sender, System.Windows.DragEventArgs e)
        {
            this.isMouseDownDetected = false;
            this.isDraggingFromCarousel = false;
        }

        /// <summary>
        /// Only conference participants carry a participation state here, and the update goes
        /// through ApplyParticipationState only when that state differs, so the side group state
        /// and the card's view flag change along with the node.
        /// </summary>
        private void PropagateParticipationStateToSecondaryController(DataNode node, IParticipant participantWithUpdates)
        {
            if (participantWithUpdates is IConferenceParticipant)
            {
                if (node.ParticipationState != (participantWithUpdates as IConferenceParticipant).ParticipationState)
                {
                    this.ApplyParticipationState(node, (participantWithUpdates as IConferenceParticipant).ParticipationState);
                }
            }
        }

        #endregion

        #region Internal Functions
        // --
        internal bool HasPreviouslyDeletedParticipants
        {
            // True once the collection's previously deleted cache holds at least one node, which
            // RemoveSelectedParticipants fills before removing.
            get
            {
                return this.dataCollection.PreviouslyDeletedNodeValues.Count > 0;
            }
        }

        /// <summary>
        /// Raises the routed status event on the view first and then runs the internal processing,
        /// so outside handlers see the event before the side controller updates.
        /// </summary>
        internal void RaiseCarouselStatusChangeEvent(CarouselStatusUpdateType updateType,
                                                     int participantCount,
                                                     DataNode participantData)
        {
            CarouselStatusUpdateEventArgs newEvent = new CarouselStatusUpdateEventArgs(updateType,
                                                                                       participantCount,
                                                                                       participantData);
            newEvent.RoutedEvent = CarouselView.CarouselStatusChangeEvent;
            this.View.RaiseEvent(newEvent);

            // Handle the internal processing of the event.
            this.DoInternalProcessingOfCarouselStatusChangeEvent(updateType,
                                                                 participantCount,
                                                                 participantData);
        }

        /// <summary>
        /// The list overload passes a null node to the internal processing, so added events raised
        /// this way skip the side controller's add and only recheck rotation.
        /// </summary>
        internal void RaiseCarouselStatusChangeEvent(CarouselStatusUpdateType updateType,
                                                     int participantCount,
                                                     List<DataNode> participantDataList)
        {
            CarouselStatusUpdateEventArgs newEvent = new CarouselStatusUpdateEventArgs(updateType,
                                                                                       participantCount,
                                                                                       participantDataList);
            newEvent.RoutedEvent = CarouselView.CarouselStatusChangeEvent;
            this.View.RaiseEvent(newEvent);

            // Handle the internal processing of the event.
            this.DoInternalProcessingOfCarouselStatusChangeEvent(updateType,
                                                                 participantCount,
                                                                 null);
        }

        /// <summary>
        /// Raises the routed selection event on the view only; selection changes do not touch
        /// either controller.
        /// </summary>
        internal void RaiseCarouselSelectionChangeEvent(CarouselSelectionUpdateType updateType,
                                                        DataNode selectionChangedNode,
                                                        List<DataNode> currentSelectedNodes)
        {
            CarouselSelectionUpdateEventArgs newEvent = new CarouselSelectionUpdateEventArgs(updateType,
                                                                                             selectionChangedNode,
                                                                                             currentSelectedNodes);
            newEvent.RoutedEvent = CarouselView.CarouselSelectionChangeEvent;
            this.View.RaiseEvent(newEvent);
        }
        #endregion
    }
}
