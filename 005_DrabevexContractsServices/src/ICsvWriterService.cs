/*
 * Writes a header and rows of strings to a CSV file through a caller-supplied write delegate, with
 * a comma unless another separator is given.
 */
using Drabevex.Contracts.System;
using static Drabevex.Contracts.System.DelegateDeclarations;


namespace Drabevex.Contracts.Services;

public interface ICsvWriterService
{
    Task Write(string[] header, List<IEnumerable<string>> data, string filePath, 
        WriteToFileDelegate funcWriteToFile,  char separator = ',');
}
