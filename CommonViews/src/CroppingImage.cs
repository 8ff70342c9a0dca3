using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace CommonViews
{
    /// <summary>
    /// Shows the picture at ImageUri cut to a square from its centre (e.g. a contact's photo in a
    /// round or square frame). A picture that cannot be loaded leaves the image empty.
    /// </summary>
    public class CroppingImage : Image
    {
        public static readonly DependencyProperty ImageUriProperty =
            DependencyProperty.Register("ImageUri", typeof(Uri), typeof(CroppingImage), new PropertyMetadata(null, ImageUriChanged));

        public Uri ImageUri
        {
            get { return (Uri)GetValue(ImageUriProperty); }
            set { SetValue(ImageUriProperty, value); }
        }

        private static void ImageUriChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
        {
            ((CroppingImage)source).Source = CreateCroppedImage((Uri)e.NewValue);
        }

        private static BitmapSource CreateCroppedImage(Uri uri)
        {
            if (uri == null)
                return null;
            try
            {
                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.UriSource = uri;
                bitmap.EndInit();

                int side = Math.Min(bitmap.PixelWidth, bitmap.PixelHeight);
                if (side <= 0 || bitmap.PixelWidth == bitmap.PixelHeight)
                    return bitmap;
                var square = new Int32Rect((bitmap.PixelWidth - side) / 2, (bitmap.PixelHeight - side) / 2, side, side);
                return new CroppedBitmap(bitmap, square);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
