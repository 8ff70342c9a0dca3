namespace Flare.SessionService
{
    using System;
    using System.Windows.Threading;

    /// <summary>
    /// A static class which supplies a function to set a callback that is invoked after a specified timeout.
    /// </summary>
    internal class TimerUtility
    {
        private static TimerUtility instance = new TimerUtility();
        
        /// <summary>
        /// Gets an instance of TimerUtility class.
        /// </summary>
        public static TimerUtility Instance
        {
            get
            {
                return instance;
            }
        }
        /// <summary>
        /// Start a timer to monitor the specified task.
        /// </summary>
        /// <param name="callBackTask">
        /// The TimerUtilityTask associated with the timer.
        /// </param>
        public DispatcherTimer StartMonitor(TimerUtilityTask callBackTask)
        {
            // The timer subclass carries the task, so the shared tick handler can find which
            // callback to run without a lookup table.
            var customTimer = new CustomServiceTimer(callBackTask);
            // The task's Elapse becomes the delay before the single callback, not a repeating
            // period.
            customTimer.Interval = callBackTask.Elapse;
            customTimer.Tick += new EventHandler(LocalCallBack);
            // A DispatcherTimer raises Tick on the dispatcher of the thread that created it, so
            // the callback runs there.
            customTimer.Start();

            return customTimer;
        }
        /// <summary>
        /// Find the task bound with the timer and invoke it.
        /// </summary>
        /// <param name="sender">
        /// A CustomServiceTimer instance.
        /// </param>
        private void LocalCallBack(object sender, EventArgs e)
        {            
            CustomServiceTimer customTimer = (CustomServiceTimer)sender;
            // The timer is stopped before invoking, so each task runs at most once per start even
            // though DispatcherTimer would otherwise keep ticking.
            customTimer.Stop();
            customTimer.CallbackTask.invoke();         
        }
    }
    /// <summary>
    /// An inherited class bound with a TimerUtilityTask instance.
    /// </summary>
    public class CustomServiceTimer : DispatcherTimer
    {
        private TimerUtilityTask callbackTask;

        /// <summary>
        /// Gets the TimerUtilityTask associated with the timer.
        /// </summary>
        public TimerUtilityTask CallbackTask
        {
            get
            {
                return this.callbackTask;
            }
        }
        /// <summary>
        /// Creates an instance of a CustomServiceTimer class.
        /// </summary>
        /// <param name="callback">
        /// The TimerUtilityTask to associated with the timer.
        /// </param>
        public CustomServiceTimer(TimerUtilityTask callback)
        {
            this.callbackTask = callback;
        }
    }
}
