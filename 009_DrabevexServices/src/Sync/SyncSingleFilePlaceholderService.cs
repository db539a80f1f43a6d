/*
 * Computes a file's hash and stores it in the database under the given identifier, logging any
 * failure instead of throwing it.
 */
using System;
using System.Threading.Tasks;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Services.Sync;

public class SyncSingleFilePlaceholderService(
    ILogger logger,
    IDrabevexDbAccessService drabevexDbAccessService,
    IFileHashCalculatorService fileHashCalculatorService
) : ISyncSingleFilePlaceholderService
{
    private readonly ILogger _logger = logger;
    private readonly IDrabevexDbAccessService _drabevexDbAccessService = drabevexDbAccessService;
    private readonly IFileHashCalculatorService _fileHashCalculatorService = fileHashCalculatorService;

    // Actions for one file/placeholder not needing to run in the SyncProcess.
    // Can run fire-and-forget
    public async Task UpdateFileHash(string identifier, string fullFilePath)
    {
        // Every exception from hashing or from the database write is logged and swallowed, so the
        // returned task does not fault and callers may leave it unawaited.
        try
        {
            // Synchronous call that runs on the caller's thread before the first await.
            var fileHash = _fileHashCalculatorService.GetFileHash(fullFilePath);
            _logger.LogDebug("File hash {HashString} calculated for file {Identifier}", fileHash, identifier);
            await _drabevexDbAccessService.InsertOrUpdateFileHash(identifier, fileHash);
        }
        catch (Exception e)
        {
            _logger.LogExceptionWithScope(e, "Error during computing file hash for placeholder file " + identifier);
        }
    }
}
