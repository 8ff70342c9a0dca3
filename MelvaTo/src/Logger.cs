/*
 * Wraps one shared LogFile in a generic front end keyed by a category type T, which must be an
 * enum because the static initializer enumerates its values. Each public LogX method fixes a LEVEL
 * and either takes a category or uses the instance's default, then funnels into the private Write.
 * Write drops WARNING through DEBUGH messages whose category is not selected and formats the rest
 * for the LogFile. Configure LogFileInstance and call Initialize before logging, since writes to
 * an unopened LogFile are discarded.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Galdevia.UCA.Logger
{
    public class Logger<T>         
    {
        #region Static Members

        /// <summary>
        /// Static fields belong to each closed generic type, so Logger&lt;A&gt; and Logger&lt;B&gt;
        /// each own a separate LogFile, category lists and lock, while all Logger&lt;A&gt;
        /// instances share one set.
        /// </summary>
        public static readonly ILogFile LogFileInstance = new LogFile();

        /// <summary>
        /// Enum.GetValues throws when T is not an enum, which surfaces as a
        /// TypeInitializationException on first use of the type.
        /// </summary>
        private static List<T> m_AvailableCategories = new List<T>(Enum.GetValues(typeof(T)) as T[]);

        /// <summary>
        /// Starts empty, so until categories are selected only ERROR, CRITICAL, ALERT and EMERGENCY
        /// messages get through Write.
        /// </summary>
        private static List<T> m_SelectedCategories = new List<T>();

        /// <summary>
        /// All categories that can be logged
        /// </summary>
        public static List<T> AvailableLogCategories
        {
            get
            {
                lock (syncLock)
                {
                    return Logger<T>.m_AvailableCategories;
                }
            }
        }

        /// <summary>
        /// Categories that should be logged
        /// </summary>
        public static List<T> SelectedLogCategories
        {
            get
            {
                // The lock covers only reading the reference; callers get the live list, so adding
                // to it changes filtering at once.
                lock (syncLock)
                {
                    return Logger<T>.m_SelectedCategories;
                }
            }
            set
            {
                lock (syncLock)
                {
                    // A null assignment becomes an empty list so IsSelectedCategory never calls
                    // Contains on null.
                    if (null == value)
                    {
                        Logger<T>.m_SelectedCategories = new List<T>();
                    }
                    else
                    {
                        Logger<T>.m_SelectedCategories = value;
                    }
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// default(T) for an enum is its zero value, so the default category is the member with
        /// value 0.
        /// </summary>
        public Logger()
            : this(default(T))
        {
            
        }

        private T m_eDefaultCategory = default(T);
        
        private string m_sClassName = string.Empty;

        public Logger(T eDefaultCategory)
        {

            m_eDefaultCategory = eDefaultCategory;

            // GetType gives the runtime type, so a derived class reports its own name; the LogFile
            // writes this label only when calling-method logging is off.
            m_sClassName = this.GetType().FullName;
        }

        /// <summary>
        /// LogFile.Start returns false while FilePrefix is still null, its default, so set the file
        /// settings first.
        /// </summary>
        public static bool Initialize()
        {
            return Logger<T>.LogFileInstance.Start();
        }

        public static bool Terminate()
        {
            return Logger<T>.LogFileInstance.Stop();
        }

        #endregion


        public T DefaultCategory
        {
            get
            {
                return (T)m_eDefaultCategory;
            }
        }
                
        #region Public Methods
                
        //
        // Default Category Functions
        //
        public void LogDebugH(T eLogCategory, string format, params object[] values)
        {
            Write(LEVEL.DEBUGH,eLogCategory, format, values);
        }

        public void LogDebug(T eLogCategory, string format, params object[] values)
        {
            Write(LEVEL.DEBUG, eLogCategory, format, values);
        }
        public void LogNotice(T eLogCategory, string format, params object[] values)
        {
            Write(LEVEL.NOTICE, eLogCategory, format, values);
        }

        public void LogWarn(T eLogCategory, string format, params object[] values)
        {
            Write(LEVEL.WARNING, eLogCategory, format, values);
        }

        public void LogError(T eLogCategory, string format, params object[] values)
        {
            Write(LEVEL.ERROR, eLogCategory, format, values);
        }

        public void LogCritical(T eLogCategory, string format, params object[] values)
        {
            Write(LEVEL.CRITICAL, eLogCategory, format, values);
        }
        public void LogAlert(T eLogCategory, string format, params object[] values)
        {
            Write(LEVEL.ALERT, eLogCategory, format, values);
        }
        public void LogEmergency(T eLogCategory, string format, params object[] values)
        {
            Write(LEVEL.EMERGENCY, eLogCategory, format, values);
        }

        /// <summary>
        /// Bypasses the category and level filtering in Write and always logs at EMERGENCY. When
        /// e has no TargetSite or StackTrace, as with an exception that was created but never
        /// thrown, those parts are left empty.
        /// </summary>
        public void LogException(T eLogCategory, System.Exception e)
        {
            // A null e throws NullReferenceException here.
            string sExceptionInfo = string.Format("{0} Exception:{1} Stack Trace {2}", (null == e.TargetSite) ? string.Empty : e.TargetSite.Name.Trim(), e.Message.Trim(), (null == e.StackTrace) ? string.Empty : e.StackTrace.ToString().Trim());
            LogFileInstance.Write(LEVEL.EMERGENCY, eLogCategory.ToString(), m_sClassName, sExceptionInfo);
        }

        //
        // Specified Category Functions
        //
        public void LogDebugH(string format, params object[] values)
        {
            LogDebugH(m_eDefaultCategory, format, values);
        }
        public void LogDebug(string format, params object[] values)
        {
            LogDebug(m_eDefaultCategory, format, values);
        }
        public void LogNotice(string format, params object[] values)
        {
            LogNotice(m_eDefaultCategory, format, values);
        }
        public void LogWarn(string format, params object[] values)
        {
            LogWarn(m_eDefaultCategory, format, values);
        }
        public void LogError(string format, params object[] values)
        {
            LogError(m_eDefaultCategory, format, values);
        }
        public void LogCritical(string format, params object[] values)
        {
            LogCritical(m_eDefaultCategory, format, values);
        }
        public void LogAlert(string format, params object[] values)
        {
            LogAlert(m_eDefaultCategory, format, values);
        }
        public void LogEmergency(string format, params object[] values)
        {
            LogEmergency(m_eDefaultCategory, format, values);
        }
        public void LogException(System.Exception e)
        {
            LogException(m_eDefaultCategory, e);
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Determine if this category should be logged.
        /// </summary>
        /// <param name="eLogCategory"></param>
        /// <returns></returns>
        private bool IsSelectedCategory(T eLogCategory)
        {
            return (Logger<T>.SelectedLogCategories.Contains(eLogCategory));
        }

        private void Write(LEVEL eLevel, T eLogCategory, string format, params object[] values)
        {
            // LEVEL values grow as importance falls, so this is true for WARNING (4) up to DEBUGH
            // (7).
            bool bLowImportance = (int)eLevel >= (int)LEVEL.WARNING;

            // Example: LogWarn with an unselected category stops here, while LogError with the
            // same category passes on; the LogFile then applies its own LogLevel threshold.
            if (true == IsSelectedCategory(eLogCategory) || false == bLowImportance)
            {
                // Formatting runs before the LogFile's level check. LogFile.Write skips three
                // stack frames to name the caller: LogFile.Write, this method and the
                // category-taking LogX overload, so changing the call depth changes the reported
                // method.
                LogFileInstance.Write(eLevel, eLogCategory.ToString(), m_sClassName, string.Format(format, values));
            }
        }

        // An synchronization object needed to ensure that the static information remains in sync (use a 'lock(syncLock) section)
        internal static readonly object syncLock = new object();
      
        #endregion

    }
}
