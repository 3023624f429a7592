using Sons.Inventory;
using Sons.Items.Core;
using System;
using System.IO;
using TelleVik;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;
using Xunit;

// The stand-ins keep static state and the tests capture the console.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelleVik.Tests
{
    // The game's objects on the stand-ins, and the plugin loaded as the loader does.
    internal static class Game
    {
        internal static readonly StringTable Items = new();

        // Loads the plugin with FullLogging as given, runs the calls and
        // returns what went to the console.
        internal static string Run(bool fullLogging, Action calls)
        {
            ItemDatabaseManager._instance = new ItemDatabaseManager();
            LocalizationSettings.StringDatabase = new LocalizedStringDatabase();
            LocalizationSettings.StringDatabase.Tables.Add(ItemUiData.ItemsTableReference, Items);
            LocalizationSettings.SelectedLocale = new Locale { Identifier = new LocaleIdentifier { Code = "en" } };
            Directory.CreateDirectory("BepInEx/config");
            File.WriteAllText($"BepInEx/config/{Plugin.Guid}.cfg", $"[Debug]\nFullLogging = {fullLogging}\n");
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                new Plugin().Load();
                calls();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        // One of the game's own items, in its database.
        internal static ItemData Item(int id)
        {
            var item = new ItemData { name = "Rope", _name = "Rope", _id = id };
            item._uiData._translationKey = "I_Rope";
            ItemDatabaseManager._itemsCache.Add(id, item);
            return item;
        }

        // An on/off list of the backpack, in a scene or a prefab.
        internal static InventoryEnableLayoutGroups OnOff(bool inScene, params InventoryLayoutItemGroup[] places)
        {
            var onOff = new InventoryEnableLayoutGroups { gameObject = new GameObject { scene = new Scene { name = inScene ? "Game" : null } } };
            onOff._layoutGroups.AddRange(places);
            return onOff;
        }
    }
}
