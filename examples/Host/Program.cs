// Plays the loader's and the game's part on the stand-ins in stubs/, then
// calls each of TelleVik's jobs once, as a mod would.
using Sons.Cutscenes;
using Sons.Inventory;
using Sons.Items.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using TelleVik;
using TheForest.Items.Inventory;
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;

// The game's part: the item database, the Items text table and the backpack lists.
var template = new ItemData { name = "Rope", _name = "Rope", _id = 403 };
// The translation key is set on the template because GameItems.Add builds the copy's key from it;
// the tests show a template key of "I_Rope" with the name "Hook" giving "I_Hook".
template._uiData._translationKey = "I_Rope";
// The template goes into both the static _itemsCache, which ItemById reads, and the instance's
// _itemDataList, because GameItems.Add is tested to put its copy into both.
ItemDatabaseManager._instance = new ItemDatabaseManager();
ItemDatabaseManager._itemsCache.Add(template._id, template);
ItemDatabaseManager._instance._itemDataList.Add(template);
var table = new StringTable();
LocalizationSettings.StringDatabase = new LocalizedStringDatabase();
// The table is registered under ItemUiData.ItemsTableReference because GetTable looks tables up by
// that name and returns null for any other name.
LocalizationSettings.StringDatabase.Tables.Add(ItemUiData.ItemsTableReference, table);
// The locale code "en" is what GameItems.Language prints at the end.
LocalizationSettings.SelectedLocale = new Locale { Identifier = new LocaleIdentifier { Code = "en" } };
var place = new InventoryLayoutItemGroup { name = "RopePlace" };
var cutscene = new InventoryCutscene();
var inventory = new PlayerInventory { _inventoryCutscene = cutscene };
// A named scene makes Scene.IsValid true, so this on/off list counts as one in a scene; the prefab
// below keeps a default scene whose name is null.
var inScene = new InventoryEnableLayoutGroups { gameObject = new GameObject { scene = new Scene { name = "Game" } } };
var prefab = new InventoryEnableLayoutGroups { gameObject = new GameObject() };
// All four backpack lists start out holding the same place, so JoinLists has the template to find
// in each of them.
foreach (var list in new[] { cutscene._inventoryLayoutItemGroups, cutscene._creativeModeLayoutItemGroups, inScene._layoutGroups, prefab._layoutGroups })
{
    list.Add(place);
}

// The loader's part.
new Plugin().Load();

// A mod's part.
ItemData item = GameItems.Add("ExampleMod", 7001, template, "ClimbingRope");
Console.WriteLine($"GameItems.Add: {item._id} {item._name}");
Console.WriteLine($"GameItems.SetTexts: {GameItems.SetTexts(item, "Climbing rope", "Climbing ropes", "A rope to climb with.")}");
string key = item._uiData._translationKey;
Console.WriteLine($"Texts: {table[key]} / {table[key + ItemUiData.PluralTranslationKeySuffix]} / {table[key + ItemUiData.DescriptionTranslationKeySuffix]}");
// The template's _type is 0, so adding the flag gives 8, which prints as CraftingMaterial.
Recipes.MarkAsMaterial("ExampleMod", item._id);
Console.WriteLine($"Recipes.MarkAsMaterial: type {item._type}");
// Instantiate shares the place's object references, and the "ExampleMod_" name is the prefix that
// JoinLists uses to recognise its earlier copies.
InventoryLayoutItemGroup copy = UnityEngine.Object.Instantiate(place);
copy.name = "ExampleMod_RopePlace";
var ours = new List<InventoryLayoutItemGroup> { copy };
// BackpackTests expects 3 here: the two cutscene lists and the list in a scene, while the prefab's
// list is expected to stay unchanged.
Console.WriteLine($"Backpack.JoinLists: {Backpack.JoinLists("ExampleMod", inventory, place, ours, "ExampleMod_")}");
Console.WriteLine($"Cutscene: {Names(cutscene._inventoryLayoutItemGroups)}");
Console.WriteLine($"Creative mode: {Names(cutscene._creativeModeLayoutItemGroups)}");
Console.WriteLine($"On/off in a scene: {Names(inScene._layoutGroups)}");
Console.WriteLine($"On/off prefab: {Names(prefab._layoutGroups)}");
Console.WriteLine($"GameItems.Language: {GameItems.Language}");

static string Names(IEnumerable<InventoryLayoutItemGroup> list) => string.Join(", ", list.Select(place => place.name));
