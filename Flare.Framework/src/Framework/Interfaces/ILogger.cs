using System;
using System.Diagnostics;

namespace Flare.Framework.Interfaces
{
    /// <summary>
    /// In Logger, exception overloads append the exception text with source file paths cut out.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Checks to see if logging is enabled.
        /// </summary>
        bool IsLoggingEnabled();

        /// <summary>
        /// Writes out a message of any event type.
        /// </summary>
        /// <param name="eventType"></param>
        /// <param name="message"></param>
        void Write(TraceEventType eventType, string message);

        /// <summary>
        /// Writes out a message of any event type.
        /// </summary>
        /// <param name="eventType">TraceEvent Type</param>
        /// <param name="format">message format</param>
        /// <param name="args">arguments</param>
        void Write(TraceEventType eventType, string format, params object[] args);

        /// <summary>
        /// Writes out an exception message of any event type.
        /// </summary>
        /// <param name="eventType">TraceEvent Type</param>
        /// <param name="e">the exception</param>
        /// <param name="message">the message</param>
        void Write(TraceEventType eventType, Exception e, string message);

        /// <summary>
        /// Writes out an exception message of any event type.
        /// </summary>
        /// <param name="eventType">TraceEvent Type</param>
        /// <param name="e">the exception</param>
        /// <param name="format">message format</param>
        /// <param name="args">arguments</param>
        void Write(TraceEventType eventType, Exception e, string format, params object[] args);

        /// <summary>
        /// Writes out a message of any event type.
        /// </summary>
        /// <param name="eventType">TraceEventType</param>
        /// <param name="eventId">an event ID for clarity in the printed log</param>
        /// <param name="message">message the message</param>
        /// <param name="e">the exception</param>
        void Write(TraceEventType eventType, int eventId, string message, Exception e);
    }
}
