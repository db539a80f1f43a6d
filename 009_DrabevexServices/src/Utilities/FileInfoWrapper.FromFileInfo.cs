/*
 * Adds a constructor that wraps an existing FileInfo instead of a path.
 */
using Drabevex.Contracts.Services;

namespace Drabevex.Services.Utilities
{
    public partial class FileInfoWrapper : IFileInfoWrapper
    {
        public FileInfoWrapper(FileInfo fileInfo)
        {
            _fileInfo = fileInfo;
        }
    }
}
