// Stand-in for the maker's CommonUtils library: a logger that writes the level and message to standard error.
using System;

namespace CommonUtils.OsDebugLog
{
    public enum LogLevel
    {
        Error
    }

    public class Logger : ILogger
    {
        #region Public Properties

        public static Logger Instance { get; } = new Logger();

        #endregion Public Properties

        #region Public Methods

        public void Log(LogLevel level, string message)
        {
            Console.Error.WriteLine($"{level}: {message}");
        }

        #endregion Public Methods
    }
}
