using System.Windows;

namespace Flare.Views.VideoView.ViewModel
{
    /// <summary>
    /// Size arithmetic for fitting video frames into the window.
    /// </summary>
    public static class VideoGeometry
    {
        /// <summary>
        /// The largest size of the given aspect ratio (width / height) that fits inside
        /// width x height; a ratio of zero or below gives the bounds themselves.
        /// </summary>
        public static Size CalcInscribed(int width, int height, double aspectRatio)
        {
            if (aspectRatio <= 0 || width <= 0 || height <= 0)
            {
                return new Size(width < 0 ? 0 : width, height < 0 ? 0 : height);
            }

            double inscribedWidth = width;
            double inscribedHeight = width / aspectRatio;
            if (inscribedHeight > height)
            {
                inscribedHeight = height;
                inscribedWidth = height * aspectRatio;
            }

            return new Size(inscribedWidth, inscribedHeight);
        }
    }
}
