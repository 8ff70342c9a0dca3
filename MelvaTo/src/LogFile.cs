//
// v.1.0.0 : Base implementation with 3 write styles, file rollovers and simple file writing.  
//
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;


namespace Galdevia.UCA.Logger
{
    /// <summary>
    /// Lower numbers are more severe; LogFile compares these numerically, so the order of the
    /// values must be kept.
    /// </summary>
    public enum LEVEL
    {
        EMERGENCY = 0,
        ALERT = 1,
        CRITICAL = 2,
        ERROR = 3,
        WARNING = 4,
        // Use NOTICE to determine if UI status updates should be displayed, etc.  #7 will dump all logged information, but #6 is really all we need to track important methods.
        NOTICE = 5,         // This would be used to replace the FYI level used 
        DEBUG = 6,
        DEBUGH = 7,     // Use this logging mode if you wish to see ALL code flow (method call in and out, etc.)
        ALL = DEBUGH
    }

    /// <summary>
    /// Chosen once per Start; changing it while the file is open has no effect until the next
    /// Start.
    /// </summary>
    public enum etLogWriteStyle
    {
        AppendToFile = 0,       // Continue logging to specified file name.  Create file to use if it does not exist.
        OverwritePreviousFile,  // Every start will cause the old file to be removed and write to new file.
        BackupOldStartNewFile,  // Every start will cause the old file to be renamed with append date.
    }

    public interface ILogFile
    {
        #region Configuration Parameters

            string  FilePath{ get; set; }     
            string  FilePrefix{ get; set; }     
            string  FileSuffix{ get; set; }     

            string  BackupPath { get; set; }
            string  BackupNameSuffix { get; set; }
            long    FileSizeLimit{ get; set; }
            bool    UseLogRolling { get; set; }
            int     LogRollMaximumFiles { get; set; }
            etLogWriteStyle WriteStyle { get; set; }

            // Line Header Information
            string  ComponentTitle { get; set; }
            string  UserName { get; set; }

            // When a log is started, should we log a header with Title, Username and Date & Time of log start?
            bool    IsHeaderLogged { get; set; }      
                        
            bool    IsSequenceNumberLogged { get; set; }
            bool    IsThreadIdLogged { get; set; }
            bool    IsCallingMethodNameLogged { get; set; }

            // Higher levels write all the lower leve data as so given #2 log level of CRITICAL
            // #0-LOG_EMERGENCY, #1-LOG_ALERT, #2-LOG_CRITICAL #3-LOG_ERROR, #4-LOG_WARNING, #5-LOG_NOTICE #6-LOG_DEBUG #7- LOG_DEBUGH
            LEVEL   LogLevel { get; set; }

            // Current output file. (file where you are writing to.)
            string  CurrentFileName { get; set; }
            
            // The size of the current log file... 
            long    CurrentFileSize { get; } 

        #endregion

        #region Commands

            bool Start();
            bool Stop();
            bool Write(LEVEL logLevel, string sLogCategory, string sCallingClass, string sMsg);
                       

            bool DeleteAllLogs(bool bDeleteBackups);
            bool ClearLogFile();
            bool BackupLogFile();
            bool MarkLogFile();

        #endregion
    }

    /// <summary>
    /// All writes and state changes go through the instance syncLock; the StreamWriter in writeLog
    /// is the single open handle and is null whenever the log is closed.
    /// </summary>
    public class LogFile : ILogFile
    {
        #region Configuration Parameters

            private const string sDEFAULT_FILE_SUFFIX = "txt";

        private string m_sFilePath              = @"";  
            /// <summary>
            /// The directory where log files will be created and rolled. (Ex.  @"c:\Logs\"
            /// </summary>
            public string FilePath 
            {
                get
                {
                    return m_sFilePath;
                }
                set
                {
                    // Just clean up the input here!
                    string val = value.TrimEnd(new char[] { '\\' });
                    
                    // Not the change?
                    if (m_sFilePath != val)
                    {
                        // Save the current log name...
                        string currentLogFileName = CurrentFileName;
                        
                        // Change the path...
                        m_sFilePath = val;
                        
                        // Rename and restart logging too...
                        RenameAndRestart(currentLogFileName);
                    }                    
                }
            }

        private string m_sFilePrefix            = null;
            /// <summary>
            /// The base filename for logging.  Ex. "Application"
            /// </summary>
            public string FilePrefix 
            {
                get
                {
                    return m_sFilePrefix;
                }
                set
                {
                    // A null prefix is accepted, but IsOkToStart then refuses to start.
                    if (m_sFilePrefix != value)
                    {
                        // Save the current log name...
                        string currentLogFileName = CurrentFileName;

                        // Change the prefix...
                        m_sFilePrefix = value;

                        // Rename and restart logging too...
                        RenameAndRestart(currentLogFileName);
                    }                    
                }
            }

        private string m_sFileSuffix            = sDEFAULT_FILE_SUFFIX;
            /// <summary>
            /// The file extension.  Ex. "txt"
            /// </summary>
            public string FileSuffix 
            {
                get
                {
                    return m_sFileSuffix;
                }
                set
                {
                    if (m_sFileSuffix != value)
                    {
                        // Save the current log name...
                        string currentLogFileName = CurrentFileName;

                        // Change the suffix...
                        m_sFileSuffix = value;

                        // Rename and restart logging too...
                        RenameAndRestart(currentLogFileName);
                    }                    
                }
            }

        private string m_sBackupPath            = @"";
            /// <summary>
            /// The directory where backup and rolled log files are written; the log directory when not set. (Ex.  @"c:\Logs\Backup\"
            /// </summary>
            public string BackupPath 
            {
                get
                {
                    // An empty or null backup path falls back to the log directory, so backups and
                    // rolled files sit beside the live log.
                    if (null != m_sBackupPath && m_sBackupPath.Length > 0)
                    {
                        return m_sBackupPath;
                    }
                    else
                    {
                        return FilePath;
                    }
                }
                set
                {
                    m_sBackupPath = value;
                }
            }

            private string m_sBackupNameSuffix = @"";
            /// <summary>
            /// The text appended to the file prefix to build the backup file name.
            /// </summary>
            public string BackupNameSuffix 
            {
                get
                {
                    return m_sBackupNameSuffix;
                }
                set
                {
                    m_sBackupNameSuffix = value;
                }
            }


        /// <summary>
        /// Counted in kilobytes by ValidateFileSize; zero or any negative value disables size
        /// checks.
        /// </summary>
        private long m_lFileSizeLimit           = -1;   // -1 is No File Size Limit
            /// <summary>
            /// The file size at which a new log will be created.
            /// </summary>
            public long FileSizeLimit 
            {
                get
                {
                    return m_lFileSizeLimit;
                }
                set
                {
                    m_lFileSizeLimit = value;
                }
            }        

        private bool m_bUseLogRolling = false;
            /// <summary>
            /// Use Log Rolling to determine if multiple files will be created
            /// </summary>
            public bool UseLogRolling 
            {
                get
                {
                    return m_bUseLogRolling;
                }
                set
                {
                    m_bUseLogRolling = value;
                }
            }

        /// <summary>
        /// Largest rollover index kept; for example, with 9 the files Prefix1 through Prefix9
        /// exist, and Prefix9 is deleted on the next roll.
        /// </summary>
        private int m_nLogRollMax               = 9;
            public int LogRollMaximumFiles 
            {
                get
                {
                    return m_nLogRollMax;
                }
                set
                {
                    m_nLogRollMax = value;
                }
            }

        private etLogWriteStyle m_eWriteStyle   = etLogWriteStyle.AppendToFile;
            public etLogWriteStyle  WriteStyle { get { return m_eWriteStyle; } set { m_eWriteStyle = value;  }  }

        
        private string  m_sComponentName        = "Unknown";
            public string ComponentTitle { get { return m_sComponentName; } set { m_sComponentName = value ; } }
        
        private string  m_sUserName             = "Unknown";
            public string  UserName { get { return m_sUserName; } set { m_sUserName = value; }  }

        private bool    m_bIsHeaderLogged       = false;
            // When   a log is started, should we log a header with Title, Username and Date & Time of log start?
            public bool    IsHeaderLogged { get { return m_bIsHeaderLogged ; } set { m_bIsHeaderLogged = value; } }

        private bool    m_bIsSequenceNumberLogged = false;
            // Should each line start with a sequence number?
            public bool    IsSequenceNumberLogged { get { return m_bIsSequenceNumberLogged; } set { m_bIsSequenceNumberLogged = value; } }

        private bool    m_bIsThreadIdLogged     = false;
            public bool IsThreadIdLogged { get { return m_bIsThreadIdLogged; } set { m_bIsThreadIdLogged = value; } }
       
        /// <summary>
        /// On by default, so every Write walks the stack unless this is turned off.
        /// </summary>
        private bool    m_bIsCallingMethodNameLogged = true;
            public bool IsCallingMethodNameLogged { get { return m_bIsCallingMethodNameLogged; } set { m_bIsCallingMethodNameLogged = value; } }
        

        // Higher levels write all the lower leve data as so given #2 log level of CRITICAL
        // #0-LOG_EMERGENCY, #1-LOG_ALERT, #2-LOG_CRITICAL #3-LOG_ERROR, #4-LOG_WARNING, #5-LOG_NOTICE #6-LOG_DEBUG #7- LOG_DEBUGH
        private LEVEL  m_LogLevel = LEVEL.DEBUGH;   
            /// <summary>
            /// The lock makes reads and writes consistent with Write, which compares against
            /// m_LogLevel under the same lock.
            /// </summary>
            public LEVEL LogLevel 
            { 
                get 
                {
                    lock (syncLock) { return m_LogLevel; }
                } 
                set 
                {
                    lock (syncLock) { m_LogLevel = value; }
                } 
            }


            /// <summary>
            /// The full name of the file the log is written to. (Ex.  @"c:\Logs\Application.txt"
            /// </summary>
            public string CurrentFileName 
            {
                get
                {
                    // Built from the parts on every call. For example, the path c:\Logs, prefix
                    // App and suffix txt give c:\Logs\App.txt.
                    return string.Format("{0}\\{1}.{2}", FilePath, FilePrefix, FileSuffix);
                }
                set
                {
                    string filePrefix = Path.GetFileNameWithoutExtension(value);
                    string filePath = Path.GetDirectoryName(value);
                    // Throws when the value has no extension, because Substring(1) on an empty
                    // string is out of range.
                    string fileSuffix = Path.GetExtension(value).Substring(1); // This will return ".txt", but we just want the first character removed.

                    // A name missing a directory, base name or extension is ignored silently.
                    // Otherwise the three setters run one by one, and each can rename and restart
                    // the open file.
                    if (filePrefix.Length > 0 && filePath.Length > 0 && fileSuffix.Length > 0 )
                    {
                        // Throws NullReferenceException when the value is a root path, because
                        // GetDirectoryName returns null for it and filePath.Length is read on
                        // null.
                        FilePath = filePath;
                        FilePrefix = filePrefix;
                        FileSuffix = fileSuffix;
                    }

                }
            
            }

            internal string CurrentBackupFileName
            {
                get
                {
                    // For example, the backup path c:\Logs\Backup, prefix App, suffix _bak and
                    // extension txt give c:\Logs\Backup\App_bak.txt.
                    return string.Format("{0}\\{1}{2}.{3}", BackupPath, FilePrefix, BackupNameSuffix, FileSuffix);
                }
            }

            private const string sFATAL_FILE_SUFFIX = "fatal";     
            internal string CurrentFatalFileName
            {
                get
                {
                    // Start writes here when it cannot open the log, so a failed start leaves a
                    // trace next to the intended log.
                    return string.Format("{0}\\{1}.{2}", FilePath, FilePrefix, sFATAL_FILE_SUFFIX);
                }
            }
            /// <summary>
            /// Get the size of the current log file
            /// </summary>
            /// <value>
            /// Current log file size in bytes, or -1 if the file does not exist.
            /// </value>
            public long CurrentFileSize 
            { 
                // Reads the file system on every call, so it reflects flushed bytes; the writer
                // has AutoFlush set, so that is everything written.
                get
                {
                    FileInfo fi = new FileInfo(CurrentFileName);
                    if (fi.Exists)
                    {
                        return fi.Length;
                    }
                    return -1;
                } 
            }

        #endregion

        #region Public Methods

            public bool Start()
            {
                bool bSuccess = false;
                
                // Ensure that we don't have the file open already...
                if (IsOkToStart())
                {
                    // Restart the file based on the desired write style
                    switch (WriteStyle)
                    {
                        case etLogWriteStyle.AppendToFile:
                            bSuccess = StartAppendToFile();
                            break;
                        case etLogWriteStyle.BackupOldStartNewFile:
                            bSuccess = StartBackupOldStartNewFile();
                            break;
                        case etLogWriteStyle.OverwritePreviousFile:
                            bSuccess = StartOverwritePreviousFile();
                            break;
                    }

                    if (bSuccess)
                    {
                        // Write a header out to the log?
                        if (IsHeaderLogged)
                        {
                            lock (syncLock)
                            {
                                // The header goes to the writer just opened; AddHeader takes its
                                // own lock again, which is allowed because C# locks are reentrant.
                                AddHeader(writeLog);
                            }
                        }

                        // Numbering restarts at every successful Start, including the restarts
                        // made by rolling and size limits.
                        sequenceNum = 0; 
                    }
                }

                if (false == bSuccess)
                {
                    // Overwrites any previous fatal file. It throws if the directory is missing,
                    // because no directory is created here.
                    using (StreamWriter writeLog = new StreamWriter(CurrentFatalFileName))
                    {
                        string s = string.Format("[{0}] {1}", GetTimeStamp(), "Fatal Error Attempting to Open Log File: " + CurrentFileName);
                        writeLog.WriteLine(s);
                    }
                }

                return bSuccess;
            }

            public bool Stop()
            {
                return Close();
            }

            public bool Write(LEVEL logLevel, string sLogCategory, string sCallingClass, string sMsg)
            {
                bool bSuccess = false;

                lock (syncLock)
                {
                    // With the numeric ordering, a message passes when it is at least as severe as
                    // LogLevel; for example, LogLevel WARNING (4) passes ERROR (3) but drops
                    // NOTICE (5).
                    if (m_LogLevel >= logLevel)
                    {
                        string sCallingMethod = sCallingClass;

                        if (IsCallingMethodNameLogged)
                        {
                            // Skipping three frames is meant to land on the application method
                            // that called the Logger<T> Log method. This depends on the exact call
                            // depth of Logger<T>.Write or LogException; LogException is one frame
                            // shallower. Inlining by the JIT can shift which frame is reported.
                            StackTrace st = new StackTrace(3);
                            System.Reflection.MethodBase mb = st.GetFrame(0).GetMethod();
                            sCallingMethod = string.Format("{0}:{1}", mb.DeclaringType.ToString(), mb.Name);
                        }

                        string sThreadInfo = string.Empty;

                        if (IsThreadIdLogged)
                        {
                            sThreadInfo = string.Format(" [{0}]", GetThreadID());
                        }

                        // Layout is sequence, [timestamp], level, category, optional [thread],
                        // then caller:message. For example: 000001-[2000-01-01T12:00:00.000] ERROR
                        // Main [5] - NS.Cls:Run:text.
                        string sMessage = string.Format("{0}[{1}] {2} {3}{4} - {5}:{6}", GetSequenceString(), GetTimeStamp(), logLevel.ToString(), sLogCategory, sThreadInfo, sCallingMethod, sMsg);

                        if (writeLog != null)
                        {
                            writeLog.WriteLine(sMessage);
                            // Checked after each line, so a file can exceed the limit by up to one
                            // message before it rolls or restarts.
                            ValidateFileSize();
                            bSuccess = true;
                        }
                    }
                }

                return bSuccess;
            }

            public bool DeleteAllLogs(bool bDeleteBackups)
            {
                lock(syncLock) 
                {
                    // Deletes only the live log, and restarts it if it was open; the rollover and
                    // backup files are removed only when bDeleteBackups is set.
                    ClearLogFile();

                    // Should we also delete the backups?                
                    if (bDeleteBackups)
                    {
                        // This will delete all the log-rollover backup logs...
                        if (UseLogRolling)
                        {
                            // Only indexes up to the current LogRollMaximumFiles are removed;
                            // files left from a larger earlier maximum remain.
                            for (int i = 1; i <= LogRollMaximumFiles; i++)
                            {
                                string logRolloverName = GenerateRolloverName(i);
                                if (true == File.Exists(logRolloverName))
                                {
                                    File.Delete(logRolloverName);
                                }
                            }
                        }

                        // Lastly, delete a the one-file backup log, if it exists...                    
                        if (true == File.Exists(CurrentBackupFileName))
                        {
                            File.Delete(CurrentBackupFileName);
                        }
                    }
                     
                }

                return true;
            }

            public bool ClearLogFile()
            {
                bool bSuccess = false;
                bool stoppedFromOkToRestart = false;

                lock(syncLock) 
                {
                    // The file must be closed before deleting it, or File.Delete fails on the open
                    // handle.
                    stoppedFromOkToRestart = IsLogFileOpen();
                    if (stoppedFromOkToRestart)
                    {
                        Stop();
                    }


                    if (File.Exists(CurrentFileName))
                    {
                        File.Delete(CurrentFileName);
                        bSuccess = true;
                    }

                    if (stoppedFromOkToRestart)
                    {
                        // The restart applies the configured write style and header, so the header
                        // reappears after a clear.
                        Start();
                    }
                }

                return bSuccess;
            }

            /// <summary>
            /// Close releases the writer before the backup runs, because Backup skips the move
            /// while the file is open.
            /// </summary>
            public bool BackupLogFile()
            {
                // Close out the old file (if open)...
                Close();

                // This will move the previous file to .bak and create a new log file...
                return StartBackupOldStartNewFile();
            }

            public bool MarkLogFile()
            {
                bool bSuccess = false;
                lock (syncLock)
                {
                    if (IsLogFileOpen())
                    {
                        writeLog.WriteLine("******************************************************************************************************************");

                        // Add the marking...
                        writeLog.WriteLine("******************************************************************************************************************");

                        bSuccess = true;
                    }

                    return bSuccess;
                }
            }

        #endregion

        #region Private / Internal Members

            // Create an object for synchronization
            internal readonly object syncLock = new object();

            private bool IsLogFileOpen()
            {
                lock (syncLock)
                {
                    // CanWrite turns false once the underlying stream is closed, so a disposed
                    // writer that was not reset to null still counts as closed here.
                    return (null != writeLog && writeLog.BaseStream.CanWrite);
                }
            }

            private bool StartOverwritePreviousFile()
            {
                return Open(CurrentFileName, false);
            }

            private bool StartBackupOldStartNewFile()
            {
                // This will rename an existing file to .bak without deleting it.
                Backup();

                return Open(CurrentFileName, false);
            }

            private bool StartAppendToFile()
            {
                return Open(CurrentFileName, true);
            }

            // Create an object to write the file
            internal StreamWriter writeLog = null;

            private bool Open(string logFileName, bool bAppend)
            {
                bool bSuccess = false;

                lock (syncLock)
                {
                    // Dont Open if one is already open!
                    if (false == IsLogFileOpen())
                    {
                        // Get name of directory in order to create it....
                        if (true == ValidateDirectoryPath(logFileName))
                        {
                            try
                            {
                                writeLog = new StreamWriter(logFileName, bAppend);
                            }
                            catch (Exception)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // Unreachable in practice, because ValidateDirectoryPath always
                            // returns true. It would open a file of the same name in the working
                            // directory.
                            writeLog = new StreamWriter(Path.GetFileName(logFileName), bAppend);                        
                        }

                        // Make sure we always get the log info when its written, not cached inside (This helps us for fatal crashes of the app.)
                        writeLog.AutoFlush = true;

                        bSuccess = true;
                    }
                }

                return bSuccess;
            }

            private bool Close()
            {
                lock (syncLock)
                {
                    if (null == writeLog)
                        return true;

                    try
                    {
                        writeLog.Close();
                        writeLog.Dispose();
                    }
                    catch (Exception)
                    {
                        
                        // The field stays non-null on failure, so IsOkToStart keeps refusing to
                        // start until a later Close succeeds.
                        return false;
                    }

                    writeLog = null;
                }

                return true;
            }

            private bool IsOkToStart()
            {
                lock (syncLock)
                {
                    return (null == writeLog && null != FilePath && null != FilePrefix && null != FileSuffix);

                }
            }

            /// <summary>
            /// The parameter shadows the writeLog field; callers pass the writer that was just
            /// opened.
            /// </summary>
            private void AddHeader(StreamWriter writeLog)
            {
                lock(syncLock)
                {
                    // Create the header for the start of the log.

                    writeLog.WriteLine("" 
                                        + "\r\n***********************************************************\r\n"
                                        + "\r\n" 
                                        + "\t" + ComponentTitle + "\r\n" 
                                        + "\r\n" 
                                        + "\tUser name: \t" + System.Environment.UserName + "\r\n" 
                                        + "\tDate & Time: \t" + GetTimeStamp() + "\r\n"
                                        + "\r\n***********************************************************\r\n"    );
                }
            }

            /// <summary>
            /// Always returns true. It throws if the name has no directory part, because
            /// Directory.Exists and CreateDirectory reject an empty path.
            /// </summary>
            private bool ValidateDirectoryPath(string name)
            {
                string path = Path.GetDirectoryName(name);

                // Create to directory if it doesnt exist...
                if (false == Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return true;
            }

            private void ValidateFileSize()
            {
                FileInfo fi = new FileInfo(CurrentFileName);

                // Only act when a limit is set and reached (limit is in kilobytes).
                bool bLimitTest = (FileSizeLimit > 0 && fi.Length >= (FileSizeLimit * 1024));

                if (true == bLimitTest)
                    if (true == UseLogRolling)
                    {
                        // Called from Write while the lock is held; Roll's own lock re-enters it.
                        Roll();
                    }
                    else
                    {
                        // Without rolling, the restart follows WriteStyle. With AppendToFile it
                        // reopens the same oversized file, so the check fires again after every
                        // later write.
                        Close();
                        Start();
                    }

                
            }

            private string GetSequenceString()
            {
                if (false == IsSequenceNumberLogged)
                {
                    return "";
                }

                // Increment the sequence number.
                sequenceNum++;
                
                // Reset if needed
                if (sequenceNum > 999999)
	            {
		            sequenceNum = 0;
	            }

                return string.Format("{0:000000}-", sequenceNum);
            }

            private string GetTimeStamp()
            {
                // The sortable ISO pattern plus milliseconds, for example 2000-01-01T12:00:00.123,
                // in local time.
                return string.Format("{0:s}.{0:fff}", DateTime.Now);
            }

            private string GetThreadID()
            {
                if (IsThreadIdLogged)
                {
                    return Thread.CurrentThread.ManagedThreadId.ToString();
                }

                return string.Empty;
            }

            private ulong sequenceNum = 0;

        #region Backup / Rollover

            private bool Backup()
            {
                bool bSuccess = false;

                // If the file exists and is closed, make the backup... otherwise, there is no work to do...
                if (File.Exists(CurrentFileName)
                    && false == IsLogFileOpen()
                    && Directory.Exists(FilePath)
                    )
                {
                    // Delete the old backup file?
                    if (true == File.Exists(CurrentBackupFileName))
                    {
                        File.Delete(CurrentBackupFileName);
                    }

                    // Create the directory if it doesnt exist...
                    if (true == ValidateDirectoryPath(CurrentBackupFileName))
                    {
                        // Rename (as backup) the original file...
                        File.Move(CurrentFileName, CurrentBackupFileName);
                        bSuccess = true;
                    }
                }

                return (bSuccess);
            }

            private void Roll()
            {
                lock(syncLock) 
                {
                    // Can't do this thing without a path set!
                    if (IsLogFileOpen() && CurrentFileName != string.Empty)
                    {
                        try
                        {
                            Close();

                            ValidateDirectoryPath(GenerateRolloverName(LogRollMaximumFiles));

                            // First, see if we have maxxed out the number of files allowed...
                            if (true == File.Exists(GenerateRolloverName(LogRollMaximumFiles)))
                            {
                                File.Delete(GenerateRolloverName(LogRollMaximumFiles));
                            }

                            // If there's extra room, when move the files
                            for (int i = LogRollMaximumFiles - 1; i > 0; i--)
                            {
                                string oldLogRollFilename = GenerateRolloverName(i);
                                if (File.Exists(oldLogRollFilename))
                                {
                                    string newLogRollFilename = GenerateRolloverName(i + 1);
                                    File.Move(oldLogRollFilename, newLogRollFilename);
                                }
                            }

                            // Lastly, move the current, make the current a backup with a '.1' and create a new log
                            if (true == File.Exists(CurrentFileName))
                            {
                                string newLogRollFilename = GenerateRolloverName(1);
                                File.Move(CurrentFileName, newLogRollFilename);
                            }

                            // Restarts with the configured write style; with
                            // BackupOldStartNewFile, Backup finds no live file because it was
                            // already moved to index 1.
                            Start();
                        }
                        catch (Exception)
                        {
                            // If rename fails, we'll just start up a new log file...
                            Close();
                            // Any move failure abandons the shifting and begins a fresh file, so
                            // some rolled files can be left out of order.
                            Start();
                        }
                    }
                }
            }

            internal string GenerateRolloverName(int nRollIndex)
            {
                return string.Format("{0}\\{1}{2}.{3}", BackupPath, FilePrefix, nRollIndex, FileSuffix);
            }           

            /// <summary>
            /// Moves the open file to the new name and reopens it there. When the log is closed,
            /// nothing is moved and the next Start uses the new name.
            /// </summary>
            private bool RenameAndRestart(string sOldLogName)
            {
                bool bSuccess = false;

                // Only bother if they actually are different...
                if (sOldLogName != CurrentFileName)
                {
                    lock(syncLock) 
                    {
                        // If the log is open already we just need to close it, rename it and reopen it...
                        if (IsLogFileOpen())
                        {
                            if (ValidateDirectoryPath(CurrentFileName))
                            {
                                // Closes before the move, because an open handle would block
                                // File.Move. The move throws if a file already exists at the new
                                // name.
                                Stop();

                                File.Move(sOldLogName, CurrentFileName);

                                bSuccess = StartAppendToFile();
                            }
                        }
                        else
                        {
                            // If the log is not open we must be restoring from a backup file
                            // and really go nothing because a new file will be created upon
                            // the next logging command.
                        }
                     }
                }

                return (bSuccess);

            }

        #endregion

            //for testing only!!!
            internal void Flush()
            {
                if (null != writeLog)
                {
                    writeLog.Flush();
                }
            }

        #endregion


    }

}
