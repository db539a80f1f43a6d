using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Events;

public class LoginRequiredEventArgs : EventArgs
{
    /// <summary>
    /// user is null when no account exists yet.
    /// </summary>
    public LoginRequiredEventArgs(UserModel? user)
    {
        User = user;
    }

    public UserModel? User { get; }
}
