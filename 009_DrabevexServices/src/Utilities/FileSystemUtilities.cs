/*
 * Makes a fixed-length key for a local path: the full path is lower-cased, hashed with SHA-256
 * over its UTF-8 bytes and Base64-encoded, so paths that differ only in case or in relative form
 * give the same key.
 */
using System.Security.Cryptography;
using System.Text;

namespace Drabevex.Services.Utilities;

internal static class FileSystemUtilities
{
  internal static string GetPathHash(string fullLocalPath)
  {
    string normalizedPath =
      Path.GetFullPath(fullLocalPath).ToLowerInvariant();
    using var hasher = SHA256.Create();
    return Convert.ToBase64String(hasher.ComputeHash(Encoding.UTF8.GetBytes(normalizedPath)));
  }
}
