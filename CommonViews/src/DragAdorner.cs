using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace CommonViews
{
    /// <summary>
    /// Shows a dragged item (e.g. a contact card) over the drag scope; LeftOffset and TopOffset
    /// move it with the mouse.
    /// </summary>
    public class DragAdorner : Adorner
    {
        private readonly UIElement child;
        private double leftOffset;
        private double topOffset;

        public DragAdorner(UIElement adornedElement, UIElement content)
            : base(adornedElement)
        {
            this.child = content;
            // Not hit-testable, so drag-over events reach the elements under the cursor rather
            // than the card.
            this.IsHitTestVisible = false;
            // The content has to be registered as a visual child to be drawn. VisualChildrenCount
            // and GetVisualChild report it as the one child.
            this.AddVisualChild(content);
        }

        public double LeftOffset
        {
            get { return this.leftOffset; }
            set
            {
                this.leftOffset = value;
                this.UpdatePosition();
            }
        }

        public double TopOffset
        {
            get { return this.topOffset; }
            set
            {
                this.topOffset = value;
                this.UpdatePosition();
            }
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            // There is exactly one child, so the index is not checked.
            return this.child;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            this.child.Measure(constraint);
            return this.child.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // The child sits at the origin at its desired size. Movement comes only from
            // GetDesiredTransform.
            this.child.Arrange(new Rect(this.child.DesiredSize));
            return finalSize;
        }

        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            var result = new GeneralTransformGroup();
            result.Children.Add(base.GetDesiredTransform(transform));
            // Added after the layer's own transform, so the offsets count from the adorned
            // element's top-left.
            result.Children.Add(new TranslateTransform(this.leftOffset, this.topOffset));
            return result;
        }

        private void UpdatePosition()
        {
            // Update makes the layer ask for the transform again. Before the adorner is in a
            // layer, the offsets are only stored.
            var layer = this.Parent as AdornerLayer;
            if (layer != null)
                layer.Update(this.AdornedElement);
        }
    }
}
