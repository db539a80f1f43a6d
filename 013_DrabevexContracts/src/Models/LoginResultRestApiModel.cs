/*
 * The REST login result, with the preferred and configured validation types.
 */
using Drabevex.Contracts.Enums;

namespace Drabevex.Contracts.Models;

public class LoginResultRestApiModel
{
    public LoginResultRestApi ApiResult { get; set; }
    public LoginValidationType PreferredValidationType { get; set; }
    public IEnumerable<LoginValidationType> ConfiguredValidationTypes { get; set; }
}
