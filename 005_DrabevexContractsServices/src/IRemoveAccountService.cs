/*
 * Removes all local data tied to an account, identified by its host key.
 */
using Drabevex.Contracts.Models;


namespace Drabevex.Contracts.Services;

public interface IRemoveAccountService
{
    Task RemoveAllLocalDataForAccount(DrabevexHostKey drabevexHostKey);
}
