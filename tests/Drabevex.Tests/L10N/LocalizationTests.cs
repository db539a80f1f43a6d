/*
 * Checks LocalizationResourceManager lookups for the offered cultures, with SYSTRAYMENU_EXIT as
 * the probe key. It also covers the fallbacks for cultures without resources and for the ShowKey
 * and ShowDevEnglish keys, the filling of placeholders, and ResourceFileSorter's ordering. Several
 * tests set CultureInfo.CurrentUICulture, and that setting persists beyond the test.
 */
using System.Globalization;
using System.Xml.Linq;
using Drabevex.Contracts.Enums;
using Drabevex.L10N;

namespace Drabevex.Tests.L10N;

/// <summary>Extends the process-wide default replacements, so it runs apart from the texts other tests read.</summary>
[Collection(nameof(Ui.UiCultureTests))]
public class LocalizationTests
{
    /// <summary>
    /// Passing a key explicitly picks the text regardless of the current UI culture.
    /// </summary>
    [Theory]
    [InlineData(CultureInfoKey.DE, "Beenden")]
    [InlineData(CultureInfoKey.EN, "Exit")]
    [InlineData(CultureInfoKey.FR, "Quitter")]
    [InlineData(CultureInfoKey.IT, "Esci")]
    public void EachOfferedCultureHasItsText(CultureInfoKey key, string expected) =>
        Assert.Equal(expected, LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.SYSTRAYMENU_EXIT, key));

    [Fact]
    public void LanguagesAreFoundFromTheShippedResources()
    {
        // A region falls back to its language; that lookup must not make de-CH count as a language.
        CultureInfo.CurrentUICulture = new CultureInfo("de-CH");
        // de-CH has no resource of its own, so the lookup falls back to de and gives "Beenden".
        Assert.Equal("Beenden", TranslationKeysAsEnum.SYSTRAYMENU_EXIT.GetL10NString());
        // Order() makes the check independent of the order GetAvailableCultures returns. Exactly
        // the four neutral names must appear.
        Assert.Equal(["de", "en", "fr", "it"], LocalizationResourceManager.GetAvailableCultures().Select(ci => ci.Name).Order());
    }

    [Fact]
    public void EveryKeyNamesAResourceEntry()
    {
        // Under ShowDevEnglish every enum member must resolve; a null means a key without a
        // resource entry.
        foreach (var key in Enum.GetValues<TranslationKeysAsEnum>())
            Assert.True(LocalizationResourceManager.GetL10NString(key, CultureInfoKey.ShowDevEnglish) is not null, $"{key} has no text");
    }

    /// <summary>
    /// A null key and NotSet both follow the current UI culture. ShowKey returns the resource name
    /// even under de-DE.
    /// </summary>
    [Theory]
    [InlineData("es-ES", null, "Exit")]             // no resource: the neutral English text
    [InlineData("es-ES", CultureInfoKey.NotSet, "Exit")]
    [InlineData("de-DE", CultureInfoKey.ShowKey, "SysTrayMenu_Exit")]
    [InlineData("de-DE", CultureInfoKey.ShowDevEnglish, "Exit")]
    public void CulturesWithoutOwnResourceFallBack(string uiCulture, CultureInfoKey? key, string expected)
    {
        CultureInfo.CurrentUICulture = new CultureInfo(uiCulture);
        Assert.Equal(expected, LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.SYSTRAYMENU_EXIT, key));
    }

    [Fact]
    public void PlaceholdersAreFilled()
    {
        var en = CultureInfoKey.EN;
        Assert.Equal("First TextAthen!BLast Text", LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.DUMMY_TEXTWITH_INDEX0_INDEX1_PLACEHOLDER, en, "A", "B"));
        Assert.Equal($"First Text{Environment.NewLine}Last Text", LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.DUMMY_TEXTWITH_NEWLINE_PLACEHOLDER, en));
        Assert.Equal("First Text\tLast Text", LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.DUMMY_TEXTWITH_TAB_PLACEHOLDER, en));
        // When no argument is passed, the index-0 placeholder stays in the text as written.
        Assert.Equal("First Text#[[0]]#Last Text", LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.DUMMY_TEXTWITH_INDEX0_PLACEHOLDER, en));

        // The replacement is added to process-wide defaults. The tooltip then picks it up under FR
        // without any argument being passed.
        LocalizationResourceManager.ExtendDefaultReplacements(new Dictionary<string, string> { { "appVersion", "1.2.3" } });
        Assert.Equal("Client Drabevex 1.2.3", LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.TRAYICON_TOOLTIP, CultureInfoKey.FR));
    }

    /// <summary>
    /// Sort reports whether the input was already in order. Under ordinal comparison 'B' (66) &lt;
    /// 'Z' (90) &lt; 'a' (97), so "B", "Zeta", "apple" is sorted and "apple", "Zeta", "B" is not.
    /// </summary>
    [Theory]
    [InlineData(new[] { "apple", "Zeta", "B" }, false)]
    [InlineData(new[] { "B", "Zeta", "apple" }, true)]
    public void ResourceFileSorterSortsOrdinally(string[] names, bool alreadySorted)
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        var resx = Path.Combine(dir, "in.resx");
        var sorted = Path.Combine(dir, "out.resx");
        // Builds a minimal resx file: one resheader, then one data element per name, each with its
        // name as its value.
        new XDocument(new XElement("root",
            new XElement("resheader", new XAttribute("name", "resmimetype"), new XElement("value", "text/microsoft-resx")),
            names.Select(n => new XElement("data", new XAttribute("name", n), new XElement("value", n))))).Save(resx);

        Assert.Equal(alreadySorted, ResourceFileSorter.Sort(resx, sorted));
        var root = XDocument.Load(sorted).Root!;
        Assert.Equal(["B", "Zeta", "apple"], root.Elements("data").Select(e => (string)e.Attribute("name")!));
        // The resheader must still come first after sorting, ahead of the data elements.
        Assert.Equal("resheader", root.Elements().First().Name.LocalName);
        Directory.Delete(dir, true);
    }
}
