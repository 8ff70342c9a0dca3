namespace VideoView.CustomControls
{
    public partial class ResizingControl
    {
        /// <summary>
        /// Sizes the container to the video control it holds.
        /// </summary>
        public void UpdateSize(double width, double height)
        {
            this.LayoutRoot.Width = width;
            this.LayoutRoot.Height = height;
        }
    }
}
