namespace MelteBex.Common.Core.Logging
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// A singleton class that handles the log operations.
    /// </summary>
    public sealed class Logger : ILogger
    {
        /// <summary>
        /// Default path to the log file. The path is obtained from the folder
        /// ApplicationProgramDataFolder folder of the static class ApplicationConstants.
        /// </summary>
        public static readonly string DefaultLogFileFolderPath =
            Path.Combine(MelteBex.Common.Core.ApplicationConstants.IO.ApplicationProgramDataFolder, @"Log Files");

        /// <summary>
        /// Singleton instance.
        /// </summary>
        private static Logger _instance = null;

        /// <summary>
        /// Level of detail at which loggings will be written.
        /// </summary>
        private LogDetailLevel _loggingDetail;

        /// <summary>
        /// Observing loggers.
        /// </summary>
        private List<ILogger> _observingLoggers;
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        private Logger()
        {
            _observingLoggers = new List<ILogger>();
        }
        #endregion

        /// <summary>
        /// Instance of the Logger.
        /// </summary>
        public static Logger Instance
        {
            get
            {
                // The instance is created on first access. Every later call returns that same
                // instance, so its observers and detail level are shared by all callers.
                if (_instance == null)
                {
                    _instance = new Logger();
                }
                
                return _instance;
            }
        }

        #region Observer Pattern
        /// <summary>
        /// Adds an observer logger.
        /// </summary>
        /// <param name="observingLogger">Observing logger</param>
        public void RegisterObserver(ILogger observingLogger)
        {
            // Duplicates are ignored so that each observer receives a message only once. Matching
            // uses the observer's Equals.
            if (!_observingLoggers.Contains(observingLogger))
                _observingLoggers.Add(observingLogger);
        }

        /// <summary>
        /// Removes an observer.
        /// </summary>
        /// <param name="observingLogger">Observer to unregister.</param>
        public void UnregisterObserver(ILogger observingLogger)
        {
            if (_observingLoggers.Contains(observingLogger))
                _observingLoggers.Remove(observingLogger);

            // Releases the resource if the logger is disposable.
            IDisposable disposableLogger = observingLogger as IDisposable;
            // The observer is disposed even if it was never registered, so the caller must not use
            // it after this call.
            if (disposableLogger != null)
                disposableLogger.Dispose();
        }

        /// <summary>
        /// Removes every registered observer.
        /// </summary>
        public void UnregisterAllObservers()
        {
            // The cycle was not writed as a for each because
            // there will be some CollectionModified errors.
            for (int i = 0; i < _observingLoggers.Count; i++)
            {
                // Each pass takes the item at index 0, and the decrement returns i to 0. The loop
                // therefore ends only when the list is empty. Since no duplicates are ever added,
                // Remove takes exactly this item.
                ILogger observingLogger = _observingLoggers[i];
                _observingLoggers.Remove(observingLogger);

                // Restore the initial value of the index.
                i--;

                // Releases the resource if the logger is disposable.
                IDisposable disposableLogger = observingLogger as IDisposable;
                // Removal happens before disposal. If a Dispose throws, the loop stops and the
                // observers after it stay registered and undisposed.
                if (disposableLogger != null)
                    disposableLogger.Dispose();
            }
        }
        #endregion
        #region ILogger Members
        /// <summary>
        /// Sets the level of detail of the logging.
        /// </summary>
        /// <param name="loggingDetail">Level of detail of the logging.</param>
        public void SetLoggingLevel(LogDetailLevel loggingDetail)
        {
            // Until this is called, the level is the enum's zero value.
            _loggingDetail = loggingDetail;
        }

        /// <summary>
        /// Logs an user message.
        /// </summary>
        /// <param name="message">Message to be logged.</param>
        /// <param name="messageType">Way of handling the message.</param>
        public void LogMessage(string message, LogMessageType messageType)
        {
            // An observer that registers or unregisters loggers while handling a message changes
            // this list mid-enumeration, and the foreach throws InvalidOperationException. With no
            // observers, the message is dropped.
            foreach (ILogger logger in _observingLoggers)
            {
                // The filter compares the underlying integer values of two different enums: a
                // message passes when its type's number is at least the detail level's. Both enums
                // must keep matching numeric orders for the filter to work.
                if ((int)messageType >= (int)_loggingDetail)
                    logger.LogMessage(message, messageType);
            }
        }

        /// <summary>
        /// Logs a message.
        /// </summary>
        /// <param name="message">Message to be logged.</param>
        /// <param name="messageType">Way of handling the message.</param>
        /// <param name="loggedObject">Object that caused the message to be logged at the first place.</param>
        public void LogMessage(string message, LogMessageType messageType, object loggedObject)
        {
            foreach (ILogger logger in _observingLoggers)
            {
                // The same numeric filter applies as in the other overloads.
                if ((int)messageType >= (int)_loggingDetail)
                    logger.LogMessage(message, messageType, loggedObject);
            }
        }

        /// <summary>
        /// Logs an exception.
        /// </summary>
        /// <param name="messageType">Way of handling the message.</param>
        /// <param name="loggedObject">Object that caused the message to be logged at the first place.</param>
        /// <param name="exception">Exception being logged.</param>
        public void LogMessage(LogMessageType messageType, object loggedObject, Exception exception)
        {
            foreach (ILogger logger in _observingLoggers)
            {
                // Exceptions are filtered by message type just like plain messages, so a low type
                // can suppress an exception entirely.
                if ((int)messageType >= (int)_loggingDetail)
                    logger.LogMessage(messageType, loggedObject, exception);
            }
        }

        /// <summary>
        /// Logs both an user message and an exception.
        /// </summary>
        /// <param name="message">Message to log.</param>
        /// <param name="messageType">Type of message.</param>
        /// <param name="loggedObject">Object logging.</param>
        /// <param name="exception">Exception instance.</param>
        public void LogMessage(string message, LogMessageType messageType, object loggedObject, Exception exception)
        {
            foreach (ILogger logger in _observingLoggers)
            {
                // The same numeric filter applies as in the other overloads.
                if ((int)messageType >= (int)_loggingDetail)
                    logger.LogMessage(message, messageType, loggedObject, exception);
            }
        }

        #endregion
    }
    
}
