// A plain stand-in for the loader, BepInEx, which can't be had here: only what
// TelleVik calls, written from those callers.
namespace BepInEx
{
    using System;

    [AttributeUsage(AttributeTargets.Class)]
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version)
        {
            GUID = guid;
            Name = name;
        }

        public string GUID { get; }
        public string Name { get; }
    }
}

namespace BepInEx.Unity.IL2CPP
{
    using BepInEx.Configuration;
    using BepInEx.Logging;
    using System.IO;
    using System.Reflection;

    // Gives the plugin what the loader gives it: a log named after the plugin
    // and its config file under BepInEx/config in the current folder.
    public abstract class BasePlugin
    {
        protected BasePlugin()
        {
            BepInPlugin info = GetType().GetCustomAttribute<BepInPlugin>();
            Log = new ManualLogSource(info.Name);
            Config = new ConfigFile(Path.Combine("BepInEx", "config", info.GUID + ".cfg"));
        }

        public ManualLogSource Log { get; }
        public ConfigFile Config { get; }

        public abstract void Load();
    }
}

namespace BepInEx.Configuration
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Linq;

    public class ConfigFile
    {
        private readonly string _path;

        public ConfigFile(string path)
        {
            _path = path;
        }

        // Reads "Key = value" under [Section]; a key the file lacks is written
        // there with its description and default, for the user to change.
        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            var lines = File.Exists(_path) ? File.ReadAllLines(_path).ToList() : new();
            int header = lines.FindIndex(line => line.Trim() == $"[{section}]");
            for (int i = header + 1; header >= 0 && i < lines.Count && !lines[i].TrimStart().StartsWith("["); i++)
            {
                string[] pair = lines[i].Split('=', 2);
                if (pair.Length == 2 && pair[0].Trim() == key)
                {
                    return new ConfigEntry<T> { Value = (T)Convert.ChangeType(pair[1].Trim(), typeof(T), CultureInfo.InvariantCulture) };
                }
            }

            if (header < 0)
            {
                lines.Add($"[{section}]");
                header = lines.Count - 1;
            }
            lines.InsertRange(header + 1, new[] { "", "## " + description, $"{key} = {defaultValue}" });
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllLines(_path, lines);
            return new ConfigEntry<T> { Value = defaultValue };
        }
    }

    public class ConfigEntry<T>
    {
        public T Value { get; set; }
    }
}

namespace BepInEx.Logging
{
    using System;

    public enum LogLevel
    {
        Error,
        Warning,
        Info
    }

    // Writes each line to the console with its level and source.
    public class ManualLogSource
    {
        private readonly string _source;

        public ManualLogSource(string source)
        {
            _source = source;
        }

        public void Log(LogLevel level, object data) => Console.WriteLine($"[{level}: {_source}] {data}");

        public void LogInfo(object data) => Log(LogLevel.Info, data);

        public void LogWarning(object data) => Log(LogLevel.Warning, data);

        public void LogError(object data) => Log(LogLevel.Error, data);
    }
}
