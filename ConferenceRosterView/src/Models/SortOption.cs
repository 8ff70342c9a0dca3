/*
 * Pairs a sort mode with the text that describes it, and a new option starts in Recent mode with
 * the matching most-recent description from resources.
 */
using Flare.Framework.Core;
using System.ComponentModel;

namespace ConferenceRosterView.Models
{
    /// <summary>
    /// enum for sort mode.
    /// </summary>
    public enum SortMode
    {
        Default = 0,
        Alphabetical = 1,
        Recent = 2,
    }

    public class SortOption
    {
        public SortOption()
        {
            // The description is not derived from the mode, so code that changes SortMode later
            // must also set SortDescription or the two will disagree.
            this.SortDescription = ConferenceRosterView.Properties.Resources.SortDescriptionMostRecent;
            this.SortMode = SortMode.Recent;
        }

        string sortDescription;
        public string SortDescription
        {
            get { return this.sortDescription; }
            set { this.sortDescription = value; }
        }

        SortMode sortMode;
        public SortMode SortMode
        {
            get { return this.sortMode; }
            set { this.sortMode = value; }
        }
    }
}
