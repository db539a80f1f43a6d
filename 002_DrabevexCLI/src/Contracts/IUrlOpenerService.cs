namespace Drabevex.CLI.Contracts;

public interface IUrlOpenerService
{
    /// <summary>
    /// Opens the url in the default browser; false when it could not be opened.
    /// </summary>
    bool Open(string url);
}
