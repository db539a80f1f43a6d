/*
 * Refreshes placeholders for assets, or refreshes the placeholder tree for one box with a
 * cancellation token.
 */
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Services;

public interface IPlaceholderManagerService
{
    Task RefreshPlaceholdersForAssets();
    Task RefreshPlaceholderTreeForBox(BoxModel box, CancellationToken ct);
}
