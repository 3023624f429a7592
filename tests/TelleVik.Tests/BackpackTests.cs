/*
 * Checks Backpack.JoinLists, which is expected to append a mod's copies of a backpack place to
 * each list holding the template: the player's two cutscene lists and the on/off lists whose
 * object lies in a scene. Each test builds lists with Game.OnOff, then calls JoinLists inside
 * Game.Run, which loads the plugin and captures the console. The second test joins twice to show
 * that copies carrying the prefix are replaced rather than stacked. The third shows the warning
 * given when no list holds the template.
 */
using Sons.Cutscenes;
using Sons.Inventory;
using System.Collections.Generic;
using TheForest.Items.Inventory;
using Xunit;

namespace TelleVik.Tests
{
    public class BackpackTests
    {
        [Fact]
        public void JoinListsAddsThePlacesToEveryListOfTheBackpack()
        {
            var template = new InventoryLayoutItemGroup { name = "Place" };
            var cutscene = new InventoryCutscene { _inventoryLayoutItemGroups = { template }, _creativeModeLayoutItemGroups = { template } };
            // Passing true gives the on/off list a scene name, so it counts as being in a scene.
            var onOff = Game.OnOff(true, template);
            var ours = new List<InventoryLayoutItemGroup> { new() { name = "Mod_Place" } };
            int changed = 0;
            Game.Run(false, () => changed = Backpack.JoinLists("Mod", new PlayerInventory { _inventoryCutscene = cutscene }, template, ours, "Mod_"));

            // The expected 3 is two cutscene lists plus one on/off list.
            Assert.Equal(3, changed);
            Assert.Equal(new[] { template, ours[0] }, cutscene._inventoryLayoutItemGroups);
            Assert.Equal(new[] { template, ours[0] }, cutscene._creativeModeLayoutItemGroups);
            Assert.Equal(new[] { template, ours[0] }, onOff._layoutGroups);
        }

        [Fact]
        public void JoinListsAgainReplacesOldCopiesAndLeavesOtherListsAlone()
        {
            var template = new InventoryLayoutItemGroup { name = "Place" };
            var other = new InventoryLayoutItemGroup { name = "Other" };
            var onOff = Game.OnOff(true, template, null, other);
            // This list's scene name is null, so Scene.IsValid is false and the list is left as it
            // was even though it holds the template.
            var prefab = Game.OnOff(false, template);
            var unrelated = Game.OnOff(true, other);
            var first = new InventoryLayoutItemGroup { name = "Mod_Place" };
            // Both copies carry the "Mod_" prefix, so the second call treats first as an old copy
            // and swaps it out.
            var second = new InventoryLayoutItemGroup { name = "Mod_Place" };
            Game.Run(false, () =>
            {
                // With a null inventory no cutscene can be reached, so only the on/off lists take
                // part.
                Backpack.JoinLists("Mod", null, template, new List<InventoryLayoutItemGroup> { first }, "Mod_");
                // The null entry in the mod's list is expected to be skipped and not added.
                Backpack.JoinLists("Mod", null, template, new List<InventoryLayoutItemGroup> { second, null }, "Mod_");
            });

            Assert.Equal(new[] { template, other, second }, onOff._layoutGroups);
            Assert.Equal(new[] { template }, prefab._layoutGroups);
            Assert.Equal(new[] { other }, unrelated._layoutGroups);
        }

        [Fact]
        public void JoinListsWarnsWhenTheTemplateIsInNoList()
        {
            var ours = new List<InventoryLayoutItemGroup> { new() { name = "Mod_Lost" } };
            int changed = -1;
            // A fresh PlayerInventory has no cutscene, and "Lost" is in no list, so nothing can be
            // joined.
            string output = Game.Run(false, () => changed = Backpack.JoinLists("Mod", new PlayerInventory(), new() { name = "Lost" }, ours, "Mod_"));

            Assert.Equal(0, changed);
            Assert.Contains("[Warning: TelleVik] Mod: backpack lists: cutscene not found, 0 on/off list(s) holding Lost;", output);
            Assert.Contains("Nothing joined: the template is in none of the game's backpack lists.", output);
        }
    }
}
