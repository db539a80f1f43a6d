/*
 * Computes a file's SHA-256 hash as lower-case hex and logs how long it took. File errors, such as
 * a missing file, propagate to the caller.
 */
using Drabevex.Contracts.Services;
using System.Security.Cryptography;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using Drabevex.Utilities.System;

namespace Drabevex.Services.System;

public class FileHashCalculatorService : IFileHashCalculatorService
{
	private readonly ILogger _logger;

	public FileHashCalculatorService(ILogger logger)
	{
		_logger = logger;
	}

	public string GetFileHash(string fullFilePath)
	{
		using (StopWatcher.Create((_, _, duration) =>
			   {
				   _logger.LogInformation("Hash calculated for file '{Path}' took {Duration} milliseconds.", fullFilePath.ToMaskedString(), duration.TotalMilliseconds);
			   }))
		{
			using (var sha256 = SHA256.Create())
			{
				using (var fileStream = File.OpenRead(fullFilePath))
				{
					var hash = sha256.ComputeHash(fileStream);
					// The 32 hash bytes become 64 hex characters once the dashes are stripped,
					// e.g. "AB-0F" becomes "ab0f".
					return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
				}
			}
		}
	}
}
