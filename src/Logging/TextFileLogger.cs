using System;
using System.IO;

namespace MelteBex.Common.Core.Logging
{
    /// <summary>
    /// Represents a text file logger.
    /// </summary>
    public sealed class TextFileLogger : ILogger, IDisposable
    {
        #region Constants

        // An arbitrary buffer limit - how many log messages before we force a flush to disc.
        private const int BufferedLogLimit = 25;

        #endregion

        #region Fields

        /// <summary>
        /// The log file name.
        /// </summary>
        private readonly string _logFilePath;

        /// <summary>
        /// The log file writer.
        /// </summary>
        private StreamWriter _fileWriter;

        /// <summary>
        /// A counter for buffered logging.
        /// </summary>
        private short _logCounter;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TextFileLogger"/> class.
        /// </summary>
        /// <param name="logFilePath">The log file path.</param>
        public TextFileLogger(string logFilePath)
            : this(logFilePath, FileMode.Append)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TextFileLogger"/> class.
        /// </summary>
        /// <param name="logFilePath">The log file path.</param>
        /// <param name="logMode">The log mode.</param>
        public TextFileLogger(string logFilePath, FileMode logMode)
        {
            // Only UnauthorizedAccessException is caught. A bad path or any other IO error
            // propagates out of the constructor.
            try
            {
                // Resolved against the current directory once here, so later changes to the
                // working directory do not move the log.
                logFilePath = Path.GetFullPath(logFilePath);

                // Create the log file's directory if it does not exist yet.
                var directoryToCreate = Path.GetDirectoryName(logFilePath);
                // CreateDirectory also creates every missing parent folder.
                if (!Directory.Exists(directoryToCreate))
                {
                    Directory.CreateDirectory(directoryToCreate);
                }

                // Append keeps earlier log lines. FileAccess.Write is needed because Append cannot
                // be combined with read access.
                _fileWriter = new StreamWriter(new FileStream(logFilePath, logMode, FileAccess.Write));
            }
            catch (UnauthorizedAccessException)
            {
                // We cannot create the file in the location provided, e.g. if it's under "Program Files".
                // Revert to the default log file folder, keeping the file name.
                var logFileName = Path.GetFileName(logFilePath);
                // Only the file name is kept. The default folder is created if it does not exist
                // yet, and a failure in this second attempt propagates.
                Directory.CreateDirectory(Logger.DefaultLogFileFolderPath);
                logFilePath = Path.Combine(Logger.DefaultLogFileFolderPath, logFileName);

                _fileWriter = new StreamWriter(new FileStream(logFilePath, logMode, FileAccess.Write));
            }

            // Assigned after both branches, so LogFilePath reports the file actually opened, which
            // may be in the fallback folder.
            _logFilePath = logFilePath;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the full path of the log file.
        /// </summary>
        /// <value>The full path of the log file.</value>
        public string LogFilePath
        {
            get { return _logFilePath; }
        }

        #endregion

        #region ILogger Members

        /// <summary>
        /// Logs a message to the persistent storage.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="messageType">Type of message.</param>
        public void LogMessage(string message, LogMessageType messageType)
        {
            // The "s" format is sortable local time, yyyy-MM-ddTHH:mm:ss, with no time zone
            // offset.
            var logLine = string.Format(" {0} [{1}] : {2}", DateTime.Now.ToString("s"), messageType.ToString(), message);

            WriteToLog(logLine);
        }

        /// <summary>
        /// Logs a message to the persistent storage.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="loggedObject">The logged object.</param>
        public void LogMessage(string message, LogMessageType messageType, object loggedObject)
        {
            const string LogLineFormat = " {0} [{1}] : {2} {3}";

            // When the logged object is null the last field stays empty, so the line ends in a
            // space.
            var logLineParams = new object[] { DateTime.Now.ToString("s"), messageType.ToString(), message, string.Empty };

            if (loggedObject != null)
            {
                logLineParams[3] = loggedObject.ToString();
            }

            var logLine = string.Format(LogLineFormat, logLineParams);

            WriteToLog(logLine);
        }

        /// <summary>
        /// Logs a message to the persistent storage.
        /// </summary>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="loggedObject">The logged object.</param>
        /// <param name="exception">The exception.</param>
        public void LogMessage(LogMessageType messageType, object loggedObject, Exception exception)
        {
            const string LogLineFormat = " {0} [{1}] : {2} {3} {4}";

            // The exception must not be null, because its Message is read unconditionally.
            var logLineParams = new object[] { DateTime.Now.ToString("s"), messageType.ToString(), exception.Message, string.Empty, string.Empty };

            if (loggedObject != null)
            {
                logLineParams[3] = loggedObject.ToString();
            }

            // Only Debug lines add the full exception text, including the stack trace. Other types
            // carry just the message.
            if (LogMessageType.Debug == messageType)
            {
                // Verbose logging - throw the whole exception
                logLineParams[4] = exception.ToString();
            }

            var logLine = string.Format(LogLineFormat, logLineParams);

            WriteToLog(logLine);
        }

        /// <summary>
        /// Logs a message to the persistent storage.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="loggedObject">The logged object.</param>
        /// <param name="exception">The exception.</param>
        public void LogMessage(string message, LogMessageType messageType, object loggedObject, Exception exception)
        {
            const string LogLineFormat = " {0} [{1}] : {2} {3} {4}";

            var logLineParams = new object[] { DateTime.Now.ToString("s"), messageType.ToString(), message, string.Empty, string.Empty };

            if (loggedObject != null)
            {
                logLineParams[3] = loggedObject.ToString();
            }

            // Debug lines take the full exception text in the last field, and other types take
            // only its message. Either way, the exception must not be null.
            if (LogMessageType.Debug == messageType)
            {
                // Verbose logging - throw the whole exception
                logLineParams[4] = exception.ToString();
            }
            else
            {
                logLineParams[4] = exception.Message;
            }

            var logLine = string.Format(LogLineFormat, logLineParams);

            WriteToLog(logLine);
        }

        /// <summary>
        /// Writes a log line to the log file.
        /// </summary>
        /// <param name="logLine">
        /// The log line.
        /// </param>
        private void WriteToLog(string logLine)
        {
            // Lines stay in the writer's buffer until 25 have been written or the logger is
            // disposed. Lines still buffered when the process ends without Dispose are not
            // written.
            _fileWriter.WriteLine(logLine);

            _logCounter++;

            if (_logCounter >= BufferedLogLimit)
            {
                _fileWriter.Flush();
                // Resetting at the limit keeps the short counter far from overflow.
                _logCounter = 0;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the log file stream.
        /// </summary>
        public void Dispose()
        {
            // Close flushes buffered lines and also closes the underlying FileStream.
            _fileWriter.Close();
            _fileWriter.Dispose();
        }

        #endregion
    }
}
