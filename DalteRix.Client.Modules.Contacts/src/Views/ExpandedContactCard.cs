using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using DalteRix.Client.Modules.Contacts.ViewModels;
using CommonViews.Constants;
using CommonViews.Models;
using CommonViews;

namespace DalteRix.Client.Modules.Contacts.Views
{
    /// <summary>
    /// Interaction logic for ExpandedContactCard.xaml
    /// </summary>
    public partial class ExpandedContactCard : UserControl
    {
        private DragAdorner dragAdorner;
        private FrameworkElement dragScope;
        private Point dragStartPoint;
        private bool isMouseDown;

        // the view should have a viewmodel, and not bind to a Contact object
        private ContactViewModel Model
        {
            // The DataContext must be a ContactViewModel when a drag starts; other types throw
            // here.
            get { return (ContactViewModel)this.DataContext; }
        }

        public ExpandedContactCard()
        {
            InitializeComponent();
        }

        private void DragSourcePreviewMouseMove(object sender, MouseEventArgs e)
        {
            // A drag begins only once the pointer has moved past the system drag threshold from
            // where the press landed.
            if (this.isMouseDown && this.IsDragGesture(e.GetPosition(sender as UIElement)))
            {
                this.DragStarted(sender as UIElement);
            }
        }

        private void DragSourcePreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Releasing the button disarms the gesture so later moves without a press never start
            // a drag.
            Mouse.Capture(null);
            this.isMouseDown = false;
        }

        private void DragSourcePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.dragStartPoint = e.GetPosition(sender as UIElement);
            // Only a press aimed at this element itself arms a drag; presses routed up from a
            // child element do not.
            this.isMouseDown = (e.Source == e.OriginalSource);
        }

        private void DragStarted(UIElement element)
        {
            // Capture the mouse so we can keep track of it while the card is being dragged
            Mouse.Capture(element);

            // Create the card that is shown while the contact is being dragged
            var dragCard = new DragContactCard(Model.Contact);

            // Get the scoping element we'll be working with for drag & drops
            // we'll use the root element of the containing window
            var window = Window.GetWindow(element);
            // Window content is used so the preview and DragOver tracking cover the whole window.
            this.dragScope = window.Content as FrameworkElement;

            // install a handler for DragOver events
            this.dragScope.PreviewDragOver += DragScopePreviewDragOver;

            // Create an adorned container of the dragcard and attach it to the drag scope
            this.dragAdorner = new DragAdorner(this.dragScope, dragCard);

            // Add the adorner
            var layer = AdornerLayer.GetAdornerLayer(this.dragScope);

            // Without an adorner layer the drag still runs, just without a preview card.
            if (layer != null)
            {
                layer.Add(this.dragAdorner);
            }


            var dragData = new DataObject(DragConstants.DragParticipantDataFormatName, new ContactDragData(Model.Contact));

            // Start the drag & drop operation
            DragDrop.DoDragDrop(element, dragData, DragDropEffects.Move);

            // Remove the handler for DragOver
            this.dragScope.PreviewDragOver -= this.DragScopePreviewDragOver;

            // If we created an adorner, remove it
            if (this.dragAdorner != null)
            {
                // DoDragDrop returns only after the drop or cancel, so this cleanup runs once per
                // drag.
                if (layer != null)
                {
                    layer.Remove(this.dragAdorner);
                }
                
                this.dragAdorner = null;
            }

            // Release the mouse capture and stop tracking it
            Mouse.Capture(null);
            this.isMouseDown = false;
        }

        private void DragScopePreviewDragOver(object sender, DragEventArgs e)
        {
            // since the preview event was added, this handler will execute before the DropTarget handlers
            // where we can do our custom adorner positioning

            // Make sure we have an adorner to work with
            if (this.dragAdorner != null)
            {
                // update it's position to match the drag
                this.dragAdorner.LeftOffset = e.GetPosition(this.dragScope).X;
                this.dragAdorner.TopOffset = e.GetPosition(this.dragScope).Y;
            }
        }

        private bool IsDragGesture(Point point)
        {
            // Either axis is enough: with a minimum of 4, moving from (10,10) to (15,11) is a drag
            // since 5 > 4.
            bool hGesture = Math.Abs(point.X - this.dragStartPoint.X) > SystemParameters.MinimumHorizontalDragDistance;
            bool vGesture = Math.Abs(point.Y - this.dragStartPoint.Y) > SystemParameters.MinimumVerticalDragDistance;

            return hGesture || vGesture;
        }
    }
}
