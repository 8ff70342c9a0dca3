/*
 * Lets the user drag a call-history entry's first participant out as contact drag data. A
 * left-button press records the start point and arms the drag. A mouse move past the system
 * minimum drag distance starts it, and mouse up disarms it. DragStarted runs a blocking DoDragDrop
 * while a contact-card adorner follows the pointer over the window content. Afterwards it detaches
 * the handler, removes the adorner and releases capture.
 */
namespace CallHistoryView.Views
{
	using System;
	using System.Windows;
	using System.Windows.Documents;
	using System.Windows.Input;
	using CallHistoryView.ViewModels;
	using CommonViews;
	using CommonViews.Constants;
	using CommonViews.Models;
	using Microsoft.Practices.Unity;

	/// <summary>
	/// Interaction logic for ExpandedCallHistoryBlade.xaml
	/// </summary>
	public partial class ExpandedCallHistoryBlade
	{
		/// <summary>
		/// This is a direct cast, so a DataContext of any other type throws InvalidCastException.
		/// </summary>
		private CallHistoryItemViewModel Model { get { return (CallHistoryItemViewModel)this.DataContext; } }

		#region Drag
		private DragAdorner dragAdorner;
		private FrameworkElement dragScope;
		private Point dragStartPoint;
		private bool isMouseDown;

		public ExpandedCallHistoryBlade()
		{
			InitializeComponent();
		}

		private void DragSourcePreviewMouseMove(object sender, MouseEventArgs e)
		{
			if (isMouseDown && IsDragGesture(e.GetPosition(sender as UIElement)))
			{
				this.DragStarted(sender as UIElement);
			}
		}

		private void DragSourcePreviewMouseUp(object sender, MouseButtonEventArgs e)
		{
			// no more drag
			Mouse.Capture(null);
			this.isMouseDown = false;
		}

		private void DragSourcePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// maintain start drag
			this.dragStartPoint = e.GetPosition(sender as UIElement);
			// Arms the drag only when the press hit the handling element itself rather than an
			// element nested inside it.
			this.isMouseDown = e.Source == e.OriginalSource;
		}

		private void DragStarted(UIElement element)
		{
			Mouse.Capture(element);
			var dragIndicator = new DragContactCard(Model.HistoryItem.Participants[0]);

			var window = Window.GetWindow(element);
			this.dragScope = window.Content as FrameworkElement;
			this.dragScope.PreviewDragOver += DragScopePreviewDragOver;

			this.dragAdorner = new DragAdorner(this.dragScope, dragIndicator);

			// add drag adorner
			var layer = AdornerLayer.GetAdornerLayer(dragScope);
			if (layer != null)
			{
				layer.Add(this.dragAdorner);
			}

			// start drag
			var dataObject = new DataObject(DragConstants.DragParticipantDataFormatName, new ContactDragData(Model.HistoryItem.Participants[0]));
			if (!string.IsNullOrEmpty(Model.HistoryItem.FarEndAddress))
				dataObject.SetData(DragConstants.DragParticipantAddressDataFormatName, Model.HistoryItem.FarEndAddress);
			// DoDragDrop blocks until the drop completes or is cancelled, so the cleanup below
			// runs only after the drag has ended.
			DragDrop.DoDragDrop(element, dataObject, DragDropEffects.Move);

			// end drag
			this.dragScope.PreviewDragOver -= DragScopePreviewDragOver;
			if (this.dragAdorner != null)
			{
				if (layer != null)
				{
					layer.Remove(this.dragAdorner);
				}
				this.dragAdorner = null;
			}

			// drag finished
			Mouse.Capture(null);
			this.isMouseDown = false;
		}

		private void DragScopePreviewDragOver(object sender, DragEventArgs e)
		{
			if (this.dragAdorner != null)
			{
				// The position is measured against the window content, which is the element the
				// adorner is attached to.
				this.dragAdorner.LeftOffset = e.GetPosition(this.dragScope).X;
				this.dragAdorner.TopOffset = e.GetPosition(this.dragScope).Y;
			}
		}

		private bool IsDragGesture(Point point)
		{
			// For example, if the minimum is 4 pixels, a 5-pixel sideways move counts as a drag
			// even with no vertical movement.
			bool hGesture = Math.Abs(point.X - this.dragStartPoint.X) > SystemParameters.MinimumHorizontalDragDistance;
			bool vGesture = Math.Abs(point.Y - this.dragStartPoint.Y) > SystemParameters.MinimumVerticalDragDistance;

			return hGesture || vGesture;
		}
		#endregion Drag
	}
}
