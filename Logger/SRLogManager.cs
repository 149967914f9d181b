/*
 * Gives every caller one shared logger, built once when the class is first used, that forwards
 * each ISRLog call unchanged to a log4net logger named SafetyRally in this assembly's repository.
 */
using System;
using log4net;

namespace SafetyRally.Logger
{
    /// <summary>
    /// Hands out the common logger, which passes each call on to log4net.
    /// </summary>
    public static class SRLogManager
    {
        /// <summary>
        /// Created once in the static initializer, so every call of GetCommonLogger returns this
        /// same instance.
        /// </summary>
        private static readonly ISRLog commonLogger = new SRLog(LogManager.GetLogger(typeof(SRLogManager).Assembly, "SafetyRally"));

        public static ISRLog GetCommonLogger()
        {
            return commonLogger;
        }

        /// <summary>
        /// A private adapter, so callers only ever see ISRLog and never the log4net type; each
        /// method passes its arguments straight to the wrapped logger.
        /// </summary>
        private class SRLog : ISRLog
        {
            private readonly ILog log;

            public SRLog(ILog log)
            {
                this.log = log;
            }

            public void Debug(object message)
            {
                log.Debug(message);
            }

            public void DebugFormat(string format, params object[] args)
            {
                log.DebugFormat(format, args);
            }

            public void Info(object message)
            {
                log.Info(message);
            }

            public void Error(object message)
            {
                log.Error(message);
            }

            public void Error(object message, Exception exception)
            {
                log.Error(message, exception);
            }
        }
    }
}
