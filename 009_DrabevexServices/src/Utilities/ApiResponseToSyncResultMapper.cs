/*
 * Turns folder-content results of the REST API into sync error states, and checks whether the
 * current time falls outside a box's access window.
 */
using System;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;

namespace Drabevex.Services.Utilities;

internal static class ApiResponseToSyncResultMapper
{
  internal static SyncErrorState MapGetContentResultToSyncErrorState(this FolderContentResultRestApi folderContentResult)
  {
    // Only the three listed results get specific states; every other value becomes ERROR_UNKNOWN.
    return folderContentResult switch
    {
      FolderContentResultRestApi.SUCCESS_FOUND
        => SyncErrorState.Nothing,
      FolderContentResultRestApi.ERROR_SYNC_NOT_ALLOWED
        => SyncErrorState.ERROR_SYNC_NOT_ALLOWED,
      FolderContentResultRestApi.ERROR_OUTSIDE_TIME_INTERVAL
        => SyncErrorState.ERROR_OUTSIDE_TIME_INTERVAL,
      _ => SyncErrorState.ERROR_UNKNOWN
    };
  }

  internal static bool IsOutsideAccessValidityInterval(this BoxModel box)
  {
    // A box without an interval is never outside it.
    if (box.AccessValidityInterval == null)
    {
      return false;
    }

    var now = DateTimeOffset.UtcNow;
    // Both bounds are inclusive: at exactly StartAt or EndAt the result is false.
    return now < box.AccessValidityInterval.StartAt || now > box.AccessValidityInterval.EndAt;
  }
}
