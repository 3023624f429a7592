namespace TelleVik
{
    using BelneTro.SotfCommon;
    using Sons.Items.Core;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Localization.Settings;
    using Object = UnityEngine.Object;

    // The mod's own items, next to the game's.
    public static class GameItems
    {
        // id -> the first mod that claimed it.
        private static readonly Dictionary<int, string> Owners = new();

        /// <summary>
        /// The static caches below are used directly, so nothing may be added before the database
        /// instance exists.
        /// </summary>
        public static bool Ready => ItemDatabaseManager._instance != null;

        // Adds a copy of the template under the given id and name to the
        // game's item database. Returns null if that cannot be done.
        public static ItemData Add(string mod, int id, ItemData template, string name)
        {
            if (!Ready || template == null)
            {
                Plugin.Logger.LogError(
                    $"{mod}: item {name} ({id}) not added: {(template == null ? "no template item" : "the game's item database is not ready")}."
                );
                return null;
            }
            // An id already in the cache keeps its first item; Owners names the mod only when the
            // first claim came through this class.
            if (ItemDatabaseManager._itemsCache.ContainsKey(id))
            {
                Plugin.Logger.LogError(
                    $"{mod}: item id {id} for {name} is already used by {(Owners.TryGetValue(id, out string owner) ? owner : "the game or a mod without TelleVik")}: not added."
                );
                return null;
            }

            // Instantiate copies the template, so changes below leave the game's own item as it
            // was.
            ItemData data = Object.Instantiate(template);
            // Keeps the copy from being unloaded by unused-asset cleanup, since no scene
            // references it.
            data.hideFlags = HideFlags.DontUnloadUnusedAsset;
            data._name = data._editorName = data.name = name;
            data._id = id;
            data._uiData._itemId = id;
            // SetTexts writes under this key, e.g. name "Rope" gives "I_Rope" plus the plural and
            // description suffixes.
            data._uiData._translationKey = "I_" + name;
            // Added to both the id cache and the item list, so lookups by id and listings of all
            // items both see it.
            ItemDatabaseManager._itemsCache.Add(id, data);
            ItemDatabaseManager._instance._itemDataList.Add(data);
            Owners[id] = mod;
            ModLog.Trace(
                $"{mod}: item {id} {name} added (copy of {template._name} {template._id})."
            );
            return data;
        }

        // Adds the item's texts to the game's own Items table, using the
        // game's translation keys. Returns false when no item is given or
        // the table is not loaded yet.
        public static bool SetTexts(ItemData data, string name, string plural, string description)
        {
            var items = LocalizationSettings.StringDatabase?.GetTable(ItemUiData.ItemsTableReference, null);
            if (items == null || data == null)
            {
                int id = data != null ? data._id : 0;
                // State 0 stands for not set, so a retry every frame that keeps failing logs once
                // until the state changes.
                if (ModLog.Changed(id, "texts", 0))
                {
                    ModLog.Trace(
                        $"Item {id} {name}: texts not set yet: {(data == null ? "no item given" : "the game's Items text table is not loaded")}."
                    );
                }
                return false;
            }

            string key = data._uiData._translationKey;
            items.AddEntry(key, name);
            items.AddEntry(key + ItemUiData.PluralTranslationKeySuffix, plural);
            items.AddEntry(key + ItemUiData.DescriptionTranslationKeySuffix, description);
            // An empty or null description turns the description off rather than showing an empty
            // text.
            data._uiData._hasDescription = !string.IsNullOrEmpty(description);
            data._uiData._title = name;
            // State is the name's hash, so setting the same name again stays quiet while a new
            // name logs again.
            if (ModLog.Changed(data._id, "texts", name.GetHashCode()))
            {
                ModLog.Trace(
                    $"Item {data._id} {name}: texts set in the game's Items table ({Language})."
                );
            }
            return true;
        }

        // The language code of the game's current language (null before
        // localization starts).
        public static string Language =>
            LocalizationSettings.SelectedLocale?.Identifier.Code;
    }
}
