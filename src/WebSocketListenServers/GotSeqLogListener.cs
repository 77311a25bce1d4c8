/*
 * Forwards BepInEx log events to a Seq server on the local machine through Serilog, mapping each
 * BepInEx level to the nearest Serilog level. The Serilog logger is built once in the constructor
 * with a Verbose minimum, so Serilog drops nothing by level, and it is released in Dispose.
 */
using BepInEx.Logging;
using Serilog;
using Serilog.Events;

namespace WebSocketListenServers
{
    public class GotSeqLogListener : ILogListener
    {
        Serilog.Core.Logger logger;
        public GotSeqLogListener()
        {
            logger = new LoggerConfiguration().
                MinimumLevel.Verbose().
                WriteTo.
                Seq("http://localhost:5341").
                CreateLogger();
        }

        public void Dispose()
        { logger.Dispose(); }

        public void LogEvent(object sender, LogEventArgs eventArgs)
        {
            // The named holes are filled in order by the level, source name and data arguments of
            // each call below.
            const string template = "[{level}:{source}] {data}";
            // The sender must be an ILogSource; any other sender makes the cast throw.
            var sourceName = ((ILogSource)sender).SourceName;

            // A level that matches no case, such as a combined flag value, is not logged.
            switch (eventArgs.Level)
            {
                case LogLevel.Fatal: logger.Fatal(template, eventArgs.Level, sourceName, eventArgs.Data); break;
                case LogLevel.Error: logger.Error(template, eventArgs.Level, sourceName, eventArgs.Data); break;
                case LogLevel.Warning: logger.Warning(template, eventArgs.Level, sourceName, eventArgs.Data); break;
                case LogLevel.Debug: logger.Debug(template, eventArgs.Level, sourceName, eventArgs.Data); break;
                case LogLevel.Info: logger.Information(template, eventArgs.Level, sourceName, eventArgs.Data); break;
                // Serilog has no level between Warning and Information.
                case LogLevel.Message: logger.Information(template, eventArgs.Level, sourceName, eventArgs.Data); break;
            }
        }
    }
}
