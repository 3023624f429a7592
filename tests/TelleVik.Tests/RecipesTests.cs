/*
 * Checks Recipes.MarkAsMaterial, which adds the CraftingMaterial flag to the _type of the item
 * with the given id and warns when that id is not in the item database. Each id is passed twice to
 * show that both the detail line and the warning come only once.
 */
using Sons.Items.Core;
using System.Text.RegularExpressions;
using Xunit;

namespace TelleVik.Tests
{
    public class RecipesTests
    {
        [Fact]
        public void MarkAsMaterialAddsTheFlagOnceAndKeepsTheOthers()
        {
            ItemData item = Game.Item(3001);
            item._type = (Types)1;
            string output = Game.Run(true, () =>
            {
                Recipes.MarkAsMaterial("Mod", 3001);
                Recipes.MarkAsMaterial("Mod", 3001);
            });

            // Flag 1 is kept and 8 is added, giving 9.
            Assert.Equal((Types)1 | Types.CraftingMaterial, item._type);
            Assert.Single(Regex.Matches(output, "item 3001 .* marked as a crafting material"));
        }

        [Fact]
        public void MarkAsMaterialWarnsOncePerMissingId()
        {
            string output = Game.Run(false, () =>
            {
                Recipes.MarkAsMaterial("Mod", 3101);
                Recipes.MarkAsMaterial("Mod", 3101);
                // A different missing id still gets its own warning.
                Recipes.MarkAsMaterial("Mod", 3102);
            });

            Assert.Single(Regex.Matches(output, @"\[Warning: TelleVik\] Mod: ingredient item 3101 is not in the game's item database"));
            Assert.Contains("ingredient item 3102 is not", output);
        }
    }
}
