/*
 * Maps each AppState to what the display needs: a busy flag, a background colour, a matching
 * foreground colour and a symbol glyph string. The three mapping switches cover the same six
 * states and throw NotImplementedException for any other value, so a new enum member needs a new
 * arm in each switch.
 */
using Drabevex.Contracts.Enums;
using System.Drawing;

namespace Drabevex.Utilities.Extensions;

public static class AppStateExtensions
{
    /// <summary>
    /// Update and Demanding count as busy, and every other value returns false.
    /// </summary>
    public static bool IsBusy(this AppState state) =>
        state is AppState.Update or AppState.Demanding;

    public static Color ToColor(this AppState state) => state switch
    {
        AppState.None => Color.FromArgb(255, 168, 0, 0), // *A80000 Monero-Red
        AppState.Ok => Color.FromArgb(255, 0, 168, 45), // Green
        AppState.Init => Color.White,
        AppState.Stopped => Color.FromArgb(255, 168, 0, 0), // *A80000 Monero-Red
        AppState.Update => Color.FromArgb(255, 31, 87, 195), // Json-Blue
        AppState.Demanding => Color.FromArgb(255, 255, 255, 0), // Yellow
        _ => throw new NotImplementedException(
            $"Color mapping for {nameof(AppState)}.{state} is not implemented in {nameof(ToColor)}."),
    };

    /// <summary>
    /// Meant to pair with ToColor for the same state: it gives black for Update and Demanding and
    /// white for the other four mapped states.
    /// </summary>
    public static Color ToColorForeground(this AppState state) => state switch
    {
        AppState.None => Color.White,
        AppState.Ok => Color.White,
        AppState.Init => Color.White,
        AppState.Stopped => Color.White,
        AppState.Update => Color.Black,
        AppState.Demanding => Color.Black,
        _ => throw new NotImplementedException(
            $"Color mapping for {nameof(AppState)}.{state} is not implemented in {nameof(ToColorForeground)}."),
    };

    /// <summary>
    /// None and Stopped share one glyph, just as they share one colour in ToColor.
    /// </summary>
    public static string ToSymbolGlyph(this AppState state) => state switch
    {
        AppState.None => "\uEDAE",
        AppState.Ok => "\uE73E",
        AppState.Init => "\uE77B",
        AppState.Stopped => "\uEDAE",
        AppState.Update => "\uE895",
        AppState.Demanding => "\uE8CB",
        _ => throw new NotImplementedException(
            $"Symbol glyph mapping for {nameof(AppState)}.{state} is not implemented in {nameof(ToSymbolGlyph)}."),
    };
}
