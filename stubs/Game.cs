// A plain stand-in for the game's own classes, which can't be had here: only
// the fields and constants TelleVik uses, written from those callers.
namespace Sons.Items.Core
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    [Flags]
    public enum Types
    {
        CraftingMaterial = 8
    }

    [Serializable]
    public class ItemUiData
    {
        public const string ItemsTableReference = "Items";
        public const string PluralTranslationKeySuffix = "_Plural";
        public const string DescriptionTranslationKeySuffix = "_Description";

        public int _itemId;
        public string _translationKey;
        public bool _hasDescription;
        public string _title;
    }

    public class ItemData : UnityEngine.Object
    {
        public string _name;
        public string _editorName;
        public int _id;
        public Types _type;
        public ItemUiData _uiData = new();
    }

    public class ItemDatabaseManager : UnityEngine.Object
    {
        public static ItemDatabaseManager _instance;
        public static Dictionary<int, ItemData> _itemsCache = new();
        public Il2CppSystem.Collections.Generic.List<ItemData> _itemDataList = new();

        public static ItemData ItemById(int id) => _itemsCache.TryGetValue(id, out ItemData data) ? data : null;
    }
}

namespace Sons.Inventory
{
    using UnityEngine;

    public class InventoryLayoutItemGroup : Component
    {
    }

    public class InventoryEnableLayoutGroups : Component
    {
        public Il2CppSystem.Collections.Generic.List<InventoryLayoutItemGroup> _layoutGroups = new();
    }
}

namespace Sons.Cutscenes
{
    using Sons.Inventory;

    public class InventoryCutscene
    {
        public Il2CppSystem.Collections.Generic.List<InventoryLayoutItemGroup> _inventoryLayoutItemGroups = new();
        public Il2CppSystem.Collections.Generic.List<InventoryLayoutItemGroup> _creativeModeLayoutItemGroups = new();
    }
}

namespace TheForest.Items.Inventory
{
    using Sons.Cutscenes;

    public class PlayerInventory
    {
        public InventoryCutscene _inventoryCutscene;
    }
}
