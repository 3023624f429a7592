namespace BelneTro.SotfCommon {
    // Debug logging shared by the mods.
    //
    // All of it is ONE switch, FullLogging in the BepInEx config (default
    // false). When it is false, only errors and real problems are logged.
    // When it is true, the detail also goes to the BepInEx console.
    //
    // Call Init once at startup with BepInEx's Logger and that config entry.
    using BepInEx.Configuration;
    using BepInEx.Logging;
    using System.Collections.Generic;

    internal static class ModLog {
        /// <summary>
        /// Keys already logged by Once; a key added here is never removed, so each key prints at
        /// most once per run.
        /// </summary>
        private static readonly HashSet<string> _once = new();

        // Last state written for each {id, what}: a text rebuilt with the same
        // result stays quiet.
        private static readonly Dictionary<(int, string), int> _state = new();

        /// <summary>
        /// Null until Init runs; every logging call before Init throws on it.
        /// </summary>
        private static ManualLogSource _log;
        private static ConfigEntry<bool> _full;

        internal static void Init(ManualLogSource log, ConfigEntry<bool> full) {
            _log = log;
            _full = full;
        }

        // True when the detail is wanted.
        internal static bool Full => _full.Value;

        // The detail goes to the BepInEx console.
        internal static void Trace(string message) {
            if (_full.Value) _log.LogInfo(message);
        }

        // The same text cannot go out twice: true only when we should print.
        internal static bool Changed(int id, string what, int state) {
            // With FullLogging off nothing is recorded, so the first call after switching it on
            // still prints.
            if (!_full.Value || _state.TryGetValue((id, what), out int old) && old == state) return false;
            // Only a new or different state reaches here, so a repeat of the same state returns
            // false next time.
            _state[(id, what)] = state;
            return true;
        }

        // Logs the message once per key, whatever FullLogging says.
        internal static void Once(
            string key, string message, LogLevel level = LogLevel.Info
        ) {
            // HashSet.Add returns false for a key already seen, which keeps the message to one
            // line per key.
            if (_once.Add(key)) _log.Log(level, message);
        }
    }
}
