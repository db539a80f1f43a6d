/*
 * Parameterless synchronous callback with no sender, arguments or result.
 */
namespace Drabevex.Contracts.Events;

public delegate void AppStateContributedEventHandler();
