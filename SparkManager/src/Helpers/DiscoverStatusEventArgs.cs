/*
 * Carries one DiscoverState as event data; the constructor sets it and nothing changes it
 * afterwards.
 */
using System;

namespace SparkManager.Helpers
{
    public class DiscoverStatusEventArgs : EventArgs
    {
        /// <summary>
        /// The Idle default is always replaced by the constructor.
        /// </summary>
        DiscoverState state = DiscoverState.Idle;
        
        public DiscoverState State 
        { 
            get { return state; } 
        }

        public DiscoverStatusEventArgs(DiscoverState state)
        {
            this.state = state;
        }
    }    
}
