/*
 * Three members, numbered 0 to 2 in declaration order, with no aliases.
 */
namespace Drabevex.Contracts.Enums;

public enum PostDeploymentConfigBehavior
{
    Ignore,
    Overwrite,
    WriteOnce
}
