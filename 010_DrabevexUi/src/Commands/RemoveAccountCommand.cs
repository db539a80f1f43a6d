using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Ui.Contracts;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;

namespace Drabevex.Ui.Commands;

/// <summary>
/// Asks the user to confirm, then removes local data for the account identified by the UserModel's
/// DrabevexHostKey.
/// </summary>
public class RemoveAccountCommand : DelegateCommand<UserModel>, IRemoveAccountCommand
{
    public RemoveAccountCommand(ILogger logger,
                                IRemoveAccountService removeAccountService,
                                IUserInteractionService userInteractionService) : base(async userModel =>
    {
        // Any failure, including a null model, is logged rather than propagated out of the async
        // command delegate.
        try
        {
            if (userModel == null)
                throw new InvalidOperationException("No valid user object!");

            // Removal runs only from the "Yes" button callback; "No" just logs the cancellation.
            // Passing null leaves no third action; the title is shown as the headline.
            var dialogResult = await userInteractionService.ShowDialog(LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.REMOVEACCOUNT_AREYOUSURE_MESSAGE),
                                                                       (LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.REMOVEACCOUNT_AREYOUSURE_CANCELBUTTON), () => logger.LogInfoWithScope($"Remove user data for user {userModel.DrabevexHostKey.UserId} and server {userModel.DrabevexHostKey.HostName} was cancelled by user.")),
                                                                       (LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.REMOVEACCOUNT_AREYOUSURE_CONFIRMBUTTON), () => removeAccountService.RemoveAllLocalDataForAccount(userModel.DrabevexHostKey)),
                                                                       null,
                                                                       LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.REMOVEACCOUNT_AREYOUSURE_TITLE));

            logger.LogDebug("ShowDialog was ended with result {Result}.", dialogResult);
        }
        catch (Exception ex)
        {
            logger.LogExceptionWithScope(ex, "Error during removing user data");
        }
    })
    {
    }
}
