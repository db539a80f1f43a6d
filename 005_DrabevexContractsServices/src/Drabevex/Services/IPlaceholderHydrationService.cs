using Drabevex.Contracts.Models;
using System.Diagnostics.CodeAnalysis;
using Drabevex.Services.PInvoke;

namespace Drabevex.Services;

/// <summary>
/// Wraps the native calls that load placeholder file content locally or free it again.
/// </summary>
[ExcludeFromCodeCoverage(Justification = "PInvoke wrappers")]
public interface IPlaceholderHydrationService
{
    /// <summary>
    /// Both methods return false if the native call fails.
    /// </summary>
    bool DehydratePlaceholder(PlaceholderModel placeholder);
    bool HydratePlaceholder(PlaceholderModel placeholder);
}
