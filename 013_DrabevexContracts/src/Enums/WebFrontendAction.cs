/*
 * Two members, OPEN (0) and PROPERTIES (1), with no aliases.
 */
namespace Drabevex.Contracts.Enums;

public enum WebFrontendAction
{
    OPEN,
    PROPERTIES
}
