using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Media.Animation;
using SpotlightView.CustomControl.Carousel.CustomControl;
using SpotlightView.CustomControl.Carousel.Util;
using System.Windows.Media.Media3D;

namespace SpotlightView.CustomControl.Carousel.Controller
{
    /// <summary>
    /// Keeps track definition of allowed positions on path that any
    /// <code>CarouselParticipantModel</code> may assume at any point.
    /// <p>
    /// This path controller maintains a linked list of predefined positions on a
    /// path. This class takes care of deciding what the next position will be
    /// when the enter/exit animation happens.
    /// </p>
    /// <p>
    /// All the interim positions between the travelling distances are induced from
    /// the initial definition of the predefined positions. Also, all the counter
    /// clockwise side animations will always get a counter-clockwise travelling
    /// animation as well as all the clockwise side animations, clockwise. This way
    /// it guarantees no two ItemBox will overlap each other through any action the
    /// user takes thus completing the primary requirement of the choreography
    /// </p>
    /// </summary>
    /// <remarks>
    /// Access level is <code>package</code>.
    /// </remarks>
    /// <seealso cref="SpotlightView.CustomControl.Carousel.Model.ItemBox.ItemBoxModelElements.DefinedPositionOnCarouselPath">SpotlightView.CustomControl.Carousel.Model.ItemBox.ItemBoxModelElements.DefinedPositionOnCarouselPath</seealso>
    public class DefinedPositionOnCarouselPathController : IDefinedPositionOnCarouselPathController
    {
        /// <summary>
        /// minimum number of nodes on carousel for circular distribution
        /// <p>
        /// <i>Only applies <code>above</code> this number of total nodes.</i>
        /// </p>
        /// </summary>
        public const int MIN_NUM_NODES_FOR_CIRCULAR_DISTRIBUTION = 5;

        /// <summary>
        /// minimum number of nodes for custom defined radian positions
        /// <p>
        /// <i>Only applies as low as this number of total nodes.</i>
        /// </p>
        /// </summary>
        public const int MIN_NUM_NODES_FOR_CUSTOM_DEFINED_POSITIONS = 5;

        /// <summary>
        /// the seven o'clock custom fronted position in radians on the parametric elliptic curve
        /// </summary>
        private const double WWS_CUSTOM_RADIAN_POSITION = 3.9489819655623695;
        /// <summary>
        /// the eight o'clock custom fronted position in radians on the parametric elliptic curve
        /// </summary>
        private const double SSW_CUSTOM_RADIAN_POSITION = 4.498760679940584;
        /// <summary>
        /// the four o'clock position in radians on the parametric elliptic curve
        /// </summary>
        private const double SSE_CUSTOM_RADIAN_POSITION = 4.929158873482385;
        /// <summary>
        /// the five o'clock custom fronted position in radians on the parametric elliptic curve
        /// </summary>
        private const double EES_CUSTOM_RADIAN_POSITION = 5.47579599520701;

        /// <summary>
        /// a constant used to induce custom defined radian positions when total nodes on the carousel is equal to or greater than 5
        /// </summary>
        private double RADIAN_POSITION_ADJUSTMENT;

        /// <summary>
        /// defined number of positions on the given path
        /// </summary>
        private readonly int nodeCount;

        /// <summary>
        /// the elliptical path on which all the nodes travel
        /// </summary>
        private readonly ICarouselPath ellipticalPath;

        /// <summary>
        /// contains all defined positions on the carousel keyed by their radian positions
        /// <p>
        /// <i>Read-only</i>
        /// </p>
        /// </summary>
        private readonly Dictionary<double, DefinedPositionOnCarouselPath> permittedPositionsOnCarouselPath;

        /// <summary>
        /// contains all positions that are currently occupied by <code>CarouselParticipantModel</code>s
        /// </summary>
        private readonly Stack<DefinedPositionOnCarouselPath> availablePositions;

        /// <summary>
        /// <code>LinkedList</code> of custom defined positions meant to be fronted (opposition to north-east-ish positions that are backed)
        /// </summary>
        private readonly LinkedList<DefinedPositionOnCarouselPath> frontCustomPositions;

        /// <summary>
        /// standard delta radian value between all positions
        /// <p>
        /// <i>value is calculated from defined <code>nodeCount</code> property</i>
        /// </p>
        /// </summary>
        private readonly double STD_DELTA_RADIAN_BETWEEN_PERMITTED_POSITIONS;

        private readonly CarouselMathUtility mathUtility;

        /// <summary>
        /// the extreme north-east position on the given elliptic curve
        /// </summary>
        private DefinedPositionOnCarouselPath northMostEastPosition;
        /// <summary>
        /// the extreme north-west position on the given elliptic curve
        /// </summary>
        private DefinedPositionOnCarouselPath northMostWestPosition;
        /// <summary>
        /// the extreme south-east position on the given elliptic curve
        /// </summary>
        private DefinedPositionOnCarouselPath southMostEastPosition;
        /// <summary>
        /// the extreme south-west position on the given elliptic curve
        /// </summary>
        private DefinedPositionOnCarouselPath southMostWestPosition;
        /// <summary>
        /// the defined position on which the spotlighted or selected node should reside in
        /// </summary>
        private DefinedPositionOnCarouselPath homePosition;

        /// <summary>
        /// Constructs a <code>DefinedPositionOnCarouselPathController</code> with
        /// a given node count to be rendered on the parametric elliptic curve
        /// specified.
        /// </summary>
        /// <param name="nodeCount">
        /// - total number of nodes to be rendered on the parametric
        /// elliptic curve
        /// </param>
        /// <param name="path">
        /// - the <code>CarouselPath</code> that the nodes will travel on
        /// </param>
        public DefinedPositionOnCarouselPathController(int nodeCount, ICarouselPath path)
            : this(nodeCount, path, new CarouselMathUtility())
        {
        }

        /// <summary>
        /// Constructs a <code>DefinedPositionOnCarouselPathController</code> with
        /// a given node count to be rendered on the parametric elliptic curve
        /// specified using a particular math utility for carousel visualization.
        /// </summary>
        /// <param name="nodeCount">
        /// - total number of nodes to be rendered on the parametric
        /// elliptic curve
        /// </param>
        /// <param name="path">
        /// - the <code>CarouselPath</code> that the nodes will travel on
        /// </param>
        /// <param name="mathUtility">
        /// - a particular math utility to be used to assist visualizing
        /// carousel
        /// </param>
        private DefinedPositionOnCarouselPathController(int nodeCount, ICarouselPath path, CarouselMathUtility mathUtility)
        {
            this.nodeCount = nodeCount;
            this.mathUtility = mathUtility;
            // The step is 2π / nodeCount floored to 10 decimal places, so the stored keys stay
            // reproducible. For 6 nodes, 6.2831853071... / 6 = 1.0471975511 after flooring. A
            // nodeCount of zero gives an infinite step and is not handled here.
            STD_DELTA_RADIAN_BETWEEN_PERMITTED_POSITIONS = mathUtility
                .FloorDoubleToDecimalPlace((2 * Math.PI) / nodeCount,
                10);

            ellipticalPath = path;

            permittedPositionsOnCarouselPath = new Dictionary<double, DefinedPositionOnCarouselPath>();
            frontCustomPositions = new LinkedList<DefinedPositionOnCarouselPath>();
            availablePositions = new Stack<DefinedPositionOnCarouselPath>();

            // Below five nodes the slots come from fixed tables. From five up they are spread
            // evenly, and the front ones are then swapped for custom slots. The later steps rely
            // on the dictionary and the links being complete, so this branch has to run before
            // InitializePositionProperties.
            if (nodeCount < MIN_NUM_NODES_FOR_CIRCULAR_DISTRIBUTION)
            {
                InitUnevenlyDistributedPositions();
            }
            else
            {
                // This has to run before InitEvenlyDistributedPositions, because the reference
                // angle there adds RADIAN_POSITION_ADJUSTMENT. Running it later would spread the
                // ring from an unshifted start.
                InitRadianPositionAdjustorConstant();
                InitEvenlyDistributedPositions();

                // In this branch nodeCount is already at least five, so this test always passes as
                // long as both minimum constants stay equal. If they are ever set apart, it gates
                // the custom front slots separately.
                if (nodeCount >= MIN_NUM_NODES_FOR_CUSTOM_DEFINED_POSITIONS)
                {
                    this.InitCustomDefinedPositions();
                }
            }

            // This must come last. The compass slots and the home slot are looked up in the
            // dictionary, and that dictionary only holds its final entries once the custom slots
            // have replaced the even ones.
            InitializePositionProperties();
        }

        private void InitRadianPositionAdjustorConstant()
        {
            // This sets the angle by which the whole even ring is rotated away from 3π/2 before
            // the custom front slots replace the nearest even ones. Counts outside 5 to 13 match
            // no case and leave the field at its default of 0, so the ring then starts exactly at
            // 3π/2, the same as for five nodes.
            switch (nodeCount)
            {
                case 5:
                    RADIAN_POSITION_ADJUSTMENT = 0;
                    break;

                case 6:
                    RADIAN_POSITION_ADJUSTMENT = 0.54;
                    break;

                case 7:
                    RADIAN_POSITION_ADJUSTMENT = 0.44;
                    break;

                case 8:
                    RADIAN_POSITION_ADJUSTMENT = 0.39;
                    break;

                case 9:
                    RADIAN_POSITION_ADJUSTMENT = 0.34;
                    break;

                case 10:
                    RADIAN_POSITION_ADJUSTMENT = 0.31;
                    break;

                case 11:
                    RADIAN_POSITION_ADJUSTMENT = 0.28;
                    break;

                case 12:
                    RADIAN_POSITION_ADJUSTMENT = 0.25;
                    break;

                case 13:
                    RADIAN_POSITION_ADJUSTMENT = 0.24;
                    break;
            }
        }

        /// <summary>
        /// invokes the appropriate method of positioning circularly distributed
        /// nodes on the carousel
        /// </summary>
        private void InitEvenlyDistributedPositions()
        {
            // The ring starts at 3π/2 plus the adjustment and is floored to 10 places. Every later
            // key is derived from this value, and the closing link below looks it up again.
            double refPosition = mathUtility
                    .FloorDoubleToDecimalPlace(
                    (3 * Math.PI) / 2 + RADIAN_POSITION_ADJUSTMENT,
                    10);

            double currPosition = refPosition;
            double nextPosition = refPosition;

            DefinedPositionOnCarouselPath prevNodePosition = null;
            DefinedPositionOnCarouselPath nextNodePosition = null;

            // Each pass creates one slot, links it to the right of the previous one and stores it
            // under its floored angle. Dictionary.Add throws on a duplicate key, so the loop must
            // never produce the start angle twice.
            do
            {
                currPosition = mathUtility.NormalizeToMinimalPositiveRad(nextPosition);

                Point3D translatedPoint = ellipticalPath.GetPointAtRadian(currPosition);
                nextNodePosition = new DefinedPositionOnCarouselPath(currPosition, translatedPoint.X, translatedPoint
                        .Y, translatedPoint.Z);

                LinkNeighbouringDefinedPositions(prevNodePosition, nextNodePosition);

                permittedPositionsOnCarouselPath.Add(mathUtility
                        .FloorDoubleToDecimalPlace(currPosition, 10),
                        nextNodePosition);

                prevNodePosition = nextNodePosition;
                nextPosition += STD_DELTA_RADIAN_BETWEEN_PERMITTED_POSITIONS;

            } while (nextPosition < mathUtility.FloorDoubleToDecimalPlace(refPosition + 2 * Math.PI, 10) && (Math
                    .Abs(mathUtility.FloorDoubleToDecimalPlace(refPosition + 2 * Math.PI, 10)
                            - nextPosition) > (STD_DELTA_RADIAN_BETWEEN_PERMITTED_POSITIONS * 0.1)));

            // This closes the ring by linking the last slot back to the first. With a single slot
            // the last and the first are the same object, and no self-link is made.
            if (prevNodePosition != permittedPositionsOnCarouselPath[mathUtility
                    .FloorDoubleToDecimalPlace(refPosition, 10)])
            {
                LinkNeighbouringDefinedPositions(prevNodePosition, permittedPositionsOnCarouselPath[refPosition]);
            }
        }

        /// <summary>
        /// invokes the appropriate method of positioning circularly
        /// <b>un</b>distributed nodes on the carousel
        /// </summary>
        private void InitUnevenlyDistributedPositions()
        {
            // Counts of zero or below, and counts of five or more, match no case, so no slot is
            // created here.
            switch (nodeCount)
            {
                case 1:
                    InitPermittedPositionsFor1Node();
                    break;

                case 2:
                    InitPermittedPositionsFor2Nodes();
                    break;

                case 3:
                    InitPermittedPositionsFor3Nodes();
                    break;

                case 4:
                    InitPermittedPositionsFor4Nodes();
                    break;
            }
        }

        /// <summary>
        /// Initializes array of defined positions for only one node display;
        /// </summary>
        private void InitPermittedPositionsFor1Node()
        {
            // A single tile sits at the bottom of the oval, 3π/2. The home slot is set directly
            // because there is no neighbour to search from.
            double radPosition = 1.5 * Math.PI;

            Point3D translatedPoint = ellipticalPath.GetPointAtRadian(radPosition);
            DefinedPositionOnCarouselPath position1 = new DefinedPositionOnCarouselPath(radPosition, translatedPoint.X,
                                                                   translatedPoint.Y, translatedPoint.Z);

            permittedPositionsOnCarouselPath.Add(mathUtility
                    .FloorDoubleToDecimalPlace(radPosition, 10),
                    position1);

            homePosition = position1;
        }

        /// <summary>
        /// Initializes array of defined positions for two node display;
        /// </summary>
        private void InitPermittedPositionsFor2Nodes()
        {
            // The two slots are linked left to right and stay open-ended, with no wrap-around. The
            // right-hand one becomes home.
            DefinedPositionOnCarouselPath prevNodePosition = AddNonRotationalRadianPositionDefinition(
                            4.413760679940584, null);

            prevNodePosition = AddNonRotationalRadianPositionDefinition(5.014158873482385,
                    prevNodePosition);

            homePosition = prevNodePosition;
        }

        /// <summary>
        /// Initializes array of defined positions for three node display;
        /// </summary>
        private void InitPermittedPositionsFor3Nodes()
        {
            // This is a three-slot chain with the middle slot at 3π/2, and that middle slot is
            // home. The outer two slots are the same distance from 3π/2, one on each side.
            DefinedPositionOnCarouselPath prevNodePosition = AddNonRotationalRadianPositionDefinition(
                    4.084070449666731, null);

            prevNodePosition = AddNonRotationalRadianPositionDefinition((3 * Math.PI) / 2, prevNodePosition);

            homePosition = prevNodePosition;

            prevNodePosition = AddNonRotationalRadianPositionDefinition(5.340707511102648, prevNodePosition);
        }

        /// <summary>
        /// Initializes array of defined positions for only four node display;
        /// </summary>
        private void InitPermittedPositionsFor4Nodes()
        {
            // This is a four-slot open chain using the same angles as the custom front slots of
            // larger carousels, so going from four to five tiles keeps the front arc familiar. The
            // third slot, SSE, is home.
            DefinedPositionOnCarouselPath prevNodePosition = AddNonRotationalRadianPositionDefinition(
                    WWS_CUSTOM_RADIAN_POSITION, null);

            prevNodePosition = AddNonRotationalRadianPositionDefinition(SSW_CUSTOM_RADIAN_POSITION, prevNodePosition);
            prevNodePosition = AddNonRotationalRadianPositionDefinition(SSE_CUSTOM_RADIAN_POSITION, prevNodePosition);

            homePosition = prevNodePosition;

            prevNodePosition = AddNonRotationalRadianPositionDefinition(EES_CUSTOM_RADIAN_POSITION, prevNodePosition);
        }

        private void InitializePositionProperties()
        {

            // This overrides any home slot set by the fixed tables above. It takes the slot at
            // 3π/2 when that exact key exists, and otherwise the nearest slot on the
            // counter-clockwise side.
            this.InitEntryPositionForNewNode();

            // The two northern extremes are the slots on either side of the top, π/2, and the two
            // southern extremes are the slots on either side of the bottom, 3π/2. Note that east
            // is the clockwise side of π/2 but the counter-clockwise side of 3π/2.
            this.northMostEastPosition = GetDefinedPositionOnClockwiseSideToRad(Math.PI / 2);
            this.northMostWestPosition = GetDefinedPositionOnCounterClockwiseSideToRad(Math.PI / 2);
            this.southMostEastPosition = GetDefinedPositionOnCounterClockwiseSideToRad((3 * Math.PI) / 2);
            this.southMostWestPosition = GetDefinedPositionOnClockwiseSideToRad((3 * Math.PI) / 2);
        }

        public int PositionCount
        {
            get { return nodeCount; }
        }

        public DefinedPositionOnCarouselPath HomePosition
        {
            get { return homePosition; }
        }

        public DefinedPositionOnCarouselPath NorthMostEastPosition
        {
            get { return northMostEastPosition; }
        }

        public DefinedPositionOnCarouselPath EasternNeighborToNorthMostEastPosition
        {
            // This is the slot linked to the left of the north-east extreme. It is null wherever
            // that extreme has no left link.
            get { return northMostEastPosition.MyLeft; }
        }

        public DefinedPositionOnCarouselPath NorthMostWestPosition
        {
            get { return northMostWestPosition; }
        }

        public DefinedPositionOnCarouselPath SouthMostEastPosition
        {
            get { return southMostEastPosition; }
        }

        public DefinedPositionOnCarouselPath SouthMostWestPosition
        {
            get { return southMostWestPosition; }
        }

        /// <summary>
        /// Adds a non-rotational carousel position definition to a parameter
        /// <code>leftNeighbouringPosition</code>.
        /// </summary>
        /// <param name="radPositionToAdd">
        /// - position definition to add to
        /// <code>leftNeighbouringPosition</code>
        /// </param>
        /// <param name="leftNeighbouringPosition">
        /// - current left neighbour of defined position to add
        /// </param>
        /// <returns>
        /// - <code>CarouselPositionDefinition</code> that will be added to the
        /// left neighbour of newly defined position
        /// </returns>
        private DefinedPositionOnCarouselPath AddNonRotationalRadianPositionDefinition(double radPositionToAdd, DefinedPositionOnCarouselPath leftNeighbouringPosition)
        {
            Point3D translatedPoint = ellipticalPath.GetPointAtRadian(radPositionToAdd);
            DefinedPositionOnCarouselPath position = new DefinedPositionOnCarouselPath(radPositionToAdd, translatedPoint.X,
                                                                   translatedPoint.Y, translatedPoint.Z);

            // Keys are floored to 10 places, the same as for the even ring, so lookups have to
            // floor their angle the same way to hit the entry.
            permittedPositionsOnCarouselPath.Add(mathUtility
                    .FloorDoubleToDecimalPlace(radPositionToAdd, 10),
                    position);

            // A null left neighbour marks the start of an open chain, and then nothing is linked.
            if (leftNeighbouringPosition != null)
            {
                LinkNeighbouringDefinedPositions(leftNeighbouringPosition, position);
            }

            return position;
        }

        /// <summary>
        /// Custom slots are only chained to each other here and are not put into the dictionary
        /// yet. InitCustomPosition later splices each one into the ring in place of an even slot.
        /// </summary>
        private void AddCustomRadianPositionDefinition(double radPositionToAdd)
        {
            Point3D translatedPoint = ellipticalPath.GetPointAtRadian(radPositionToAdd);
            var position = new DefinedPositionOnCarouselPath(radPositionToAdd, translatedPoint.X, translatedPoint.Y, translatedPoint.Z);

            // The first custom slot becomes the head. Each later one is linked to the right of the
            // current tail, so the list order matches the left-to-right link order.
            if (this.frontCustomPositions.Count == 0)
            {
                this.frontCustomPositions.AddFirst(position);
            }
            else
            {
                this.LinkNeighbouringDefinedPositions(this.frontCustomPositions.Last.Value, position);
                this.frontCustomPositions.AddLast(position);
            }
        }

        private void InitEntryPositionForNewNode()
        {
            // This is the exact dictionary lookup. It only hits when the stored floored key equals
            // the unfloored 1.5π value.
            if (permittedPositionsOnCarouselPath.ContainsKey(1.5 * Math.PI))
            {
                homePosition = permittedPositionsOnCarouselPath[1.5 * Math.PI];
            }
            else
            {
                homePosition = GetDefinedPositionOnCounterClockwiseSideToRad(1.5 * Math.PI);
            }
        }

        private void InitCustomDefinedPositions()
        {
            // This must run before the corresponding slot is looked up, because that lookup uses
            // the number of custom slots.
            this.DefineCustomPositions();

            // The first custom slot replaces the even slot found here. The remaining custom slots
            // follow through recursion, each one replacing the next slot to the right.
            var correspondingPosition = this.GetPositionCorrespondingToFirstNodeInCustomPositionsDefinition();

            this.InitCustomPosition(this.frontCustomPositions.First.Value, correspondingPosition);
        }

        private void DefineCustomPositions()
        {
            // Five nodes use three front slots centred on 3π/2, and larger counts use four. That
            // makes the count odd exactly when 3π/2 exists as an even slot, which is what the
            // corresponding-slot lookup expects.
            if (this.nodeCount == MIN_NUM_NODES_FOR_CUSTOM_DEFINED_POSITIONS)
            {
                this.AddCustomRadianPositionDefinition(WWS_CUSTOM_RADIAN_POSITION);
                this.AddCustomRadianPositionDefinition(1.5 * Math.PI);
                this.AddCustomRadianPositionDefinition(EES_CUSTOM_RADIAN_POSITION);
            }
            else
            {
                this.AddCustomRadianPositionDefinition(WWS_CUSTOM_RADIAN_POSITION);
                this.AddCustomRadianPositionDefinition(SSW_CUSTOM_RADIAN_POSITION);
                this.AddCustomRadianPositionDefinition(SSE_CUSTOM_RADIAN_POSITION);
                this.AddCustomRadianPositionDefinition(EES_CUSTOM_RADIAN_POSITION);
            }
        }

        /// <summary>
        /// This finds the even slot that the leftmost custom slot should replace, so that the
        /// custom run ends up centred on the bottom of the oval.
        /// </summary>
        private DefinedPositionOnCarouselPath GetPositionCorrespondingToFirstNodeInCustomPositionsDefinition()
        {
            DefinedPositionOnCarouselPath customPosition = null;
            DefinedPositionOnCarouselPath tempPosition = null;
            // If a slot sits exactly at 3π/2, the custom run has a middle element there and must
            // be odd in length. An even count here throws InvalidOperationException.
            if (permittedPositionsOnCarouselPath.ContainsKey(1.5 * Math.PI))
            {
                if (this.frontCustomPositions.Count % 2 == 0)
                {
                    throw new InvalidOperationException(); // must be "odd"
                }

                tempPosition = permittedPositionsOnCarouselPath[1.5 * Math.PI];

                // shift "left" the number of half of the total number of custom
                // positions located at "front" of the carousel.
                double loopNum = Math.Floor((double)(this.frontCustomPositions.Count / 2));
                for (int i = 0; i < loopNum; i++)
                {
                    tempPosition = tempPosition.MyLeft;
                }

                customPosition = tempPosition;
            }
            else
            {
                // With no slot at 3π/2, the walk starts from the nearest slot clockwise of it.
                // With 4 custom slots the walk is 4 / 2 − 1 = 1 step further left.
                int loopNum = (this.frontCustomPositions.Count / 2) - 1;

                tempPosition = this.GetDefinedPositionOnClockwiseSideToRad(1.5 * Math.PI);

                // shift "left" the number of half of the total number
                // of custom positions minus one located at "front" of the carousel.
                for (int i = 0; i < loopNum; i++)
                {
                    tempPosition = tempPosition.MyLeft;
                }

                customPosition = tempPosition;
            }

            return customPosition;
        }

        /// <summary>
        /// This replaces positionToReplace in the ring with customPosition. It moves any tile over,
        /// updates the distance factors on both sides and swaps the dictionary entry. Then it
        /// recurses with the next custom slot against the even slot to the right.
        /// </summary>
        private void InitCustomPosition(DefinedPositionOnCarouselPath customPosition, DefinedPositionOnCarouselPath positionToReplace)
        {
            // save pointer to the "right" of the given custom position if any
            DefinedPositionOnCarouselPath customPositionMyRightNeighbour = customPosition.MyRight;

            // link the given custom position to the neighbours of the given "corresponding" position
            // of the equidistant position of the custom position
            positionToReplace.MyLeft.MyRight = customPosition;
            positionToReplace.MyRight.MyLeft = customPosition;
            customPosition.MyLeft = positionToReplace.MyLeft;
            customPosition.MyRight = positionToReplace.MyRight;

            // nullify left and right neighbours of position that was replace 
            // by the custom position
            positionToReplace.MyLeft = null;
            positionToReplace.MyRight = null;

            // confer view model from the position to remove to this custom position
            customPosition.AssociatedViewModel = positionToReplace.AssociatedViewModel;
            // A tile already assigned to the replaced slot is moved over to the custom slot.
            if (customPosition.AssociatedViewModel != null)
            {
                customPosition.AssociatedViewModel.PositionDefinition = customPosition;
                positionToReplace.AssociatedViewModel = null;
            }

            // calculate and set relative radian factor between the positions
            customPosition.RadianDistanceFactorToMyLeft = GetRadianDistanceFactorBetweenPositions(
                customPosition,
                customPosition.MyLeft);

            // A factor of exactly 1 is treated as an even gap and is not copied, so the neighbour
            // keeps its own value. Any other factor is mirrored, so that both ends of the gap
            // agree.
            if (customPosition.RadianDistanceFactorToMyLeft != 1)
            {
                customPosition.MyLeft.RadianDistanceFactorToMyRight = customPosition.RadianDistanceFactorToMyLeft;
            }

            customPosition.RadianDistanceFactorToMyRight = GetRadianDistanceFactorBetweenPositions(
                customPosition,
                customPosition.MyRight);

            if (customPosition.RadianDistanceFactorToMyRight != 1)
            {
                customPosition.MyRight.RadianDistanceFactorToMyLeft = customPosition.RadianDistanceFactorToMyRight;
            }

            // remove the position that was replaced by a custom position
            // and relink custom position in the container position dictionary
            permittedPositionsOnCarouselPath.Remove(positionToReplace.RadPosition);
            permittedPositionsOnCarouselPath.Add(customPosition.RadPosition, customPosition);

            // A null link means this was the last custom slot, and the recursion ends. Otherwise
            // the next custom slot replaces the slot now to the right of this one.
            if (customPositionMyRightNeighbour != null)
            {
                this.InitCustomPosition(customPositionMyRightNeighbour, customPosition.MyRight);
            }

        }

        private void InitSouthWestCustomPosition()
        {
            Point3D translatedPoint = ellipticalPath.GetPointAtRadian(SSW_CUSTOM_RADIAN_POSITION);
            DefinedPositionOnCarouselPath position = new DefinedPositionOnCarouselPath(SSW_CUSTOM_RADIAN_POSITION, translatedPoint.X, translatedPoint.Y, translatedPoint.Z);

            DefinedPositionOnCarouselPath positionToSouthWest = this.GetDefinedPositionOnClockwiseSideToRad(1.5 * Math.PI);
            positionToSouthWest.MyLeft.MyRight = position;
            positionToSouthWest.MyRight.MyLeft = position;
            position.MyLeft = positionToSouthWest.MyLeft;
            position.MyRight = positionToSouthWest.MyRight;
            position.AssociatedViewModel = positionToSouthWest.AssociatedViewModel;

            if (position.AssociatedViewModel != null)
            {
                position.AssociatedViewModel.PositionDefinition = position;
            }

            position.RadianDistanceFactorToMyLeft = GetRadianDistanceFactorBetweenPositions(position, position.MyLeft);
            if (position.RadianDistanceFactorToMyLeft != 1)
            {
                position.MyLeft.RadianDistanceFactorToMyRight = position.RadianDistanceFactorToMyLeft;
            }

            position.RadianDistanceFactorToMyRight = GetRadianDistanceFactorBetweenPositions(position, position.MyRight);
            if (position.RadianDistanceFactorToMyRight != 1)
            {
                position.MyRight.RadianDistanceFactorToMyLeft = position.RadianDistanceFactorToMyRight;
            }

            permittedPositionsOnCarouselPath.Remove(positionToSouthWest.RadPosition);
            permittedPositionsOnCarouselPath.Add(position.RadPosition, position);
        }

        private void InitSouthEastCustomPosition()
        {
            Point3D translatedPoint = ellipticalPath.GetPointAtRadian(SSE_CUSTOM_RADIAN_POSITION);
            DefinedPositionOnCarouselPath position = new DefinedPositionOnCarouselPath(SSE_CUSTOM_RADIAN_POSITION, translatedPoint.X, translatedPoint.Y, translatedPoint.Z);

            DefinedPositionOnCarouselPath positionToSouthEast = this.GetDefinedPositionOnCounterClockwiseSideToRad(1.5 * Math.PI);
            positionToSouthEast.MyLeft.MyRight = position;
            positionToSouthEast.MyRight.MyLeft = position;
            position.MyLeft = positionToSouthEast.MyLeft;
            position.MyRight = positionToSouthEast.MyRight;
            position.AssociatedViewModel = positionToSouthEast.AssociatedViewModel;

            if (position.AssociatedViewModel != null)
            {
                position.AssociatedViewModel.PositionDefinition = position;
            }

            position.RadianDistanceFactorToMyLeft = GetRadianDistanceFactorBetweenPositions(position, position.MyLeft);
            if (position.RadianDistanceFactorToMyLeft != 1)
            {
                position.MyLeft.RadianDistanceFactorToMyRight = position.RadianDistanceFactorToMyLeft;
            }

            position.RadianDistanceFactorToMyRight = GetRadianDistanceFactorBetweenPositions(position, position.MyRight);
            if (position.RadianDistanceFactorToMyRight != 1)
            {
                position.MyRight.RadianDistanceFactorToMyLeft = position.RadianDistanceFactorToMyRight;
            }

            permittedPositionsOnCarouselPath.Remove(positionToSouthEast.RadPosition);
            permittedPositionsOnCarouselPath.Add(position.RadPosition, position);
        }

        /// <summary>
        /// The result is a plain ratio. A value of 1 means the two slots are exactly one standard
        /// step apart.
        /// </summary>
        private double GetRadianDistanceFactorBetweenPositions(DefinedPositionOnCarouselPath fromPosition, DefinedPositionOnCarouselPath toPosition)
        {
            double absDelta = mathUtility.GetAbsDeltaRad(fromPosition.RadPosition, toPosition.RadPosition);
            double factorDelta = absDelta / this.STD_DELTA_RADIAN_BETWEEN_PERMITTED_POSITIONS;

            return factorDelta;
        }

        /// <summary>
        /// A negative distance means clockwise travel and a positive one counter-clockwise. The
        /// result is the distance in real radians once the uneven custom gaps are taken into
        /// account. Below the custom threshold, and when no custom slot lies ahead, the input comes
        /// back unchanged.
        /// </summary>
        public double GetRefactoredRadianDistanceToTravel(double startRadPosition, double directionalRadDistance)
        {
            if (nodeCount >= MIN_NUM_NODES_FOR_CUSTOM_DEFINED_POSITIONS)
            {
                double refactoredRadianDistance = directionalRadDistance;
                DefinedPositionOnCarouselPath nextHopCustomDefinedPosition;

                if (directionalRadDistance < 0)
                {
                    nextHopCustomDefinedPosition = GetClosestCustomDefinedPositionInClockwiseDirection(startRadPosition);
                    if (nextHopCustomDefinedPosition != null)
                    {
                        refactoredRadianDistance = GetRefactoredRadianDistanceInClockwiseDirection(startRadPosition, directionalRadDistance, nextHopCustomDefinedPosition);
                    }
                }
                else
                {
                    nextHopCustomDefinedPosition = GetClosestCustomDefinedPositionInCounterClockwiseDirection(startRadPosition);
                    if (nextHopCustomDefinedPosition != null)
                    {
                        refactoredRadianDistance = GetRefactoredRadianDistanceInCounterClockwiseDirection(startRadPosition, directionalRadDistance, nextHopCustomDefinedPosition);
                    }
                }

                return refactoredRadianDistance;
            }
            else
            {
                return directionalRadDistance;
            }
        }

        /// <summary>
        /// This walks hop by hop clockwise through the custom slots. Inside gaps of factor 1 the
        /// remaining distance is passed on as it is. For other gaps the distance is scaled by the
        /// gap's factor, and the leftover after the hop is scaled back before it goes to the next
        /// slot on the left.
        /// </summary>
        private double GetRefactoredRadianDistanceInClockwiseDirection(double startRadPosition, double unfactoredDirectionalRadDistance, DefinedPositionOnCarouselPath nextHopCustomDefinedPosition)
        {
            var deltaRadFromStartPosition = 0.0;

            if (nextHopCustomDefinedPosition.RadianDistanceFactorToMyRight == 1)
            {
                deltaRadFromStartPosition = mathUtility.GetSignedDeltaRad(startRadPosition, nextHopCustomDefinedPosition.RadPosition);

                if (Math.Abs(deltaRadFromStartPosition) < Math.Abs(unfactoredDirectionalRadDistance))
                {
                    return deltaRadFromStartPosition + GetRefactoredRadianDistanceInClockwiseDirection(nextHopCustomDefinedPosition.RadPosition, unfactoredDirectionalRadDistance - deltaRadFromStartPosition, nextHopCustomDefinedPosition.MyLeft);
                }
                else
                {
                    return unfactoredDirectionalRadDistance;
                }
            }
            else
            {
                deltaRadFromStartPosition = mathUtility.GetSignedDeltaRad(startRadPosition, nextHopCustomDefinedPosition.RadPosition);
                // Here is a worked example with factor 0.5 and a request of −1.0: the scaled total
                // is −0.5. If the custom slot lies −0.2 away, then −0.3 remains, which is passed
                // on as −0.3 / 0.5 = −0.6 in unscaled terms.
                var refactoredTotalRad = unfactoredDirectionalRadDistance * nextHopCustomDefinedPosition.RadianDistanceFactorToMyRight;

                if (Math.Abs(deltaRadFromStartPosition) < Math.Abs(refactoredTotalRad))
                {
                    var adjustedRefactoredTotal = (refactoredTotalRad - deltaRadFromStartPosition) / nextHopCustomDefinedPosition.RadianDistanceFactorToMyRight;

                    return deltaRadFromStartPosition + this.GetRefactoredRadianDistanceInClockwiseDirection(nextHopCustomDefinedPosition.RadPosition, adjustedRefactoredTotal, nextHopCustomDefinedPosition.MyLeft);
                }
                else
                {
                    return unfactoredDirectionalRadDistance * nextHopCustomDefinedPosition.RadianDistanceFactorToMyRight;
                }
            }
        }

        /// <summary>
        /// This mirrors the clockwise version. It uses the left-side factor and moves on to MyRight
        /// after each hop.
        /// </summary>
        private double GetRefactoredRadianDistanceInCounterClockwiseDirection(double startRadPosition, double unfactoredDirectionalRadDistance, DefinedPositionOnCarouselPath nextHopCustomDefinedPosition)
        {
            var deltaRadFromStartPosition = 0.0;

            if (nextHopCustomDefinedPosition.RadianDistanceFactorToMyLeft == 1)
            {
                deltaRadFromStartPosition = mathUtility.GetSignedDeltaRad(startRadPosition, nextHopCustomDefinedPosition.RadPosition);
                if (Math.Abs(deltaRadFromStartPosition) < Math.Abs(unfactoredDirectionalRadDistance))
                {
                    return deltaRadFromStartPosition + GetRefactoredRadianDistanceInCounterClockwiseDirection(nextHopCustomDefinedPosition.RadPosition, unfactoredDirectionalRadDistance - deltaRadFromStartPosition, nextHopCustomDefinedPosition.MyRight);
                }
                else
                {
                    return unfactoredDirectionalRadDistance;
                }
            }
            else
            {
                deltaRadFromStartPosition = mathUtility.GetSignedDeltaRad(startRadPosition, nextHopCustomDefinedPosition.RadPosition);
                var refactoredTotalRad = unfactoredDirectionalRadDistance * nextHopCustomDefinedPosition.RadianDistanceFactorToMyLeft;

                if (Math.Abs(deltaRadFromStartPosition) < Math.Abs(refactoredTotalRad))
                {
                    var adjustedRefactoredTotal = (refactoredTotalRad - deltaRadFromStartPosition) / nextHopCustomDefinedPosition.RadianDistanceFactorToMyLeft;

                    return deltaRadFromStartPosition + this.GetRefactoredRadianDistanceInCounterClockwiseDirection(nextHopCustomDefinedPosition.RadPosition, adjustedRefactoredTotal, nextHopCustomDefinedPosition.MyRight);
                }
                else
                {
                    return unfactoredDirectionalRadDistance * nextHopCustomDefinedPosition.RadianDistanceFactorToMyLeft;
                }
            }
        }

        /// <summary>
        /// This scans the custom run together with one ring slot on each side of it, and returns
        /// the slot lying clockwise of the start (negative signed delta) that is closest to it. It
        /// returns null when none of them lies on that side.
        /// </summary>
        private DefinedPositionOnCarouselPath GetClosestCustomDefinedPositionInClockwiseDirection(double startRadPosition)
        {
            DefinedPositionOnCarouselPath closestPosition = null;
            DefinedPositionOnCarouselPath position = null;
            // 4π serves as the starting minimum, because it is larger than any delta between two
            // normalised angles, so the first match always wins.
            double prevDelta = 4 * Math.PI; // > 2 pi, so > any rad position

            position = this.frontCustomPositions.First.Value.MyLeft;
            while (position != null)
            {
                var signedDelta = mathUtility.GetSignedDeltaRad(startRadPosition, position.RadPosition);

                if (signedDelta < 0)
                {
                    if (Math.Abs(prevDelta) > Math.Abs(signedDelta))
                    {
                        prevDelta = signedDelta;
                        closestPosition = position;
                    }
                }

                // The visiting order is: the slot left of the run, then each custom slot in list
                // order, then the slot right of the run, and then stop.
                if (!this.frontCustomPositions.Contains(position))
                {
                    if (this.frontCustomPositions.First.Value.MyLeft == position)
                    {
                        position = this.frontCustomPositions.First.Value;
                    }
                    else if (this.frontCustomPositions.Last.Value.MyRight == position)
                    {
                        position = null;
                    }
                }
                else
                {
                    if (this.frontCustomPositions.Last.Value == position)
                    {
                        position = position.MyRight;
                    }
                    else
                    {
                        position = this.frontCustomPositions.Find(position).Next.Value;
                    }
                }
            }

            return closestPosition;
        }

        private DefinedPositionOnCarouselPath GetClosestCustomDefinedPositionInCounterClockwiseDirection(double startRadPosition)
        {
            DefinedPositionOnCarouselPath closestPosition = null;
            DefinedPositionOnCarouselPath position = null;
            double prevDelta = 4 * Math.PI; // > 2 pi, so > any rad position

            // This mirrors the clockwise scan from the other end. It matches only slots with a
            // positive signed delta, which means counter-clockwise of the start.
            position = this.frontCustomPositions.Last.Value.MyRight;
            while (position != null)
            {
                var signedDelta = mathUtility.GetSignedDeltaRad(startRadPosition, position.RadPosition);

                if (signedDelta > 0)
                {
                    if (Math.Abs(prevDelta) > Math.Abs(signedDelta))
                    {
                        prevDelta = signedDelta;
                        closestPosition = position;
                    }
                }

                    if (!this.frontCustomPositions.Contains(position))
                    {
                        if (this.frontCustomPositions.Last.Value.MyRight == position)
                        {
                            position = this.frontCustomPositions.Last.Value;
                        }
                        else if (this.frontCustomPositions.First.Value.MyLeft == position)
                        {
                            position = null;
                        }
                    }
                    else
                    {
                        if (this.frontCustomPositions.First.Value == position)
                        {
                            position = position.MyLeft;
                        }
                        else
                        {
                            position = this.frontCustomPositions.Find(position).Previous.Value;
                        }
                    }
            }

            return closestPosition;
        }

        private void InitAvailablePositionStack()
        {
            double refRad = mathUtility
                    .NormalizeToMinimalPositiveRad(GetRadClosestToRad(1.7278759594743864));
            double nextRad = refRad;
            double prevRad = nextRad;
            double deltaRad = 0.0;

            // This keeps pushing slots while the angle maps to a stored key not yet on the stack.
            // It stops on the first angle with no exact key, or on a slot that was already pushed.
            while ((permittedPositionsOnCarouselPath.ContainsKey(nextRad)
                    && !availablePositions.Contains(permittedPositionsOnCarouselPath[nextRad])))
            {
                availablePositions.Push(permittedPositionsOnCarouselPath[nextRad]);
                deltaRad = mathUtility.GetSignedDeltaRad(prevRad, nextRad);

                refRad = prevRad;
                if (prevRad == nextRad)
                {
                    if (prevRad > (Math.PI / 2))
                    {
                        refRad -= STD_DELTA_RADIAN_BETWEEN_PERMITTED_POSITIONS;
                        refRad = GetRadClosestToRad(refRad);
                    }
                    else
                    {
                        refRad += STD_DELTA_RADIAN_BETWEEN_PERMITTED_POSITIONS;
                        refRad = GetRadClosestToRad(refRad);
                    }
                }
                else if (deltaRad < 0)
                {
                    if (prevRad > (Math.PI / 2))
                    {
                        refRad += -deltaRad;
                        refRad = GetRadClosestToRad(refRad);
                    }
                    else
                    {
                        refRad += -deltaRad + STD_DELTA_RADIAN_BETWEEN_PERMITTED_POSITIONS;
                        refRad = GetRadClosestToRad(refRad);
                    }
                }
                else
                {
                        if (prevRad > (Math.PI / 2))
                        {
                            refRad -= deltaRad + STD_DELTA_RADIAN_BETWEEN_PERMITTED_POSITIONS;
                            refRad = GetRadClosestToRad(refRad);
                        }
                        else
                        {
                            refRad -= deltaRad;
                            refRad = GetRadClosestToRad(refRad);
                        }
                }

                nextRad = mathUtility.NormalizeToMinimalPositiveRad(refRad);
            }
        }

        public double GetRadClosestToRad(double rad)
        {
            double normalizedRad = mathUtility.NormalizeToMinimalPositiveRad(rad);
            // The sentinel 3.5π is larger than any possible delta, so the first stored key always
            // replaces it. If the dictionary is empty, the sentinel itself is returned.
            double refRad = 2 * Math.PI * 1.75;
            double nextMinDelta = 2 * Math.PI * 1.75;
            var radPositions = this.permittedPositionsOnCarouselPath.Keys;
            double absDelta = 0;

            // If two keys are equally close, whichever comes first in enumeration wins, because
            // the comparison is strict.
            foreach (double position in radPositions)
            {
                absDelta = this.mathUtility.GetAbsDeltaRad(normalizedRad, position);
                if (absDelta < nextMinDelta)
                {
                    refRad = position;
                    nextMinDelta = absDelta;
                }
            }

            return refRad;
        }

        public DefinedPositionOnCarouselPath GetDefinedPositionClosestToRad(double rad)
        {
            double normalizedRad = mathUtility.NormalizeToMinimalPositiveRad(rad);
            double refRad = 2 * Math.PI * 1.75;
            double nextMinDelta = 2 * Math.PI * 1.75;
            var radPositions = permittedPositionsOnCarouselPath.Keys;
            double absDelta = 0;

            foreach (double position in radPositions)
            {
                absDelta = mathUtility.GetAbsDeltaRad(normalizedRad, position);
                if (absDelta < nextMinDelta)
                {
                    refRad = position;
                    nextMinDelta = absDelta;
                }
            }

            // With an empty dictionary, the sentinel key is not present and this indexer throws
            // KeyNotFoundException.
            return permittedPositionsOnCarouselPath[refRad];
        }

        public DefinedPositionOnCarouselPath GetDefinedPositionOnCounterClockwiseSideToRad(double rad)
        {
            // The only slot of a one-node carousel sits at 3π/2, and it is returned whatever angle
            // is asked for.
            if(permittedPositionsOnCarouselPath.Count == 1)
            {
                return permittedPositionsOnCarouselPath[mathUtility.FloorDoubleToDecimalPlace((3 * Math.PI) / 2, 
                    10)];
            }

            double normalizedRad = mathUtility.NormalizeToMinimalPositiveRad(rad);
            double refRad = 2 * Math.PI * 1.75;
            double nextMinDelta = 2 * Math.PI * 1.75;
            var radPositions = permittedPositionsOnCarouselPath.Keys;
            double signedDelta = 0;

            foreach (double position in radPositions)
            {
                signedDelta = mathUtility.GetSignedDeltaRad(rad, position);
                // The test is inclusive, so a slot lying exactly at the requested angle counts as
                // being on the counter-clockwise side and is returned.
                if (signedDelta >= 0)
                {
                    if (signedDelta < nextMinDelta)
                    {
                        refRad = position;
                        nextMinDelta = signedDelta;
                    }
                }
            }

            return permittedPositionsOnCarouselPath[refRad];
        }

        public DefinedPositionOnCarouselPath GetDefinedPositionOnClockwiseSideToRad(double rad)
        {
            if(permittedPositionsOnCarouselPath.Count == 1)
            {
                return permittedPositionsOnCarouselPath[mathUtility.FloorDoubleToDecimalPlace((3 * Math.PI) / 2,
                    10)];
            }

            double normalizedRad = mathUtility.NormalizeToMinimalPositiveRad(rad);
            double refRad = 2 * Math.PI * 1.75;
            double nextMinDelta = 2 * Math.PI * 1.75;
            var radPositions = permittedPositionsOnCarouselPath.Keys;
            double signedDelta = 0;

            foreach (double position in radPositions)
            {
                signedDelta = mathUtility.GetSignedDeltaRad(rad, position);
                // The test is strict, so a slot lying exactly at the requested angle is never
                // returned. That keeps this side distinct from the counter-clockwise lookup.
                if (signedDelta < 0)
                {
                    if (Math.Abs(signedDelta) < nextMinDelta)
                    {
                        refRad = position;
                        nextMinDelta = Math.Abs(signedDelta);
                    }
                }
            }

            return permittedPositionsOnCarouselPath[refRad];
        }

        // In case of multiple non-relevant hops are required
        // We recursively call this function until we finally arrived at the target position
        public double GetRelativeRadianDistanceBetweenHops(double startRadPosition, DefinedPositionOnCarouselPath nextHopDefinedPosition, DefinedPositionOnCarouselPath toPosition)
        {
            double deltaRadian = mathUtility.GetSignedDeltaRad(startRadPosition, nextHopDefinedPosition.RadPosition);

            if (nextHopDefinedPosition == toPosition)
            {
                if (deltaRadian < 0)
                {
                    return deltaRadian / nextHopDefinedPosition.RadianDistanceFactorToMyRight;
                }
                else
                {
                    return deltaRadian / nextHopDefinedPosition.RadianDistanceFactorToMyLeft;
                }
            }
            else
            {
                if (deltaRadian < 0)
                {
                    return deltaRadian / nextHopDefinedPosition.RadianDistanceFactorToMyRight + GetRelativeRadianDistanceBetweenHops(nextHopDefinedPosition.RadPosition, nextHopDefinedPosition.MyLeft, toPosition);
                }
                else
                {
                    return deltaRadian / nextHopDefinedPosition.RadianDistanceFactorToMyLeft + GetRelativeRadianDistanceBetweenHops(nextHopDefinedPosition.RadPosition, nextHopDefinedPosition.MyRight, toPosition);
                }
            }
        }

        /// <summary>
        /// This sets both directions of the link. A null at either end leaves everything untouched.
        /// </summary>
        private void LinkNeighbouringDefinedPositions(DefinedPositionOnCarouselPath first, DefinedPositionOnCarouselPath second)
        {
            if (first != null && second != null)
            {
                first.MyRight = second;
                second.MyLeft = first;
            }
        }

        /// <summary>
        /// This reassigns slots to tiles starting from viewModel, first following the tiles'
        /// MyRight links and the slots' MyRight links in step. The walk ends at null or after a
        /// full lap back to viewModel.
        /// </summary>
        public void RelinkAllNeighbouringDefinedPositionsStartingNode(CarouselParticipantModel viewModel, DefinedPositionOnCarouselPath newDefinedPosition)
        {
            CarouselParticipantModel currViewModel = viewModel;
            DefinedPositionOnCarouselPath currPosition = newDefinedPosition;

            currViewModel.PositionDefinition = currPosition;
            currPosition.AssociatedViewModel = currViewModel;

            CarouselParticipantModel nextViewModel = currViewModel.MyRight;
            CarouselParticipantModel prevViewModel = currViewModel;
            currPosition = currPosition.MyRight;

            while (nextViewModel != null && nextViewModel != currViewModel)
            {
                nextViewModel.PositionDefinition = currPosition;
                currPosition.AssociatedViewModel = nextViewModel;

                prevViewModel = nextViewModel;
                nextViewModel = prevViewModel.MyRight;
                currPosition = currPosition.MyRight;
            }

            // This only happens when the right-hand walk ended on null, meaning the tile chain is
            // open. The tiles to the left are then placed along MyLeft links until a tile or a
            // slot runs out.
            if (nextViewModel != currViewModel)
            {
                nextViewModel = currViewModel.MyLeft;
                prevViewModel = currViewModel;
                currPosition = prevViewModel.PositionDefinition.MyLeft;

                while (nextViewModel != null && currPosition != null && prevViewModel != null)
                {
                    nextViewModel.PositionDefinition = currPosition;
                    currPosition.AssociatedViewModel = nextViewModel;

                    prevViewModel = nextViewModel;
                    nextViewModel = prevViewModel.MyLeft;
                    currPosition = prevViewModel.PositionDefinition.MyLeft;
                }
            }
        }

        public void RelinkAddedNeighboursAndSetCounterClockwiseAnimation(CarouselParticipantModel topLeftViewModel, DefinedPositionOnCarouselPath positionForTopLeftNode, Storyboard animationBoard, double animationDuration)
        {
            double radDiff = 0;

            // first entry of entrance animation, connect referenced ViewModel to
            // newly defined position and begin the animation process towards that
            // position
            CarouselParticipantModel prevViewModel = topLeftViewModel;
                      
            DefinedPositionOnCarouselPath nextPosition = positionForTopLeftNode;

            // correct adjustment is not final value required, but rather the difference between
            // next to-be neighbouring position and the very animation that is being added
            // on this call should be the input for the function call getKeyframeBy()
            radDiff = mathUtility.GetSignedDeltaRad(prevViewModel.PositionDefinition.RadPosition, nextPosition.RadPosition);

            // GetKeyFrameBy is passed the signed delta to move by, not the target angle. The
            // resulting timelines are added to the shared storyboard so that all tiles move
            // together.
            foreach (Timeline timeline in prevViewModel.GetKeyFrameBy(radDiff, animationDuration, 0))
            {
                animationBoard.Children.Add(timeline);
            }

            nextPosition.AssociatedViewModel = prevViewModel;

            CarouselParticipantModel nextViewModel = prevViewModel;
            CarouselParticipantModel lastViewModel = null;
            // The walk goes right from the entering tile and ends at null for an open chain, or at
            // the start tile after a full lap.
            if (nextViewModel.MyRight != null)
            {
                lastViewModel = nextViewModel.MyRight;
            }

            nextPosition = nextPosition.MyRight;

            // connect every next view model to the defined position of its following
            // left neighbour until the currently referenced ViewModel
            // also start animation's all the while for each of the nodes to the defined
            // position pointed out by their next neighbour
            while (lastViewModel != null && lastViewModel != prevViewModel)
            {
                // The home slot is skipped, which leaves it free for the tile that is entering.
                if (nextPosition == HomePosition)
                {
                    nextPosition = nextPosition.MyRight;
                }

                radDiff = mathUtility.GetSignedDeltaRad(lastViewModel.PositionDefinition.RadPosition, nextPosition.RadPosition);

                foreach (Timeline timeline in lastViewModel.GetKeyFrameBy(radDiff, animationDuration, 0))
                {
                    animationBoard.Children.Add(timeline);
                }

                nextPosition.AssociatedViewModel = lastViewModel;

                nextViewModel = lastViewModel;
                if (nextViewModel.MyRight != null)
                {
                    lastViewModel = nextViewModel.MyRight;
                }
                else
                {
                    lastViewModel = null;
                }

                nextPosition = nextPosition.MyRight;
            }

            // if there are higher number of non-circular defined positions
            // than there are defined circular positions that are animated above
            // ultimately the next position would be "previouly" unlinked
            // defined position that needs to be linked in the end
            if (permittedPositionsOnCarouselPath.Count >= MIN_NUM_NODES_FOR_CIRCULAR_DISTRIBUTION)
            {
                if (lastViewModel == null)
                {
                    nextViewModel.MyRight = prevViewModel;
                    prevViewModel.MyLeft = nextViewModel;
                }
            }
        }

        public void RelinkAddedNeighboursAndSetClockwiseAnimation(CarouselParticipantModel topRightNode, 
            DefinedPositionOnCarouselPath positionForTopRightNode, ref Storyboard animationBoard, double animationDuration)
        {
            double radDiff = 0;

            // first entry of entrance animation, connect referenced ViewModel to
            // newly defined position and begin the animation process towards that
            // position
            CarouselParticipantModel prevViewModel = topRightNode;

            DefinedPositionOnCarouselPath nextPosition = positionForTopRightNode;

            // correct adjustment is not final value required, but rather the difference between
            // next to-be neighbouring position and the very animation that is being added
            // on this call should be the input for the function call getKeyframeBy()
            radDiff = mathUtility.GetSignedDeltaRad(prevViewModel.PositionDefinition.RadPosition, nextPosition.RadPosition);

            foreach (Timeline timeline in prevViewModel.GetKeyFrameBy(radDiff, animationDuration, 0))
            {
                animationBoard.Children.Add(timeline);
            }

            // The clockwise variant records the new slot on each tile as soon as its animation is
            // queued, so the next slot is read from that tile's updated definition.
            prevViewModel.PositionDefinition = nextPosition;
            nextPosition.AssociatedViewModel = prevViewModel;

            CarouselParticipantModel nextViewModel = prevViewModel;
            CarouselParticipantModel lastViewModel = null;
            if (nextViewModel.MyLeft != null)
            {
                lastViewModel = nextViewModel.MyLeft;
            }

            nextPosition = nextViewModel.PositionDefinition.MyLeft;
            // connect every next view model to the defined position of its following
            // left neighbour until the currently referenced ViewModel
            // also start animation's all the while for each of the nodes to the defined
            // position pointed out by their next neighbour
            while (lastViewModel != null && lastViewModel != prevViewModel)
            {
                // The home slot is skipped here too, this time stepping further left.
                if (nextPosition == HomePosition)
                {
                    nextPosition = nextPosition.MyLeft;
                }

                radDiff = mathUtility.GetSignedDeltaRad(lastViewModel.PositionDefinition.RadPosition, nextPosition.RadPosition);

                foreach (Timeline timeline in lastViewModel.GetKeyFrameBy(radDiff, animationDuration, 0))
                {
                    animationBoard.Children.Add(timeline);
                }

                lastViewModel.PositionDefinition = nextPosition;
                nextPosition.AssociatedViewModel = lastViewModel;

                nextViewModel = lastViewModel;
                if (nextViewModel.MyLeft != null)
                {
                    lastViewModel = nextViewModel.MyLeft;
                }
                else
                {
                    lastViewModel = null;
                }

                nextPosition = nextViewModel.PositionDefinition.MyLeft;
            }

            // if there are higher number of non-circular defined positions
            // than there are defined circular positions that are animated above
            // ultimately the next position would be "previouly" unlinked
            // defined position that needs to be linked in the end
            if (permittedPositionsOnCarouselPath.Count >= MIN_NUM_NODES_FOR_CIRCULAR_DISTRIBUTION)
            {
                if (lastViewModel == null)
                {
                    nextViewModel.MyLeft = prevViewModel;
                    prevViewModel.MyRight = nextViewModel;
                }
            }
        }

        public void RelinkRemovedNeighboursAndSetCounterClockwiseAnimation(CarouselParticipantModel topLeftNode, DefinedPositionOnCarouselPath positionForTopLeftNode, Storyboard animationBoard, double animationDuration)
        {
            double radDiff = 0;

            // first entry of exit animation, connect referenced ViewModel to
            // newly defined position and begin the animation process towards that
            // position
            CarouselParticipantModel firstViewModel = topLeftNode;
            DefinedPositionOnCarouselPath nextPosition = positionForTopLeftNode;

            radDiff = mathUtility.GetSignedDeltaRad(firstViewModel.PositionDefinition.RadPosition, nextPosition.RadPosition);

            foreach (Timeline timeline in firstViewModel.GetKeyFrameBy(radDiff, animationDuration, 0))
            {
                animationBoard.Children.Add(timeline);
            }

            // The first tile is moved onto its new slot first. Each following tile to the right
            // then takes the slot to the right of the tile before it.
            firstViewModel.PositionDefinition = nextPosition;
            nextPosition.AssociatedViewModel = firstViewModel;

            CarouselParticipantModel nextViewModel = firstViewModel;
            CarouselParticipantModel lastViewModel = firstViewModel.MyRight;

            nextPosition = nextViewModel.PositionDefinition.MyRight;
            // connect every next view model to the defined position of its following
            // left neighbour until the ViewModel connected to the topmost leftmost node in the
            // definition is reached
            while (lastViewModel != null && lastViewModel != firstViewModel)
            {
                radDiff = mathUtility.GetSignedDeltaRad(lastViewModel.PositionDefinition.RadPosition, nextPosition.RadPosition);

                foreach (Timeline timeline in lastViewModel.GetKeyFrameBy(radDiff, animationDuration, 0))
                {
                    animationBoard.Children.Add(timeline);
                }

                lastViewModel.PositionDefinition = nextPosition;
                nextPosition.AssociatedViewModel = lastViewModel;

                nextViewModel = lastViewModel;
                lastViewModel = nextViewModel.MyRight;

                nextPosition = nextViewModel.PositionDefinition.MyRight;
            }

            // After a full lap, the slots left of the first tile up to the last-placed tile's slot
            // have no tile any more, and their AssociatedViewModel is cleared.
            if (lastViewModel == firstViewModel)
            {
                // follow and disconnect remanining left neighbours of the node that left the subject of focus
                // from the definition
                DefinedPositionOnCarouselPath disconnectionPosition = firstViewModel.PositionDefinition.MyLeft;

                if (disconnectionPosition != null)
                {
                    while (disconnectionPosition != nextViewModel.PositionDefinition)
                    {
                        disconnectionPosition.AssociatedViewModel = null;
                        disconnectionPosition = disconnectionPosition.MyLeft;
                    }
                }
                else
                {
                    // if the left hand side of defined positions are strictly in-circular, the very
                    // rightmost of the viewmodel should become the thresh-hold to look back 
                    disconnectionPosition = nextViewModel.PositionDefinition.MyRight;
                    while (disconnectionPosition != null)
                    {
                        disconnectionPosition.AssociatedViewModel = null;
                        disconnectionPosition = disconnectionPosition.MyRight;
                    }
                }
            }

            // if there are higher number of non-circular defined positions
            // than there are defined circular positions that are animated above
            // ultimately the next position would be "previouly" unlinked
            // defined position that needs to be linked in the end/removed node
            if (permittedPositionsOnCarouselPath.Count < MIN_NUM_NODES_FOR_CIRCULAR_DISTRIBUTION)
            {
                if (lastViewModel == firstViewModel)
                {
                    if (firstViewModel.MyLeft != null)
                    {
                        firstViewModel.MyLeft.MyRight = null;
                        firstViewModel.MyLeft = null;
                    }
                }
            }
        }

        public void RelinkRemovedNeighboursAndSetClockwiseAnimation(CarouselParticipantModel topRightNode, DefinedPositionOnCarouselPath positionForTopRightNode, Storyboard animationBoard, double animationDuration)
        {
            double radDiff = 0;

            // first entry of exit animation, connect referenced ViewModel to
            // newly defined position and begin the animation process towards that
            // position
            CarouselParticipantModel firstViewModel = topRightNode;
            DefinedPositionOnCarouselPath nextPosition = positionForTopRightNode;

            radDiff = mathUtility.GetSignedDeltaRad(firstViewModel.PositionDefinition.RadPosition, nextPosition.RadPosition);

            foreach (Timeline timeline in firstViewModel.GetKeyFrameBy(radDiff, animationDuration, 0))
            {
                animationBoard.Children.Add(timeline);
            }

            firstViewModel.PositionDefinition = nextPosition;
            nextPosition.AssociatedViewModel = firstViewModel;

            CarouselParticipantModel nextViewModel = firstViewModel;
            CarouselParticipantModel lastViewModel = firstViewModel.MyLeft;

            nextPosition = nextViewModel.PositionDefinition.MyLeft;
            // connect every next view model to the defined position of its following
            // left neighbour until the ViewModel connected to the topmost leftmost node in the
            // definition is reached
            while (lastViewModel != null && lastViewModel != firstViewModel)
            {
                radDiff = mathUtility.GetSignedDeltaRad(lastViewModel.PositionDefinition.RadPosition, nextPosition.RadPosition);

                foreach (Timeline timeline in lastViewModel.GetKeyFrameBy(radDiff, animationDuration, 0))
                {
                    animationBoard.Children.Add(timeline);
                }

                lastViewModel.PositionDefinition = nextPosition;
                nextPosition.AssociatedViewModel = lastViewModel;

                nextViewModel = lastViewModel;
                lastViewModel = nextViewModel.MyLeft;

                nextPosition = nextViewModel.PositionDefinition.MyLeft;
            }

            // This mirrors the counter-clockwise removal, clearing the slots to the right of the
            // first tile that are no longer occupied.
            if (lastViewModel == firstViewModel)
            {
                // follow and disconnect remanining right neighbours of the node that left the subject of focus
                // from the definition
                DefinedPositionOnCarouselPath disconnectionPosition = firstViewModel.PositionDefinition.MyRight;

                if (disconnectionPosition != null)
                {
                    while (disconnectionPosition != nextViewModel.PositionDefinition)
                    {
                        disconnectionPosition.AssociatedViewModel = null;
                        disconnectionPosition = disconnectionPosition.MyRight;
                    }
                }
                else
                {
                    // if the right hand side of defined positions are strictly in-circular, the very
                    // leftmost of the viewmodel should become the thresh-hold to look back 
                    disconnectionPosition = nextViewModel.PositionDefinition.MyLeft;
                    while (disconnectionPosition != null)
                    {
                        disconnectionPosition.AssociatedViewModel = null;
                        disconnectionPosition = disconnectionPosition.MyLeft;
                    }
                }
            }

            // if there are higher number of non-circular defined positions
            // than there are defined circular positions that are animated above
            // ultimately the next position would be "previouly" unlinked
            // defined position that needs to be linked in the end
            if (permittedPositionsOnCarouselPath.Count < MIN_NUM_NODES_FOR_CIRCULAR_DISTRIBUTION && permittedPositionsOnCarouselPath.Count != 1)
            {
                if (lastViewModel == firstViewModel)
                {
                    if (firstViewModel.MyRight != null)
                    {
                        firstViewModel.MyRight.MyLeft = null;
                        firstViewModel.MyRight = null;
                    }
                }
            }
        }

        /// <summary>
        /// This clears only the slot-to-tile references. The tiles' own PositionDefinition and
        /// neighbour links stay as they were.
        /// </summary>
        public void Reset()
        {
            foreach (DefinedPositionOnCarouselPath position in permittedPositionsOnCarouselPath.Values)
            {
                position.AssociatedViewModel = null;
            }
        }

        /// <summary>
        /// This returns the first free slot in dictionary enumeration order, or null when every
        /// slot is taken.
        /// </summary>
        public DefinedPositionOnCarouselPath GetAnyUnoccupiedPosition()
        {
            foreach (DefinedPositionOnCarouselPath position in permittedPositionsOnCarouselPath.Values)
            {
                if (position.AssociatedViewModel == null)
                {
                    return position;
                }
            }
            return null;
        }

        /// <summary>
        /// The entering tile always goes to the home slot, whichever slots are free. The tile is
        /// then linked to the tiles in the neighbouring slots.
        /// </summary>
        public void ApplyNextAvailableDefinedPositionTo(CarouselParticipantModel node)
        {
            DefinedPositionOnCarouselPath position = this.HomePosition;
            position.ApplyThisPositionToViewModel(node);
            LinkViewModelToNeighbour(node);
        }

        /// <summary>
        /// Links a CarouselParticipantModel to neighbour CarouselParticipantModels
        /// </summary>
        /// <param name="model">
        /// - the <code>CarouselParticipantModel</code> to link
        /// </param>
        private void LinkViewModelToNeighbour(CarouselParticipantModel model)
        {
            // A tile without a slot keeps its current neighbour links.
            if (model.PositionDefinition != null)
            {
                DefinedPositionOnCarouselPath position = model.PositionDefinition;

                CarouselParticipantModel rightNeighbour = null;
                if (position.MyRight != null)
                {
                    rightNeighbour = position.MyRight.AssociatedViewModel;
                }

                CarouselParticipantModel leftNeighbour = null;
                if (position.MyLeft != null)
                {
                    leftNeighbour = position.MyLeft.AssociatedViewModel;
                }

                // Any old neighbour link is overwritten, including with null when the neighbouring
                // slot is empty. The neighbours are updated to point back at this tile, so both
                // directions stay consistent.
                model.MyRight = (rightNeighbour != null) ? rightNeighbour : null;
                model.MyLeft = (leftNeighbour != null) ? leftNeighbour : null;
                if (rightNeighbour != null)
                {
                    rightNeighbour.MyLeft = model;
                }
                if (leftNeighbour != null)
                {
                    leftNeighbour.MyRight = model;
                }
            }

        }
    }

}
