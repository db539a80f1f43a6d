/*
 * Exposes the name, size and UTC times of one file through IFileInfoWrapper by forwarding to a
 * FileInfo built from the given path.
 */
using System;
using System.IO;
using Drabevex.Contracts.Services;

namespace Drabevex.Services.Utilities;

public partial class FileInfoWrapper : IFileInfoWrapper
{
  private readonly FileInfo _fileInfo;

  public FileInfoWrapper(string fullFilePath)
  {
    // FileInfo reads the file data on first property access and keeps it, so later changes to the
    // file are not seen; Length throws if the file does not exist.
    _fileInfo = new FileInfo(fullFilePath);
  }

  public string FullName => _fileInfo.FullName;

  public string Name => _fileInfo.Name;

  public long Length => _fileInfo.Length;

  public DateTime LastWriteTimeUtc => _fileInfo.LastWriteTimeUtc;

  public DateTime CreationTimeUtc => _fileInfo.CreationTimeUtc;
}
