/*
 * Checks GameItems: Add copies a template item under a new id and name into the item cache and
 * database list, SetTexts writes the title, plural and description into the Items string table,
 * and Language reports the selected locale's code. Templates come from Game.Item, which adds them
 * to the static _itemsCache with Dictionary.Add. That cache is not cleared between tests, so each
 * test uses its own id range (2001, 2101, and so on) to avoid duplicate keys. The calls run inside
 * Game.Run so that their log lines can be asserted.
 */
using Sons.Items.Core;
using System.Text.RegularExpressions;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;
using Xunit;

namespace TelleVik.Tests
{
    public class GameItemsTests
    {
        [Fact]
        public void AddCopiesTheTemplateUnderTheNewIdAndName()
        {
            ItemData template = Game.Item(2001);
            ItemData item = null;
            Game.Run(false, () => item = GameItems.Add("Mod", 2002, template, "Hook"));

            Assert.Same(item, ItemDatabaseManager._itemsCache[2002]);
            Assert.Contains(item, ItemDatabaseManager._instance._itemDataList);
            // The name "Hook" replaces the name part of the template key "I_Rope", giving
            // "I_Hook", and the new id 2002 lands in both _id and _uiData._itemId.
            Assert.Equal(("Hook", "Hook", 2002, 2002, "I_Hook"), (item.name, item._name, item._id, item._uiData._itemId, item._uiData._translationKey));
            // The template keeps id 2001, _itemId 0 and "I_Rope", so the copy's _uiData must be an
            // object of its own.
            Assert.Equal((2001, 0, "I_Rope"), (template._id, template._uiData._itemId, template._uiData._translationKey));
        }

        [Fact]
        public void AddRefusesWithAnError()
        {
            ItemData template = Game.Item(2101);
            string output = Game.Run(false, () =>
            {
                Assert.Null(GameItems.Add("Mod", 2102, null, "Null"));
                // The first use of 2103 succeeds, so the next Add with that id can name "First" as
                // the owner.
                Assert.NotNull(GameItems.Add("First", 2103, template, "Hook"));
                Assert.Null(GameItems.Add("Second", 2103, template, "Net"));
                // Id 2101 belongs to the template, which Game.Item put into the cache without
                // TelleVik, so the refusal message differs from the one naming an owner.
                Assert.Null(GameItems.Add("Second", 2101, template, "Line"));
                ItemDatabaseManager._instance = null;
                Assert.Null(GameItems.Add("Mod", 2104, template, "Early"));
            });

            Assert.Contains("Mod: item Null (2102) not added: no template item.", output);
            Assert.Contains("Second: item id 2103 for Net is already used by First: not added.", output);
            Assert.Contains("Second: item id 2101 for Line is already used by the game or a mod without TelleVik", output);
            Assert.Contains("Mod: item Early (2104) not added: the game's item database is not ready.", output);
            Assert.Equal("Hook", ItemDatabaseManager._itemsCache[2103]._name);
            Assert.False(ItemDatabaseManager._itemsCache.ContainsKey(2104));
        }

        [Fact]
        public void SetTextsPutsTheTextsUnderTheItemsKeys()
        {
            ItemData item = null;
            bool set = false;
            Game.Run(false, () =>
            {
                // The template key "I_Rope" with the name "Net" gives the key "I_Net" checked
                // below.
                item = GameItems.Add("Mod", 2202, Game.Item(2201), "Net");
                set = GameItems.SetTexts(item, "Fish net", "Fish nets", "Catches fish.");
            });

            Assert.True(set);
            Assert.Equal("Fish net", Game.Items["I_Net"]);
            Assert.Equal("Fish nets", Game.Items["I_Net" + ItemUiData.PluralTranslationKeySuffix]);
            Assert.Equal("Catches fish.", Game.Items["I_Net" + ItemUiData.DescriptionTranslationKeySuffix]);
            // The singular text also becomes _title, and a non-empty description sets
            // _hasDescription.
            Assert.Equal(("Fish net", true), (item._uiData._title, item._uiData._hasDescription));
        }

        [Fact]
        public void SetTextsWaitsForTheTableAndLogsOnlyChanges()
        {
            ItemData item = Game.Item(2301);
            // FullLogging is on here so that the info lines about set texts reach the output.
            string output = Game.Run(true, () =>
            {
                // A null item has no id, so the message shows item 0.
                Assert.False(GameItems.SetTexts(null, "Axe", "Axes", "Cuts."));
                // A database without the Items table makes GetTable return null, so SetTexts
                // returns false.
                LocalizationSettings.StringDatabase = new LocalizedStringDatabase();
                Assert.False(GameItems.SetTexts(item, "Axe", "Axes", "Cuts."));
                Assert.False(GameItems.SetTexts(item, "Axe", "Axes", "Cuts."));
                LocalizationSettings.StringDatabase.Tables.Add(ItemUiData.ItemsTableReference, Game.Items);
                Assert.True(GameItems.SetTexts(item, "Axe", "Axes", "Cuts."));
                Assert.True(GameItems.SetTexts(item, "Axe", "Axes", "Cuts."));
                Assert.True(GameItems.SetTexts(item, "Old axe", "Old axes", ""));
            });

            Assert.Contains("Item 0 Axe: texts not set yet: no item given.", output);
            Assert.Single(Regex.Matches(output, "Item 2301 Axe: texts not set yet: the game's Items text table is not loaded"));
            Assert.Single(Regex.Matches(output, @"Item 2301 Axe: texts set in the game's Items table \(en\)"));
            Assert.Contains("Item 2301 Old axe: texts set", output);
            Assert.False(item._uiData._hasDescription);
        }

        [Fact]
        public void LanguageIsTheSelectedLocalesCode()
        {
            Game.Run(false, () => { });
            // Language is read straight from the selected locale, so a change made after Run is
            // seen at once.
            LocalizationSettings.SelectedLocale = new Locale { Identifier = new LocaleIdentifier { Code = "nb" } };
            Assert.Equal("nb", GameItems.Language);
            LocalizationSettings.SelectedLocale = null;
            Assert.Null(GameItems.Language);
        }
    }
}
