/*
 * Declares one asynchronous call that updates a file hash, given the item identifier and the full
 * file path.
 */
using System.Threading.Tasks;

namespace Drabevex.Contracts.Services;

public interface ISyncSingleFilePlaceholderService
{
    Task UpdateFileHash(string identifier, string fullFilePath);
}
