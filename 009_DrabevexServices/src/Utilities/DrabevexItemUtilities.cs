using System;
using System.Collections.Generic;
using System.Linq;
using Drabevex.Contracts.Models;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Utilities;

internal static class DrabevexItemUtilities
{
  /// <summary>
  /// Items with different IDs can have the same name. Rename them to ensure, that the items can be synchronized without ambiguity.
  /// </summary>
  internal static void RenameItemsWithNameConflicts(this IEnumerable<DrabevexItemModel> items, ILogger logger)
  {
    // Quadratic scan; names are compared ignoring case, and every member of a conflicting group is
    // renamed, including the first one.
    var itemsWithSameNames = items.Where(x => items.Any(y =>
      y.DrabevexId != x.DrabevexId && y.Name.Equals(x.Name, StringComparison.InvariantCultureIgnoreCase)));
    // Materialized first because renaming changes the names the lazy query compares.
    foreach (var item in itemsWithSameNames.ToList())
    {
      // Appending the id makes the name unique as long as ids are unique.
      var newName = item.Name + " - " + item.DrabevexId;
      item.Name = newName;
      logger.LogWarningWithScope(
        $"Name conflict found. Renamed item {item.DrabevexId} of type {item.GetType()} from server {item.DrabevexHostKey.HostName} and user {item.DrabevexHostKey.UserId}.");
    }
  }
}
