/*
 * Holds sync root settings as init-only properties, so their values can be set only during
 * construction or in an object initializer.
 */
using System;
using System.Collections.Generic;

namespace Drabevex.Contracts.Services;

public interface ISyncRootSettingsService
{
    string DisplayName { get; init; }
    Version Version { get; init; }
    string IconResource { get; init; }
    Uri RecycleBinUri { get; init; }
    string WindowsSearchIndexName { get; init; }
    string SyncRootPath { get; init; }
    string TempPath { get;init; }
    string SyncRootId { get; init; }
    /// <summary>
    /// Each entry pairs a custom property handler name with an integer column index.
    /// </summary>
    IEnumerable<(string CustomPropertyHandlerName, int ColumnIndex)> CustomProperties { get; init; }
}
