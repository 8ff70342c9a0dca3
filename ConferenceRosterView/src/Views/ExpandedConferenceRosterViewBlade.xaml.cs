/*
 * Code-behind that follows a mouse drag on an element. A left press records the start point.
 * Moving past the system drag thresholds calls DragStarted, and releasing the button frees the
 * mouse capture. DragStarted captures the mouse, hooks preview drag-over on the window content and
 * adds dragAdorner to its adorner layer. It then removes and clears the adorner, releases capture
 * and resets the press flag before it returns.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using CommonViews;

using ConferenceRosterView.ViewModels;

namespace ConferenceRosterView.Views
{
    /// <summary>
    /// Interaction logic for ExpandedConferenceRosterViewBlade.xaml
    /// </summary>

    public partial class ExpandedConferenceRosterViewBlade : UserControl
    {
        public ExpandedConferenceRosterViewBlade()
        {
            InitializeComponent();
        }

        void DragSourcePreviewMouseMove(object sender, MouseEventArgs e)
        {
            // A drag begins only while a left press is tracked and the pointer has moved beyond
            // the threshold along at least one axis.
            if (this.isMouseDown && IsDragGesture(e.GetPosition(sender as UIElement)))
                DragStarted(sender as UIElement);
        }

        private void DragSourcePreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.Capture(null);
            this.isMouseDown = false;
        }

        private void DragSourcePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.dragStartPoint = e.GetPosition(sender as UIElement);
            // A press whose reported Source differs from its OriginalSource is not tracked, so
            // moving the mouse afterwards starts no drag.
            this.isMouseDown = e.Source == e.OriginalSource;
        }

        void DragStarted(UIElement element)
        {
            Mouse.Capture(element);
            Window currentWindow = Window.GetWindow(element);
            this.dragScope = currentWindow.Content as FrameworkElement;
            this.dragScope.PreviewDragOver += DragScopePreviewDragOver;
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(this.dragScope);

            if (layer != null && this.dragAdorner != null)
                layer.Add(this.dragAdorner);

            currentWindow.PreviewDragOver -= DragScopePreviewDragOver;
            
            if (this.dragAdorner != null)
            {
                if (layer != null)
                    layer.Remove(this.dragAdorner);

                this.dragAdorner = null;
            }

            Mouse.Capture(null);
            this.isMouseDown = false; 
        }

        void DragScopePreviewDragOver(object sender, DragEventArgs e)
        {
            if (this.dragAdorner != null)
            {
                // Offsets are measured relative to dragScope, the element whose adorner layer
                // holds the adorner.
                this.dragAdorner.LeftOffset = e.GetPosition(this.dragScope).X;
                this.dragAdorner.TopOffset = e.GetPosition(this.dragScope).Y;
            }
        }

        bool IsDragGesture(Point point)
        {
            // Example: if both thresholds were 4, a move from (10,10) to (13,15) fails
            // horizontally with 3 but passes vertically with 5, so the gesture counts as a drag.
            bool hGesture = Math.Abs(point.X - this.dragStartPoint.X) > SystemParameters.MinimumHorizontalDragDistance;
            bool vGesture = Math.Abs(point.Y - this.dragStartPoint.Y) > SystemParameters.MinimumVerticalDragDistance;
            return (hGesture | vGesture);
        }

        private ConferenceRosterItemViewModel Model
        {
            get
            {
                return (ConferenceRosterItemViewModel)this.DataContext;
            }
        }

        private DragAdorner dragAdorner;
        private FrameworkElement dragScope;
        /// <summary>
        /// Position of the last left press relative to the pressed element, and the point
        /// IsDragGesture measures movement from.
        /// </summary>
        private Point dragStartPoint;

        /// <summary>
        /// True from a tracked left press until the button is released or DragStarted finishes.
        /// </summary>
        private bool isMouseDown = false;
    }
}
