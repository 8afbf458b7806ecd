/*
 * Round-trips TubeBox data through its stores: a .tbc container through Util.SaveTBCFile and
 * LoadTBCFile, the I18N strings across three languages, and the configuration through
 * ConfigManager save and load. It also checks that characters missing from the default font are
 * filtered by Util and FontGlyphSet. Tests that change shared singletons put German and the former
 * bitrate back in finally blocks, and the assembly attribute runs test classes one after another
 * because they all share those singletons.
 */
using System;
using System.IO;
using System.Threading;
using TubeBox.ConfigurationComponent;
using TubeBox.Language;
using TubeBox.ProviderComponent;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TubeBox.Tests
{
    public class ContainerLanguageSettingsTests : UiTest
    {
        [Fact]
        public void TbcContainerSavedAndLoadedKeepsItsEntriesAsPendingWithTheFileAsContainer()
        {
            string file = Path.Combine(Path.GetTempPath(), "Mix Tape.tbc");
            Entry a = new Entry { Provider = EnumProvider.YouTube, ID = "tb-Mammoth_05", Title = "Woolly Jam - Fresh Morning", Duration = "3:25" };
            // A non-ASCII title and a duration of 12:01 check that the file keeps text intact and
            // that 12 * 60 + 1 gives the 721 seconds asserted below.
            Entry b = new Entry { Provider = EnumProvider.MyVideo, ID = "7310001", Title = "Ümlaut – Ça va", Duration = "12:01" };

            Assert.True(Util.SaveTBCFile(file, new[] { a, b }));
            Entry[] loaded = Util.LoadTBCFile(file);

            Assert.Equal(2, loaded.Length);
            Assert.Equal(new[] { a.ToTBCLine(), b.ToTBCLine() }, Array.ConvertAll(loaded, e => e.ToTBCLine()));
            Assert.All(loaded, e => Assert.Equal("Mix Tape", e.ContainerName));
            Assert.All(loaded, e => Assert.Equal(EnumEntryStatus.STATUS_PENDING, e.Status));
            Assert.Equal(721, loaded[1].DurationSec);
            // Saving into a folder that does not exist returns false instead of throwing.
            Assert.False(Util.SaveTBCFile(Path.Combine(Path.GetTempPath(), "no-such-dir", "x.tbc"), new[] { a }));
        }

        [Fact]
        public void LanguageSwitchChangesTextsAndUnknownKeysSayErr()
        {
            try
            {
                I18N.Instance.SetLanguage(EnumLanguage.Deutsch);
                Assert.Equal("Suche nach \"Mammut\" bei YouTube ...", I18N.Instance.GetLocalizedString("Info_StartSearch", "Mammut", "YouTube"));
                Assert.Equal("Wartet", I18N.Instance.GetLocalizedString(EnumEntryStatus.STATUS_IN_QUEUE.ToString()));
                I18N.Instance.SetLanguage(EnumLanguage.English);
                Assert.Equal("Download as MP3", I18N.Instance.GetLocalizedString("tsmiDownload", "MP3"));
                I18N.Instance.SetLanguage(EnumLanguage.Italiano);
                Assert.Equal("Scarica come MP3", I18N.Instance.GetLocalizedString("tsmiDownload", "MP3"));
                Assert.Contains(Environment.NewLine, I18N.Instance.GetLocalizedString("Info_BatchFailed", "x"));
                // A missing key comes back as "ERR: " followed by the key instead of throwing.
                Assert.Equal("ERR: No_Such_Key", I18N.Instance.GetLocalizedString("No_Such_Key"));
            }
            finally
            {
                I18N.Instance.SetLanguage(EnumLanguage.Deutsch);
            }
        }

        [Fact]
        public void SettingsSavedAreLoadedAgain()
        {
            TubeBoxConfig config = ConfigManager.Instance.CurrentConfig;
            int bitrate = config.Mp3Bitrate;
            try
            {
                config.Mp3Bitrate = 64;
                config.Language = EnumLanguage.Italiano;
                config.SearchHistory = new[] { "mammoth", "glaciers" };
                ConfigManager.Instance.SaveCurrentConfig();
                // Changing the value in memory after saving shows that LoadConfig reads the saved
                // file and puts a new object in CurrentConfig.
                config.Mp3Bitrate = 256;

                ConfigManager.Instance.LoadConfig();

                Assert.NotSame(config, ConfigManager.Instance.CurrentConfig);
                Assert.Equal(64, ConfigManager.Instance.CurrentConfig.Mp3Bitrate);
                Assert.Equal(EnumLanguage.Italiano, ConfigManager.Instance.CurrentConfig.Language);
                Assert.Equal(new[] { "mammoth", "glaciers" }, ConfigManager.Instance.CurrentConfig.SearchHistory);
            }
            finally
            {
                ConfigManager.Instance.CurrentConfig.Mp3Bitrate = bitrate;
                ConfigManager.Instance.CurrentConfig.Language = EnumLanguage.Deutsch;
                ConfigManager.Instance.SaveCurrentConfig();
            }
        }

        [Fact]
        public void RemoveUnicodeCharactersKeepsWhatTheFontHasAndDropsTheRest()
        {
            // Latin with umlauts is in the default font, the private use area is not.
            Assert.Equal("Grüße aus Köln", Util.RemoveUnicodeCharacters(" Grüße aus Köln\uE000\uE001 "));
            Assert.Equal("Mammut", Util.RemoveUnicodeCharacters("Mammut\uF8FF"));

            // The array forms read from the start they are given.
            var glyphs = new FontLibrary.FontGlyphSet(new System.Windows.Forms.TextBox().Font);
            char[] output = new char[4];
            // Reads 3 chars from index 2 ('K', U+E000, 'ö'), drops the one the font lacks and
            // writes the 2 left into output from index 0.
            Assert.Equal(2, glyphs.RemoveAbsent("--K\uE000ö".ToCharArray(), 2, 3, output, 0));
            // Reads 2 chars from index 2 and writes both at output index 2, with '?' for the
            // absent one, so output becomes "Kö?ö".
            Assert.Equal(2, glyphs.ReplaceAbsent("--\uE000ö".ToCharArray(), 2, 2, output, 2, '?'));
            Assert.Equal("Kö?ö", new string(output));
        }
    }
}
