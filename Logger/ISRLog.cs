using System;

namespace SafetyRally.Logger
{
    /// <summary>
    /// The logger that every business and data class writes to.
    /// </summary>
    public interface ISRLog
    {
        void Debug(object message);
        void DebugFormat(string format, params object[] args);
        void Info(object message);
        void Error(object message);
        void Error(object message, Exception exception);
    }
}
