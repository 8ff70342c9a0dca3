namespace DalteRix.Modules.Common.Events.EventArgs
{
    /// <summary>
    /// Payload of FanActivationEvent: whether the fan opened or closed, and which fan is selected.
    /// </summary>
    public class FanActivationData
    {
        public bool Active { get; set; }

        public string SelectedFanName { get; set; }
    }
}
