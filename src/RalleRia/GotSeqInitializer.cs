/*
 * Registers a listener that forwards BepInEx log events to Seq, using the preloader patcher shape:
 * an empty target list and a no-op Patch, so only Initialize does any work. It also declares
 * delegate types for hook callbacks that take the original call plus its instance and arguments.
 */
using BepInEx.Logging;
using Mono.Cecil;
using System.Collections.Generic;
using System.Linq;
using WebSocketListenServers;

namespace RalleRia
{
    using TargetDLL = System.String;

    public class GotSeqInitializer
    {
        public static IEnumerable<TargetDLL> TargetDLLs => Enumerable.Empty<TargetDLL>();
        public static void Patch(AssemblyDefinition assembly) { }
        public static void Initialize()
        {
            var manualLogSource = Logger.CreateLogSource("BepinSerilogger");
            // The listener is added before logging, so the info line below is already forwarded to
            // Seq.
            Logger.Listeners.Add(new GotSeqLogListener());
            manualLogSource.LogInfo("Registered BepinSerilogger");
        }
    }

    public delegate void Hook(MethodCall orig);
    public delegate void Hook<T>(MethodCall<T> orig, T self);
    public delegate void Hook<T, T1>(MethodCall<T, T1> orig, T self, T1 arg0);
    public delegate void MethodCall();
    public delegate void MethodCall<T>(T self);
    public delegate void MethodCall<T, T1>(T self, T1 arg0);
    public delegate void MethodCall<T, T1, T2>(T self, T1 arg0, T2 arg1);
    public delegate void MethodCall<T, T1, T2, T3>(T self, T1 arg0, T2 arg1, T3 arg2);
}
