namespace Drabevex.Contracts.Events;

/// <summary>
/// Returns whether the login succeeded.
/// </summary>
public delegate Task<bool> LoginRequiredEventHandler(object? sender, LoginRequiredEventArgs e);
