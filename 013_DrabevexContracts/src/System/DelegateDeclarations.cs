using System.Text;

namespace Drabevex.Contracts.System;

public static class DelegateDeclarations
{
    /// <summary>
    /// Writes content to filePath; lets callers redirect where a file is written.
    /// </summary>
    public delegate Task WriteToFileDelegate(string filePath, string content, Encoding encoding);

    public delegate void ActionRef<T>(ref T arg);
}
