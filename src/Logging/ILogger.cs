using System;

namespace MelteBex.Common.Core.Logging
{
    /// <summary>
    /// Represents an application log object.
    /// </summary>
    public interface ILogger
    {
        /// <summary>
        /// Logs a message to the persistent storage.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="messageType">Type of message.</param>
        void LogMessage(string message, LogMessageType messageType);

        /// <summary>
        /// Logs a message to the persistent storage.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="loggedObject">The logged object.</param>
        void LogMessage(string message, LogMessageType messageType, object loggedObject);

        /// <summary>
        /// Logs a message to the persistent storage.
        /// </summary>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="loggedObject">The logged object.</param>
        /// <param name="exception">The exception.</param>
        void LogMessage(LogMessageType messageType, object loggedObject, Exception exception);

        /// <summary>
        /// Logs a message to the persistent storage.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="loggedObject">The logged object.</param>
        /// <param name="exception">The exception.</param>
        void LogMessage(string message, LogMessageType messageType, object loggedObject, Exception exception);
    }
}
