// A plain stand-in for the engine, Unity, its Localization package and the
// IL2CPP lists, which can't be had here: only what TelleVik calls, written
// from those callers.
namespace UnityEngine
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    public enum HideFlags
    {
        DontUnloadUnusedAsset = 32
    }

    public class Object
    {
        // Every object made so far, in a scene or not.
        internal static readonly List<Object> All = new();
        private static readonly MethodInfo Clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        public Object()
        {
            All.Add(this);
        }

        public string name;
        public HideFlags hideFlags;

        // Copies the object and the serialized data it holds; other objects it
        // points at are shared, not copied.
        public static T Instantiate<T>(T original) where T : Object
        {
            T copy = (T)Copy(original);
            All.Add(copy);
            return copy;
        }

        private static object Copy(object original)
        {
            object copy = Clone.Invoke(original, null);
            foreach (FieldInfo field in original.GetType().GetFields())
            {
                Type type = field.FieldType;
                if (type.IsClass && type.IsSerializable && type != typeof(string) && !typeof(Object).IsAssignableFrom(type) && field.GetValue(original) is object value)
                {
                    field.SetValue(copy, Copy(value));
                }
            }
            return copy;
        }
    }

    public static class Resources
    {
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.All.OfType<T>().ToArray();
    }

    // A default scene, as a prefab's, is not valid.
    public struct Scene
    {
        public string name;

        public bool IsValid() => name != null;
    }

    public class GameObject : Object
    {
        public Scene scene;
    }

    public class Component : Object
    {
        public GameObject gameObject;
    }
}

namespace UnityEngine.Localization
{
    public struct LocaleIdentifier
    {
        public string Code;
    }

    public class Locale
    {
        public LocaleIdentifier Identifier;
    }
}

namespace UnityEngine.Localization.Tables
{
    using System.Collections.Generic;

    // Keeps each text under its key.
    public class StringTable : Dictionary<string, string>
    {
        public void AddEntry(string key, string localized) => this[key] = localized;
    }
}

namespace UnityEngine.Localization.Settings
{
    using System.Collections.Generic;
    using UnityEngine.Localization.Tables;

    public static class LocalizationSettings
    {
        public static LocalizedStringDatabase StringDatabase { get; set; }
        public static Locale SelectedLocale { get; set; }
    }

    public class LocalizedStringDatabase
    {
        // The loaded tables by name.
        public Dictionary<string, StringTable> Tables = new();

        // Null while the table is not loaded.
        public StringTable GetTable(string tableReference, Locale locale) =>
            Tables.TryGetValue(tableReference, out StringTable table) ? table : null;
    }
}

namespace Il2CppSystem.Collections.Generic
{
    public class List<T> : System.Collections.Generic.List<T>
    {
    }
}
