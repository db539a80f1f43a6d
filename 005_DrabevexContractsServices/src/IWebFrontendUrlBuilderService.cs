/*
 * Declares one asynchronous call that builds a URL string for an item id on a given host and a
 * chosen WebFrontendAction. The cancellation token defaults to none.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Drabevex.Contracts.Services;

public interface IWebFrontendUrlBuilderService
{
    Task<string> GetUrl(DrabevexHostKey drabevexHostKey, string drabevexId, WebFrontendAction webFrontendAction,
        CancellationToken cancellationToken = default);
}
