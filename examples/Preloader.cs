// Stands in for BepInEx's preloader and, after it, for a game's plug-ins that log.
#:project ../src/RalleRia/RalleRia.csproj
using BepInEx.Logging;
using Mono.Cecil;
using RalleRia;

GotSeqInitializer.Initialize();
foreach (var name in GotSeqInitializer.TargetDLLs)
    GotSeqInitializer.Patch(AssemblyDefinition.ReadAssembly(name));
var source = Logger.CreateLogSource("Preloader");
foreach (var message in args)
    foreach (var level in Enum.GetValues<LogLevel>())
        source.Log(level, message);
foreach (var listener in Logger.Listeners)
    listener.Dispose();
