/*
 * Declares a disposable client that returns the latest update file info for a given Version and
 * tenant string. Because it is IDisposable, callers must dispose of it.
 */
using System.Diagnostics.CodeAnalysis;
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Services;

public interface IUpdateClientWrapper : IDisposable
{
    UpdateFileInfoResult GetLatestUpdateFileInfo(Version version, string tenant);
}
