/*
 * Checks that initializing registers exactly one GotSeqLogListener and that the listener sends
 * BepInEx events to Seq with the right level. Receive stands in for Seq on localhost:5341 while a
 * delegate runs, turning each posted event into its level and rendered text. Both tests share the
 * static Logger.Listeners, so the first test clears it afterwards.
 */
using BepInEx.Logging;
using RalleRia;
using System.Net;
using System.Text.Json;
using WebSocketListenServers;
using Xunit;

public class GotSeqTests
{
    /// <summary>Stands for Seq during send; returns each event's level and message.</summary>
    static List<string> Receive(Action send)
    {
        using var http = new HttpListener();
        http.Prefixes.Add("http://localhost:5341/");
        http.Start();
        var events = new List<string>();
        Task.Run(() =>
        {
            while (true)
            {
                var context = http.GetContext();
                // Each non-empty line of a request body is parsed as one JSON event.
                foreach (var line in new StreamReader(context.Request.InputStream).ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries))
                {
                    var e = JsonDocument.Parse(line).RootElement;
                    var text = e.GetProperty("@mt").GetString();
                    // Fills each {Name} placeholder in @mt with the property of that name, whose
                    // value must be a string.
                    foreach (var p in e.EnumerateObject())
                        text = text.Replace($"{{{p.Name}}}", p.Value.GetString());
                    // An event without @l counts as Information.
                    events.Add((e.TryGetProperty("@l", out var l) ? l.GetString() : "Information") + " " + text);
                }
                context.Response.Close();
            }
        });
        // Events are read as soon as send returns, so send must finish delivering them first.
        send();
        return events;
    }

    [Fact]
    public void InitializeRegistersTheListenerWhoseNoticeReachesSeq()
    {
        Assert.Empty(GotSeqInitializer.TargetDLLs);
        var events = Receive(() =>
        {
            GotSeqInitializer.Initialize();
            Assert.IsType<GotSeqLogListener>(Assert.Single(Logger.Listeners)).Dispose();
        });
        Logger.Listeners.Clear();
        Assert.Equal(["Information [Info:BepinSerilogger] Registered BepinSerilogger"], events);
    }

    [Fact]
    public void ForwardsListedLevelsAndDropsTheRest()
    {
        var source = new ManualLogSource("Game");
        var events = Receive(() =>
        {
            using var listener = new GotSeqLogListener();
            // None and the combined Error|Warning flag are missing from the expected output, so
            // they are dropped, while Message arrives as Information.
            foreach (var level in Enum.GetValues<LogLevel>().Append(LogLevel.Error | LogLevel.Warning))
                listener.LogEvent(source, new LogEventArgs("hi", level));
            // A sender that is not a log source throws.
            Assert.Throws<InvalidCastException>(() => listener.LogEvent("not a source", new LogEventArgs("hi", LogLevel.Info)));
        });
        Assert.Equal(["Fatal [Fatal:Game] hi", "Error [Error:Game] hi", "Warning [Warning:Game] hi",
            "Information [Message:Game] hi", "Information [Info:Game] hi", "Debug [Debug:Game] hi"], events);
    }
}
