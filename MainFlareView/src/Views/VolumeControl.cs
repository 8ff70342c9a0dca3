using System.Windows.Controls;
using System.Windows.Data;
using MainFlareView.ViewModels;

namespace MainFlareView.Views
{
    /// <summary>
    /// The volume control shown in the main window's top bar: a slider over the volume of the
    /// active audio devices.
    /// </summary>
    public class VolumeControl : UserControl, IVolumeControl
    {
        private readonly VolumeViewModel model = new VolumeViewModel();

        public VolumeControl()
        {
            DataContext = model;
            var slider = new Slider { Minimum = 0, Maximum = VolumeViewModel.MaximumVolume, LargeChange = VolumeViewModel.VolumeStep, ToolTip = MainFlareView.Properties.Resources.Label_VolumeControl_Volume };
            slider.SetBinding(Slider.ValueProperty, new Binding("Volume"));
            Content = slider;
        }
    }
}
