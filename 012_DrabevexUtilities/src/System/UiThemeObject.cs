/*
 * Pairs a theme mode with the name shown for it; both are fixed once the object is constructed.
 */
using Drabevex.Contracts.Enums;

namespace Drabevex.Utilities.System;

public class UiThemeObject(UiThemeMode mode, string name)
{
    public UiThemeMode Mode { get; init; } = mode;
    public string DisplayName { get; init; } = name;
}
