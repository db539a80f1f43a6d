/*
 * Declares asynchronous calls that set a SyncErrorState on one item path and reset error states
 * for many full paths at once. It also declares a call that sets custom properties on a
 * placeholder from its Drabevex item id and item type.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Drabevex.Contracts.Services;

public interface IWindowsExplorerCustomPropertiesService
{
    Task SetErrorStateForItem(string itemPath, SyncErrorState syncErrorState);
    Task ResetErrorStateForItemPaths(IEnumerable<string> fullPaths);

    Task SetCustomPropertiesForDrabevexPlaceholderItem(string pathPlaceholder, string drabevexItemId, string drabevexItemType);
}
