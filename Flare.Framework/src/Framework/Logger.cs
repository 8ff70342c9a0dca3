/*
 * Writes log entries through an Enterprise Library LogWriter held in a static field, so all Logger
 * instances share the writer the first constructed instance fetched from the container. Every
 * Write overload funnels into the four-argument Write, formatting the text first when a format and
 * arguments are given. That method prefixes the text with the calling file, class, method and
 * line, appends any exception with source file paths stripped, and logs it under the General
 * category.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using Flare.Framework.Constants;
using Flare.Framework.Interfaces;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;

namespace Flare.Framework
{
    public class Logger :ILogger
    {
        static LogWriter logWriter;
        public Logger()
        {
            if (logWriter == null)
            {
                logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();
            }
        }

        public bool IsLoggingEnabled()
        {
            return logWriter.IsLoggingEnabled();
        }

        public void Write(TraceEventType eventType, string message)
        {
           Write(eventType, LoggingConstants.DEFAULT_EVENT_ID, message, null);
        }

        public void Write(TraceEventType eventType, string format, params object[] args)
        {
            string message = string.Format(format, args);

            Write(eventType, LoggingConstants.DEFAULT_EVENT_ID, message, null);
        }

        public void Write(string format, params object[] args)
        {
            string message = string.Format(format, args);

            Write(TraceEventType.Information, LoggingConstants.DEFAULT_EVENT_ID, message, null);
        }

        public void Write(TraceEventType eventType, Exception e, string message)
        {
            Write(eventType, LoggingConstants.DEFAULT_EVENT_ID, message, e);
        }

        public void Write(TraceEventType eventType, Exception e, string format, params object[] args)
        {
            string message = string.Format(format, args);

            Write(eventType, LoggingConstants.DEFAULT_EVENT_ID, message, e);
        }

		public void Write(TraceEventType eventType, int eventId, string message, Exception e)
		{
			string messageFormatted = FormatMessage(message, e);

			// Priority is the TraceEventType's numeric value, so Warning gives 4 and Critical
			// gives 1; the category ignores the type and is always General.
			logWriter.Write(messageFormatted, GetCategory(eventType), GetPriority(eventType), eventId, eventType);
		}

		private string GetCategory(TraceEventType eventType)
		{
			return LoggingConstants.CATEGORY_GENERAL; 
		}

		private int GetPriority(TraceEventType eventType)
		{
			return System.Convert.ToInt32(eventType);
		}

        private string FormatMessage(string message, Exception e)
        {

            // Skipping three frames passes FormatMessage, the four-argument Write and one shorter
            // overload, landing on that overload's caller; a direct call to the four-argument
            // Write reports the frame above its caller. File and line are filled only when debug
            // symbols are available.
            StackFrame frame = new StackFrame(3, true);

            MethodBase method = frame.GetMethod();

            StringBuilder messageBuilder = new StringBuilder("File: ")
                .Append(frame.GetFileName())
                .Append("\nClass: ")
                .Append(method.DeclaringType)
                .Append("\nMethod: ")
                .Append(method)
                .Append("\nLine: ")
                .Append(frame.GetFileLineNumber())
                .Append("\nMessage: ")
                .Append(message);

            if (e != null)
            {
                messageBuilder.Append("\nException: ")
                    .Append(DelFileNameinException(e.ToString()))
                    .Append(DelFileNameinException(e.StackTrace));
            }

            return messageBuilder.ToString();
        }
        private string DelFileNameinException(string oldString)
        {
            string strRemovedFileName = string.Empty;
            if (oldString != null)
            {
                strRemovedFileName = oldString;
                // Repeats until no ") in" marker is followed by a ":line" marker.
                while ((strRemovedFileName.Contains(") in")) && (strRemovedFileName.Contains(":line")))
                {
                    int indexofIn = strRemovedFileName.IndexOf(") in");
                    int indexofLine = strRemovedFileName.IndexOf(":line", indexofIn);
                    if (indexofLine > -1)
                    {
                        strRemovedFileName = strRemovedFileName.Remove(indexofIn + 1, indexofLine - indexofIn - 1);
                    }
                    else
                    {
                        // If the first ") in" has no ":line" after it, no later one can, so
                        // nothing is left to strip.
                        break;
                    }
                }
            }
            return strRemovedFileName;
        }
    }
}
