namespace VideoView.VideoControl
{
    /// <summary>
    /// Size arithmetic for fitting video frames into a control.
    /// </summary>
    public static class VideoGeometry
    {
        /// <summary>
        /// Sets width and height to the largest size of the given aspect ratio (width / height)
        /// inside frameWidth x frameHeight; a ratio of zero or below keeps the frame size.
        /// </summary>
        public static void CalcInscribed(int frameWidth, int frameHeight, double aspectRatio, ref double width, ref double height)
        {
            width = frameWidth;
            height = frameHeight;
            if (aspectRatio <= 0)
            {
                return;
            }

            height = frameWidth / aspectRatio;
            if (height > frameHeight)
            {
                height = frameHeight;
                width = frameHeight * aspectRatio;
            }
        }
    }
}
