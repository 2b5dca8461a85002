namespace MelteBex.Common.Core.Logging
{
    /// <summary>
    /// Defines the log detail level settings.
    /// </summary>
    public enum LogDetailLevel
    {
        /// <summary>
        /// Logs messages tagged as Debug, Information, Warning and Error.
        /// </summary>
        Debug,

        /// <summary>
        /// Logs messages tagged as Information, Warning and Error.
        /// </summary>
        Verbose,

        /// <summary>
        /// Logs messages tagged as Warning and Error.
        /// </summary>
        Standard
    }

    /// <summary>
    /// Defines the logged message types.
    /// </summary>
    public enum LogMessageType
    {
        /// <summary>
        /// A debug type message - only logged in "Debug" logging level.
        /// </summary>
        Debug,

        /// <summary>
        /// A general information message - not critical but useful to know.
        /// </summary>
        Information,

        /// <summary>
        /// A warning - not critical but probably worth doing something about.
        /// </summary>
        Warning,

        /// <summary>
        /// An error that may or may not have a serious effect.
        /// </summary>
        Error
    }
}
