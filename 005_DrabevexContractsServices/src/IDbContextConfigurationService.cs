/*
 * Provides the database directory path and the connection string for the database context.
 */
namespace Drabevex.Contracts.Services;

public interface IDbContextConfigurationService
{
    string GetDbDirectoryPath();
    string GetDbConnectionString();
}
