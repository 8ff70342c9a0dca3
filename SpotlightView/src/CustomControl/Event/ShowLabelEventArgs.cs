using System;

namespace SpotlightView.CustomControl.Event
{
    /// <summary>
    /// To provide ShowLabel Event Argument.
    /// </summary> 
    public class ShowLabelEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ShowLabelEventArgs class.
        /// </summary>
        /// <param name="doShowLabel">to show label or not</param>
        public ShowLabelEventArgs(bool doShowLabel)
        {
            // Set only here; the value is read-only afterwards.
            this.doShowLabel = doShowLabel;
        }

        #region Public Properties

        /// <summary>
        /// Gets a value indicating whether show label or not
        /// </summary>
        public bool DoShowLabel
        {
            get
            {
                return this.doShowLabel;
            }            
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// To save doShowLabel
        /// </summary>
        private bool doShowLabel;
        #endregion
    }
}
