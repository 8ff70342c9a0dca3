using System.Windows;
using System.Windows.Controls;

namespace CustomControls
{
    /// <summary>
    /// An icon whose look comes from its style; IconType names the icon (a FlareIconType value).
    /// </summary>
    public class FlareIcon : Control
    {
        public static readonly DependencyProperty IconTypeProperty =
            DependencyProperty.Register("IconType", typeof(object), typeof(FlareIcon), new PropertyMetadata(null));

        public object IconType
        {
            get { return GetValue(IconTypeProperty); }
            set { SetValue(IconTypeProperty, value); }
        }
    }
}
