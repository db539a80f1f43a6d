/*
 * Implemented by components that push state contributions to listeners through
 * AppStateContributed.
 */
using Drabevex.Contracts.Events;

namespace Drabevex.Contracts.Services;

public interface IAppStateContributor
{
    event AppStateContributedEventHandler AppStateContributed;
}
