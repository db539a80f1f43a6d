/*
 * Declares an asynchronous removal of a user's local data, selected by host key.
 */
using Drabevex.Contracts.Models;

namespace Drabevex.Contracts.Services;

public interface IRemoveUserDataService
{
    Task RemoveAllLocalDataForUser(DrabevexHostKey drabevexHostKey);
}
