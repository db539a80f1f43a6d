/*
 * Turns login and sync error values into message strings; the language argument is optional and
 * null by default.
 */
using Drabevex.Contracts.Enums;


namespace Drabevex.Contracts.Services;

public interface IErrorToTranslatedMessageService
{
    string Convert(LoginViewError value, CultureInfoKey? language = null);
    string Convert(SyncErrorState value, CultureInfoKey? language = null);
}
