// Stand-in for BepInEx's logging, the host, which no registry serves; in a game the real BepInEx.dll takes its place.
using System;
using System.Collections.Generic;

namespace BepInEx.Logging
{
    [Flags]
    public enum LogLevel { None = 0, Fatal = 1, Error = 2, Warning = 4, Message = 8, Info = 16, Debug = 32 }

    public class LogEventArgs
    {
        public LogEventArgs(object data, LogLevel level) { Data = data; Level = level; }
        public object Data { get; }
        public LogLevel Level { get; }
    }

    public interface ILogSource
    {
        string SourceName { get; }
    }

    public interface ILogListener : IDisposable
    {
        void LogEvent(object sender, LogEventArgs eventArgs);
    }

    public class ManualLogSource : ILogSource
    {
        public ManualLogSource(string sourceName) { SourceName = sourceName; }
        public string SourceName { get; }

        public void Log(LogLevel level, object data)
        {
            foreach (var listener in Logger.Listeners)
                listener.LogEvent(this, new LogEventArgs(data, level));
        }

        public void LogInfo(object data) { Log(LogLevel.Info, data); }
    }

    public static class Logger
    {
        public static ICollection<ILogListener> Listeners { get; } = new List<ILogListener>();
        /// <summary>
        /// Real BepInEx also adds the new source to Logger.Sources; this stub only constructs it.
        /// </summary>
        public static ManualLogSource CreateLogSource(string sourceName) => new ManualLogSource(sourceName);
    }
}
