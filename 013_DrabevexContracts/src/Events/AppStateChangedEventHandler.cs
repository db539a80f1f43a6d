/*
 * Synchronous handler for app state changes, getting sender and both states.
 */
namespace Drabevex.Contracts.Events;

public delegate void AppStateChangedEventHandler(object sender, AppStateChangedEventArgs e);
