using Flare.Framework.Enums;
using System.Collections.Generic;

namespace Flare.SettingsView.ViewModels {
    /// <summary>
    /// IWindowViewModel interface
    /// </summary>
    public interface IWindowViewModel {
        /// <summary>
        /// gets/sets selected minimize option
        /// </summary>
        WindowMinimizeOption SelectedMinimizeOption {
            get;
            set;
        }

        ///<summary>
        ///gets/sets paramsChanged flag
        ///</summary>
        bool ParamsChanged {
            // Set when a window option differs from what was loaded, so callers know whether
            // WindowParams has to be saved.
            get;
            set;
        }

        ///<summary>
        ///gets/sets windowParams
        ///</summary>
        Dictionary<string, string> WindowParams {
            // Name and value text pairs for the window options.
            get;
            set;
        }
    }
}
