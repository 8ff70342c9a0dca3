using DalteRix.Client.Library.Controls.Enumerations;

namespace DalteRix.Client.Modules.Contacts.Models
{
    /// <summary>
    /// The model behind one blade of a fan; its blade state decides which child blade the blade
    /// container shows.
    /// </summary>
    public interface IFanBladeModel
    {
        /// <summary>
        /// Gets or sets the display state of the blade.
        /// </summary>
        BladeState BladeState { get; set; }
    }
}
