/*
 * Reads configuration files asynchronously; no arguments are taken, so the service picks the
 * files.
 */
using Drabevex.Contracts.Models;


namespace Drabevex.Contracts.Services;

public interface IPostDeploymentConfigService
{
    Task ReadConfigFiles();
}
