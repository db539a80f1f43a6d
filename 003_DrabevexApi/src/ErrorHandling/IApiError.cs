/*
 * Common view of both error shapes: a status string and a description.
 */
namespace Drabevex.Api.ErrorHandling;

internal interface IApiError
{
    string Status { get; }
    string Description { get; }
}
