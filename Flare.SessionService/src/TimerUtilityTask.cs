using System;

namespace Flare.SessionService
{
	/// <summary>
	/// This class is to be extended by all the timer task items.  It has a single method invoke which is called when the task timer expires
	/// </summary>
    
    public abstract class TimerUtilityTask      
    {
		/// <summary>
		/// Amount of time before task timer expires
		/// </summary>
        protected TimeSpan elapse;
		/// <summary>
		/// The session service
		/// </summary>
        protected SessionService service;
		/// <summary>
		/// gets the amount of time that needs to elapse before the task timer expires
		/// </summary>
        internal TimeSpan Elapse
        {
            // Read by whatever schedules the task to set its timer.
            get { return elapse; }
        }
		/// <summary>
		/// gets the session service
		/// </summary>
		internal SessionService Service
		{
			get { return service; }
		}

		/// <summary>
		/// takes the session service and amount of time that needs to elapse before this task is timed out
		/// </summary>
		/// <param name="service"></param>
		/// <param name="elapse"></param>
        protected TimerUtilityTask(SessionService service, TimeSpan elapse)
        {
            this.service = service;
            this.elapse = elapse;
        }

		/// <summary>
		/// This method will be invoked when the task timer expires
		/// </summary>
        public abstract void invoke(); // when time is out - call this function;        
    }
}
