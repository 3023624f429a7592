using BelneTro.SotfCommon;
using BepInEx.Logging;
using Sons.Items.Core;
using UnityEngine;

namespace TelleVik
{
    // The recipes the mods add to the game's crafting.
    public static class Recipes
    {
        private const int DefaultTemplate = 455;

        // Marks the item as a crafting material, because the game lays only
        // crafting materials on the mat.
        public static void MarkAsMaterial(string mod, int id)
        {
            ItemData laid = ItemDatabaseManager.ItemById(id);
            if (laid == null)
            {
                ModLog.Once(
                    "material" + id,
                    $"{mod}: ingredient item {id} is not in the game's item database: it cannot be laid on the crafting mat.",
                    LogLevel.Warning
                );
                return;
            }
            // Already a material: nothing to change or log, so repeated calls are cheap and quiet.
            if ((laid._type & Sons.Items.Core.Types.CraftingMaterial) != 0)
            {
                return;
            }
            // Sets only the material flag; the other type flags of the item stay as they were.
            laid._type |= Sons.Items.Core.Types.CraftingMaterial;
            ModLog.Trace(
                $"{mod}: item {id} ({laid._name}) marked as a crafting material: the game lays only those on the mat."
            );
        }
    }
}
