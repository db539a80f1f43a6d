/*
 * Builds where the database lives on disk: a "db" folder under the local application data folder
 * and the product name, plus a "Data Source=" connection string naming the database file inside
 * it.
 */
using System;
using System.IO;
using System.Linq;
using Drabevex.Contracts.Services;

namespace Drabevex.Database.Services;

public class DbContextConfigurationService(IBrandingService brandingService, IEnvironmentVariableService environmentVariableService) : IDbContextConfigurationService
{
    readonly IBrandingService _brandingService = brandingService;
    /// <summary>
    /// Computed once at construction, so both methods use the same folder.
    /// </summary>
    readonly string _dbDirectoryPath = System.IO.Path.Join(
        environmentVariableService.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
        brandingService.ProductName,
        "db");

    public string GetDbDirectoryPath()
    {
        // Directory may not exist yet, especially on first run.
        return _dbDirectoryPath;
    }

    /// <summary>
    /// The file name comes from DatabaseName, joined onto the folder.
    /// </summary>
    public string GetDbConnectionString() => $"Data Source={Path.Join(_dbDirectoryPath, _brandingService.DatabaseName)}";
}
