/*
 * Checks that the Debug FullLogging value, which Game.Run writes into the plugin's config file,
 * decides how much reaches the console. The loaded line and errors appear either way, while the
 * crafting-material detail appears only when FullLogging is true.
 */
using Sons.Items.Core;
using Xunit;

namespace TelleVik.Tests
{
    public class PluginTests
    {
        [Fact]
        public void FullLoggingFromTheConfigLetsTheDetailOut()
        {
            string on = Game.Run(true, () => Recipes.MarkAsMaterial("Mod", Game.Item(1001)._id));
            Assert.Contains("[Info: TelleVik] TelleVik 0.1.3 loaded.", on);
            Assert.Contains("Mod: item 1001 (Rope) marked as a crafting material", on);

            string off = Game.Run(false, () =>
            {
                Recipes.MarkAsMaterial("Mod", Game.Item(1002)._id);
                GameItems.Add("Mod", 1003, null, "Hook");
            });
            Assert.Contains("TelleVik 0.1.3 loaded.", off);
            Assert.DoesNotContain("marked as a crafting material", off);
            Assert.Contains("[Error: TelleVik] Mod: item Hook (1003) not added: no template item.", off);
        }
    }
}
