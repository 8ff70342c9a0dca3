
namespace SpotlightView.CustomControl.Toast
{
    /// <summary>
    /// Toast incoming call pannel
    /// </summary>
    public class ToastIncomingCallPanel : IncomingCallPanel
    {
        /// <summary>
        /// Initializes a new instance of the ToastIncomingCallPanel class
        /// </summary>
        public ToastIncomingCallPanel()
        {
            // if the RenderTransform is not null incoming call becomes type of application when drag and drop
            this.RenderTransform = null;
        }
    }
}
