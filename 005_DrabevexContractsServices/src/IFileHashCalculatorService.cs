/*
 * Computes a hash for the file at a full path and returns it as a string.
 */
namespace Drabevex.Contracts.Services;

public interface IFileHashCalculatorService
{
    string GetFileHash(string fullFilePath);
}
