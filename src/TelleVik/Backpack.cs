namespace TelleVik
{
    using BelneTro.SotfCommon;
    using Sons.Cutscenes;
    using Sons.Inventory;
    using System.Collections.Generic;
    using TheForest.Items.Inventory;
    using UnityEngine;
    using Object = UnityEngine.Object;

    // The BACKPACK layouts. The game keeps every layout of the backpack in
    // lists, and the layouts it shows come from those lists. A new place made
    // from the game's own group is not in any list, so it is never shown.
    // These are the lists it has to join.
    public static class Backpack
    {
        public static int JoinLists(
            string mod,
            PlayerInventory inventory,
            InventoryLayoutItemGroup template,
            IList<InventoryLayoutItemGroup> ours,
            string copyPrefix
        )
        {
            // A missing inventory or cutscene skips only the two cutscene lists; the on/off lists
            // are still searched.
            InventoryCutscene cutscene = inventory != null ? inventory._inventoryCutscene : null;
            int dropped = 0, changed = 0;

            // The two lists of the backpack's cutscene.
            changed +=
                Join(cutscene != null ? cutscene._inventoryLayoutItemGroups : null, template, ours, copyPrefix, ref dropped)
                + Join(cutscene != null ? cutscene._creativeModeLayoutItemGroups : null, template, ours, copyPrefix, ref dropped);

            // The on/off lists, counted only when they are in a valid scene.
            int onOffLists = 0;
            // FindObjectsOfTypeAll also returns prefabs and assets that live in no scene; those
            // are skipped below.
            foreach (InventoryEnableLayoutGroups onOff in Resources.FindObjectsOfTypeAll<InventoryEnableLayoutGroups>())
            {
                if (!onOff.gameObject.scene.IsValid())
                {
                    continue;
                }

                // Join returns 0 when this list does not hold the template, so unrelated lists are
                // left untouched.
                int added = Join(onOff._layoutGroups, template, ours, copyPrefix, ref dropped);
                if (added > 0)
                {
                    onOffLists++;
                }
                changed += added;
            }

            string message =
                $"{mod}: backpack lists: cutscene {(cutscene != null ? $"found ({cutscene._inventoryLayoutItemGroups?.Count ?? 0} places)" : "not found")}, "
                + $"{onOffLists} on/off list(s) holding {template?.name}; "
                + $"{changed} entr(ies) added for {ours.Count} place(s), {dropped} old or dead entr(ies) dropped.";
            // Zero joined while places exist means the template was found in no list, so the
            // places stay hidden; that is a warning even with FullLogging off.
            if (changed == 0 && ours.Count > 0)
            {
                Plugin.Logger.LogWarning(
                    message + " Nothing joined: the template is in none of the game's backpack lists."
                );
            }
            else
            {
                ModLog.Trace(message);
            }
            return changed;
        }

        // Drops the mod's old and dead copies, then adds the places to that
        // list. Returns 0 if the template is not there, because then the list
        // is not part of the backpack.
        private static int Join(
            Il2CppSystem.Collections.Generic.List<InventoryLayoutItemGroup> list,
            InventoryLayoutItemGroup template,
            IList<InventoryLayoutItemGroup> ours,
            string copyPrefix,
            ref int dropped
        )
        {
            if (list == null || template == null || !list.Contains(template))
            {
                return 0;
            }

            // Walks backwards so RemoveAt does not shift entries still to be checked.
            for (int i = list.Count - 1; i >= 0; i--)
            {
                // Copies from an earlier call carry copyPrefix; dropping them first keeps repeated
                // calls from adding duplicates.
                if (list[i] == null || list[i].name.StartsWith(copyPrefix))
                {
                    list.RemoveAt(i);
                    dropped++;
                }
            }

            foreach (InventoryLayoutItemGroup place in ours)
            {
                if (place != null)
                {
                    list.Add(place);
                }
            }
            // Counts every entry of ours, null ones included, so this can exceed the entries
            // actually added.
            return ours.Count;
        }
    }
}
