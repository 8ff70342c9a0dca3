using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Timers;
using System.Windows.Media.Imaging;

namespace SpotlightView.CustomControl
{
    #region CustomImage

    /// <summary>
    /// To show user avatar in the SpotLight.
    /// </summary>
    public partial class CustomImage : UserControl
    {
        #region Public Members

        /// <summary>
        /// Constructor for customimage
        /// </summary>
        public CustomImage()
        {
            this.InitializeComponent();
            // The default render size is 120 by 120 until SetImageDimension changes it.
            this.imageWidth = 120;
            this.imageHeight = 120;
            // The control starts fully transparent and hidden, so a fade-in is expected to reveal
            // it.
            this.Opacity = 0;
            this.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Sets dimension for the image shown in spotlight
        /// </summary>
        /// <param name="width">image width</param>
        /// <param name="height">image height</param>
        public void SetImageDimension(int width, int height)
        {
            // The new size only affects images rendered afterwards; an image already shown is not
            // redrawn.
            this.imageWidth = width;
            this.imageHeight = height;
        }


        /// <summary>
        /// To get Fade In animation
        /// </summary>
        /// <param name="duration">Animation duration</param>
        /// <returns>DoubleAnimationUsingKeyFrames animation</returns>
        public DoubleAnimationUsingKeyFrames GetFadeInAnimation(double duration)
        {
            // The single key frame has no From value, so the fade runs from the current opacity to
            // 1 over duration milliseconds.
            DoubleAnimationUsingKeyFrames animation = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(animation, this);
            Storyboard.SetTargetProperty(animation, new PropertyPath(UIElement.OpacityProperty));
            animation.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 1 });
            return animation;
        }

        /// <summary>
        /// To get Fade Out animation
        /// </summary>
        /// <param name="duration">Animation duration</param>
        /// <returns>DoubleAnimationUsingKeyFrames animation</returns>
        public DoubleAnimationUsingKeyFrames GetFadeOutAnimation(double duration)
        {
            // Fades from the current opacity to 0; Visibility is left unchanged.
            DoubleAnimationUsingKeyFrames animation = new DoubleAnimationUsingKeyFrames();
            Storyboard.SetTarget(animation, this);
            Storyboard.SetTargetProperty(animation, new PropertyPath(UIElement.OpacityProperty));
            animation.KeyFrames.Add(new EasingDoubleKeyFrame { KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(duration)), Value = 0 });
            return animation;
        }

        #endregion Public Members

        #region Public Properties

        /// <summary>
        /// To get contact image uri property
        /// </summary>
        public Uri ContactImageUri
        {
            get
            {
                return (Uri)GetValue(ContactImageUriProperty);
            }
            set
            {
                SetValue(ContactImageUriProperty, value);
            }
        }

        /// <summary>
        /// To Change Contact Image Uri
        /// </summary>
        /// <param name="source">DependencyObject source</param>
        /// <param name="e">DependencyPropertyChangedEventArgs</param>
        private static void ChangeContactImageUri(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ((CustomImage)source).UpdateContactImageUri(e.NewValue as Uri);
        }

        /// <summary>
        /// To Update Contact Image Uri
        /// </summary>
        /// <param name="newContactImgUri">new contact image uri</param>
        private void UpdateContactImageUri(Uri newContactImgUri)
        {
            // A null or empty URI leaves the current image in place instead of clearing it.
            if (newContactImgUri != null && !string.IsNullOrEmpty(newContactImgUri.ToString()))
            {
                // The source is drawn stretched into this rectangle, so any aspect ratio is forced
                // to the configured size, for example 120 by 120.
                Rect rect = new Rect(0, 0, this.imageWidth, this.imageHeight);

                DrawingVisual drawingVisual = new DrawingVisual();
                using (DrawingContext drawingContext = drawingVisual.RenderOpen())
                {
                    // The URI text is turned back into an image source through the standard
                    // converter, which decides how it is loaded.
                    ImageSource imageSource;
                    try
                    {
                        imageSource = new ImageSourceConverter().ConvertFromString(newContactImgUri.ToString()) as ImageSource;
                    }
                    catch (Exception)
                    {
                        // An image that cannot be loaded leaves the current image in place.
                        return;
                    }
                    drawingContext.DrawImage(imageSource, rect);
                    drawingContext.Close();
                }

                // Render this image
                RenderTargetBitmap renderImage = new RenderTargetBitmap(Convert.ToInt32(rect.Width), Convert.ToInt32(rect.Height),
                                                                        0.0, 0.0, PixelFormats.Default);
                // Rendering into a bitmap fixes the image at the configured pixel size; a DPI of 0
                // makes WPF use its default of 96.
                renderImage.Render(drawingVisual);

                this.ImageArea.Source = renderImage;
            }
        }

        #endregion Public Properties

        #region Public Static Fields Members

        /// <summary>
        /// Contact Image Dependency Property
        /// </summary>
        public static readonly DependencyProperty ContactImageUriProperty =
                        DependencyProperty.Register("ContactImageUri", typeof(Uri), typeof(CustomImage), new FrameworkPropertyMetadata(new PropertyChangedCallback(ChangeContactImageUri)));
        #endregion Public Static Fields Members

        #region Private Fields

        /// <summary>
        /// To save image width
        /// </summary>
        private int imageWidth;

        /// <summary>
        /// To save image height
        /// </summary>
        private int imageHeight;
        #endregion Private Fields
    }
    #endregion CustomImage
}
