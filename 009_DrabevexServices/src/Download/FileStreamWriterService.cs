/*
 * Copies a stream into a file opened exclusively for asynchronous writing, flushes it, and returns
 * the file's length. With FileMode.Append, that length includes bytes that were already there.
 */
using Drabevex.Contracts.Services;

namespace Drabevex.Services.Download;

/// <inheritdoc cref="IFileStreamWriterService" />
public class FileStreamWriterService : IFileStreamWriterService
{
	/// <inheritdoc />
	public async Task<long> WriteToFile(Stream contentStream, string filePath, FileMode fileMode,
		CancellationToken ct)
	{
		using FileStream fileStream = new(
			filePath, fileMode, FileAccess.Write,
			FileShare.None, 4096,
			true);

		await contentStream.CopyToAsync(fileStream, ct);
		await fileStream.FlushAsync(ct);

		return fileStream.Length;
	}
}
