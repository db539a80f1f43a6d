/*
 * Asynchronous handler; returning a Task lets the raiser await its work.
 */
namespace Drabevex.Contracts.Events;

public delegate Task LocalItemsAddedToSyncRootEventHandler(object? sender, LocalItemsAddedToSyncRootEventArgs e);
