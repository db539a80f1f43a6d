/*
 * Asynchronous handler for a server notification, returning a Task to await.
 */
namespace Drabevex.Contracts.Events;

public delegate Task ServerNotificationEventHandler(object? sender, ServerNotificationEventArgs e);
