/*
 * Registers the library with BepInEx; Load keeps the plugin's log source and binds the FullLogging
 * switch, then hands both to ModLog, which Trace, Changed and Once use from then on.
 */
namespace TelleVik
{
    // Shared by the BelneTro mods: everything is added at runtime, and none of
    // the game's assets are replaced.
    using BepInEx;
    using BepInEx.Configuration;
    using BepInEx.Logging;
    using BepInEx.Unity.IL2CPP;

    [BepInPlugin(Guid, "TelleVik", Version)]
    public class Plugin : BasePlugin
    {
        public const string Guid = "galteno.sotf.tellevik";
        internal const string Version = "0.1.3";
        internal static ManualLogSource Logger;
        internal static ConfigEntry<bool> FullLogging;

        public override void Load()
        {
            // Backpack, GameItems and Recipes write their warnings and errors through this field.
            Logger = Log;
            FullLogging = Config.Bind(
                "Debug",
                "FullLogging",
                false,
                "True = the BepInEx log gets every item, text, recipe and backpack place added through this library, with the mod that asked."
                    + " False = only loading, version and errors."
            );
            // ModLog reads the FullLogging value on each Trace or Changed call, so this has to run
            // before them.
            BelneTro.SotfCommon.ModLog.Init(Logger, FullLogging);

            Logger.LogInfo($"TelleVik {Version} loaded.");
        }
    }
}
