using Drabevex.Contracts.Enums;

namespace Drabevex.Contracts.Models;

/// <summary>
/// A language the UI offers (implemented by Drabevex.Utilities.Localization.CultureInfoObject).
/// </summary>
public interface ICultureInfoObject
{
    CultureInfoKey TwoLetterISOLanguageName { get; }
}
