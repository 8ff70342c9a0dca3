/*
 * Adds red, half-pixel, vertical and horizontal lines every 32 pixels across a fixed width and
 * height to a canvas, as a layout aid.
 */
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace MainFlareView
{
    /// <summary>
    /// Draws layout guide lines over the main window's canvas (appSetting MainWindowGrid).
    /// </summary>
    public class MainWindowGridController
    {
        /// <summary>
        /// Distance between two guide lines, in pixels.
        /// </summary>
        private const double GridSpacing = 32;

        private readonly double width;
        private readonly double height;

        public MainWindowGridController(double width, double height)
        {
            this.width = width;
            this.height = height;
        }

        public void ShowGridLines(Canvas canvas)
        {
            // Lines start one spacing in and stop before the edge: a width of 100 gives lines at
            // 32, 64 and 96, and a width of 32 or less gives none.
            for (double x = GridSpacing; x < width; x += GridSpacing)
            {
                // Hit testing is off so the lines never take mouse input from the controls under
                // them; each call adds a new set of lines without removing earlier ones.
                canvas.Children.Add(new Line { X1 = x, Y1 = 0, X2 = x, Y2 = height, Stroke = Brushes.Red, StrokeThickness = 0.5, IsHitTestVisible = false });
            }

            for (double y = GridSpacing; y < height; y += GridSpacing)
            {
                canvas.Children.Add(new Line { X1 = 0, Y1 = y, X2 = width, Y2 = y, Stroke = Brushes.Red, StrokeThickness = 0.5, IsHitTestVisible = false });
            }
        }
    }
}
