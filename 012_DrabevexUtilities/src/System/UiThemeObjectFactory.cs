/*
 * Provides the four theme choices as a list. Each internal property builds a new object on every
 * read, while All captures one instance of each, in this order, when the class is initialised.
 */
using Drabevex.Contracts.Enums;

namespace Drabevex.Utilities.System;

public static class UiThemeObjectFactory
{
    internal static UiThemeObject FollowSystem => new(UiThemeMode.FollowSystem, "System");
    internal static UiThemeObject Light => new(UiThemeMode.Light, "Light");
    internal static UiThemeObject Dark => new(UiThemeMode.Dark, "Dark");
    internal static UiThemeObject HighContrast => new(UiThemeMode.HighContrast, "HC");

    public static readonly IEnumerable<UiThemeObject> All = [FollowSystem, Light, Dark, HighContrast];
}
