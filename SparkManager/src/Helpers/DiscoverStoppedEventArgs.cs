/*
 * Bundles the result of a stopped discovery as event data: a return code, end state, category, and
 * a configuration and search directory, all set by the one constructor and only readable
 * afterwards.
 */
using System;

namespace SparkManager.Helpers
{
    public class DiscoverStoppedEventArgs : EventArgs
    {
        /// <summary>
        /// These defaults never show through, because the only constructor assigns every field.
        /// </summary>
        ReturnCode returnCode = ReturnCode.RC_FAILED;
        DiscoverState endState = DiscoverState.Idle;

        DiscoverCategory category = DiscoverCategory.All;

        /// <summary>
        /// Both are stored unchecked, so a null argument comes back as null from its getter.
        /// </summary>
        Configuration config = null;
        SearchDirectory directory = null;

        public ReturnCode ReturnCode 
        { 
            get { return returnCode; } 
        }

        public Configuration Config
        {
            get { return config; }
        }

        public SearchDirectory Directory
        {
            get { return directory; }
        }

        public DiscoverState EndState
        {
            get { return endState; }
        }
        
        public DiscoverCategory Category
        {
            get { return category; }
        }

        public DiscoverStoppedEventArgs(ReturnCode returnCode, Configuration config, SearchDirectory directory, DiscoverState endState, DiscoverCategory category )
        {
            this.returnCode = returnCode;
            this.config = config;
            this.directory = directory;
            this.endState = endState;
            this.category = category;
        }
    }
}
