/*
 * Opens an address through the operating system shell, logging any failure and reporting it as
 * false.
 */
using System.Diagnostics;
using Drabevex.CLI.Contracts;
using Microsoft.Extensions.Logging;

namespace Drabevex.CLI.Services;

public class UrlOpenerService : IUrlOpenerService
{
    private readonly ILogger _logger;

    public UrlOpenerService(ILogger logger)
    {
        _logger = logger;
    }

    public bool Open(string url)
    {
        try
        {
            // The shell picks the default browser for the address.
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
            return true;
        }
        catch (Exception ex)
        {
            // Any exception from Process.Start is logged together with the url and becomes false
            // instead of propagating.
            _logger.LogError(ex, "Could not open {Url}", url);
            return false;
        }
    }
}
