using Drabevex.Contracts.Services;

namespace Drabevex.Services.Utilities
{
    /// <summary>
    /// Thin wrapper over FileInfo so callers depend on IFileInfoWrapper instead of the file system.
    /// Length throws if the file does not exist.
    /// </summary>
    public class FileInfoWrapper : IFileInfoWrapper
    {
        private readonly FileInfo _fileInfo;

        public FileInfoWrapper(string filePath)
        {
            _fileInfo = new FileInfo(filePath);
        }

        public FileInfoWrapper(FileInfo fileInfo)
        {
            _fileInfo = fileInfo;
        }

        public string FullName => _fileInfo.FullName;
        public long Length => _fileInfo.Length;
    }
}
