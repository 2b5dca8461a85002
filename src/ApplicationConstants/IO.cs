using System;

namespace MelteBex.Common.Core.ApplicationConstants
{
    /// <summary>
    /// Common file path settings.
    /// </summary>
    public static class IO
    {
        /// <summary>
        /// The application data folder path under the common application data folder.
        /// </summary>
        public static readonly string ApplicationProgramDataFolder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "BrivoRix Ltd\\MelteBex");

    }
}
