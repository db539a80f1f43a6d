/*
 * Tests for the utility helpers: masking of log text and URI queries, quantity text from a JSON
 * plural table, building and splitting placeholder identifiers, mapping culture names to an enum,
 * and reading stored setting strings. Each test passes literal inputs to the helper and compares
 * the result with a literal expected value. The class holds no fields, so tests share no state and
 * need no order. Edge cases sit beside normal values: empty strings, negative amounts and
 * malformed input.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Utilities.Extensions;
using Drabevex.Utilities.Localization;
using Drabevex.Utilities.Persistence;
using Drabevex.Utilities.Placeholders;

namespace Drabevex.Tests.Utilities;

public class UtilitiesTests
{
    // Personal data in log text: the first character and whitespace stay, the rest becomes 'x';
    // paths keep their root, separators and extension.
    [Theory]
    [InlineData("Report 2024", "Rxxxxx xxxx")]
    [InlineData("/home/alice/Secret Plan.docx", "/hxxx/axxxx/Sxxxxx xxxx.docx")]
    [InlineData("", "")]
    public void ToMaskedString_masks_personal_data(string input, string expected) =>
        Assert.Equal(expected, input.ToMaskedString());

    // Only the values of known technical keys survive in a query.
    [Theory]
    [InlineData("?size=42&name=alice", "?size=42&name=xxx_masked_query_xxx")]
    [InlineData("?CMD=upload&token=t1", "?CMD=upload&token=xxx_masked_query_xxx")]
    [InlineData("?", "xxx_masked_query_parse_error_xxx")]
    [InlineData("name=alice", "xxx_masked_query_parse_error_xxx")]
    public void MaskUriQuery_keeps_only_allowed_values(string query, string expected) =>
        Assert.Equal(expected, StringExtensions.MaskUriQuery(query));

    /// <summary>
    /// The expected values show the bands: 0 picks zero, 1 picks one, 2 picks two, 3 to 12 pick
    /// few, 13 picks many, and -1 falls to other. The amount fills {0}.
    /// </summary>
    [Theory]
    [InlineData(0, "no files")]
    [InlineData(1, "one file")]
    [InlineData(2, "2 files (two)")]
    [InlineData(3, "3 files (few)")]
    [InlineData(12, "12 files (few)")]
    [InlineData(13, "13 files (many)")]
    [InlineData(-1, "-1 files")]
    public void Pluralizer_picks_the_band_of_the_amount(long amount, string expected)
    {
        // The table spells its key as "ONE", yet amount 1 still gives "one file", so key lookup
        // ignores case.
        var p = PluralizerParser.Parse(
            """{"zero":"no files","ONE":"one file","two":"{0} files (two)","few":"{0} files (few)","many":"{0} files (many)","other":"{0} files"}""");
        Assert.Equal(expected, p!.ToQuantity(amount));
    }

    [Fact]
    public void Pluralizer_falls_back_to_Other_and_requires_it()
    {
        // An empty text for a band counts as absent, so amount 1 falls back to other and gives "1
        // items".
        Assert.Equal("1 items", PluralizerParser.Parse("""{"one":"","other":"{0} items"}""")!.ToQuantity(1));
        Assert.Null(PluralizerParser.Parse(""));
        // A table without an other entry is rejected rather than returned.
        Assert.Throws<InvalidOperationException>(() => PluralizerParser.Parse("""{"one":"one"}"""));
    }

    [Theory]
    [InlineData("127.0.0.1:8443", "u1", "42", "127.0.0.1:8443_u1_42")]
    [InlineData("h", "", "42", "h__42")]
    public void Placeholder_identifier_round_trips(string host, string user, string id, string expected)
    {
        var box = new BoxModel { DrabevexHostKey = new DrabevexHostKey { HostName = host, UserId = user }, DrabevexId = id };

        // Host, user and id are joined with underscores. An empty user gives two adjacent
        // underscores, and dots and colons in the host stay as they are.
        var identifier = box.CreatePlaceholderIdentifierForDrabevexItem();
        var (hostKey, itemId) = PlaceHolderIdentifierUtilities.GetDrabevexInfoFromPlaceholderItem(identifier);

        Assert.Equal(expected, identifier);
        // Assert.Equal uses the key type's own equality, so splitting must rebuild a key equal to
        // the original.
        Assert.Equal(box.DrabevexHostKey, hostKey);
        Assert.Equal(id, itemId);
    }

    [Fact]
    public void Placeholder_identifier_without_separator_is_a_local_asset_and_other_counts_throw()
    {
        // A name with no underscore is read as a local asset.
        var (assetKey, assetId) = PlaceHolderIdentifierUtilities.GetDrabevexInfoFromPlaceholderItem("logo.png");
        // The host name is "localAsset", and the whole input becomes the id.
        Assert.Equal(("localAsset", "logo.png"), (assetKey.HostName, assetId));
        // Two parts ("h_42") and four parts ("h_u_4_2") both throw, so only three parts split into
        // host, user and id.
        Assert.Throws<InvalidOperationException>(() => PlaceHolderIdentifierUtilities.GetDrabevexInfoFromPlaceholderItem("h_42"));
        Assert.Throws<InvalidOperationException>(() => PlaceHolderIdentifierUtilities.GetDrabevexInfoFromPlaceholderItem("h_u_4_2"));
    }

    // The culture's language is parsed into the enum by its upper-case name.
    [Theory]
    [InlineData("de-CH", CultureInfoKey.DE)]
    [InlineData("it", CultureInfoKey.IT)]
    [InlineData("es-ES", CultureInfoKey.FollowSystem)]
    [InlineData("", CultureInfoKey.FollowSystem)]
    public void GetCultureInfoKey_parses_the_two_letter_language(string culture, CultureInfoKey expected) =>
        Assert.Equal(expected, CultureInfoService.GetCultureInfoKey(culture));

    // Stored settings: a nullable value type is read in its type's plain form; a bool other than
    // the exact True/False, and a missing one, read as false.
    [Fact]
    public void Serializer_reads_the_plain_form_also_for_nullable_types()
    {
        Assert.True(DrabevexSerializer.Deserialize<bool?>("True"));
        Assert.Equal(new DateOnly(2026, 12, 17), DrabevexSerializer.Deserialize<DateOnly?>("2026-12-17"));
        // Time is read with milliseconds included.
        Assert.Equal(new TimeOnly(8, 30), DrabevexSerializer.Deserialize<TimeOnly?>("08:30:00.000"));
        // Serialize must write the same form that Deserialize reads back.
        Assert.Equal(true, DrabevexSerializer.Deserialize<bool?>(DrabevexSerializer.Serialize<bool?>(true)));
        Assert.False(DrabevexSerializer.Deserialize<bool>("true"));
        Assert.False(DrabevexSerializer.Deserialize<bool>(null));
    }
}
