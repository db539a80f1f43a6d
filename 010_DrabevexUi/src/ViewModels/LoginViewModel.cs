/*
 * Holds the login form's state and drives the login. An input check (IsBasicLoginInputCorrect or
 * IsSsoLoginInputCorrect) sets HostName, and the Execute methods pass HostName to the login
 * commands, so a successful check or SetExistingUser must come first. The commands report back
 * through callbacks: one opens the second-factor tabs, one sets a translated error text, and one
 * raises LoginCompletedSuccessfully. _selectedVerificationType remembers which step was sent last
 * so that an error can be read in the context of that step. The bound properties raise
 * PropertyChanged only when their value actually changes.
 */
using System.ComponentModel;
using System.Net;
using System.Runtime.CompilerServices;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Events;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Ui.Contracts;
using Drabevex.Utilities.Extensions;

namespace Drabevex.Ui.ViewModels;

/// <summary>
/// Login by user name and password (with a second factor when the server asks for one) or by SSO
/// cookies from the login view's browser. The commands call back on their own continuation, so the
/// callbacks write the bound properties through the dispatcher when there is one.
/// </summary>
public partial class LoginViewModel : INotifyPropertyChanged
{
    private readonly ILoginCommand _loginCommand;
    private readonly ILoginWithSsoCommand _loginWithSsoCommand;
    private readonly IErrorToTranslatedMessageService _errorToTranslatedMessageService;
    private readonly IDispatcherWrapper? _dispatcherWrapper;
    /// <summary>
    /// Set by SetExistingUser. When it is present, the SSO URL must point at its host, and its user
    /// id is sent for a re-login.
    /// </summary>
    private UserModel? _existingUser;

    /// <summary>
    /// Starts as the branding's default platform host turned into a server URL. SetExistingUser
    /// replaces it with the stored account's host.
    /// </summary>
    private string _serverUrl;
    private string _userName = string.Empty;
    private string _password = string.Empty;
    private string _ssoUrl = string.Empty;
    private string _secondFactor = string.Empty;
    private bool _isUserConfigured;
    private bool _isSecondFactorVisible;
    private bool _isTotpTabVisible;
    private bool _isPassCodeTabVisible;
    private bool _isLoginCardTabVisible;
    private LoginValidationType _preferredSecondFactor;
    private string _loginErrorMessage = string.Empty;
    /// <summary>
    /// The step sent by the last ExecuteLoginAndInitialSync call. ShowLoginError reads it to tell a
    /// wrong password from a wrong code, and it starts on the password step.
    /// </summary>
    private LoginValidationType _selectedVerificationType = LoginValidationType.UserPassword;

    public LoginViewModel(ILoginCommand loginCommand, ILoginWithSsoCommand loginWithSsoCommand, IResendSmsCommand resendSmsCommand,
        IShowAboutCommand showAboutCommand, IErrorToTranslatedMessageService errorToTranslatedMessageService,
        IBrandingService brandingService, IDispatcherWrapper? dispatcherWrapper)
    {
        _loginCommand = loginCommand;
        _loginWithSsoCommand = loginWithSsoCommand;
        _errorToTranslatedMessageService = errorToTranslatedMessageService;
        _dispatcherWrapper = dispatcherWrapper;
        ResendSmsCommand = resendSmsCommand;
        ShowAboutCommand = showAboutCommand;

        // PasswordForgottenLink is fixed here to the default host. Later edits to ServerUrl, or an
        // existing user's host, do not change it.
        _serverUrl = brandingService.UrlDefaultPlatformHost.HostnameToServerUrl();
        PasswordForgottenLink = new Uri(_serverUrl);
        IsSsoAuthVisible = !brandingService.HideSso;
    }

    public event PropertyChangedEventHandler? PropertyChanged;

    public event LoginCompletedSuccessfullyEventHandler? LoginCompletedSuccessfully;

    public IResendSmsCommand ResendSmsCommand { get; }
    public IShowAboutCommand ShowAboutCommand { get; }

    public bool IsBasicAuthVisible { get; } = true;
    public bool IsSsoAuthVisible { get; }
    public Uri PasswordForgottenLink { get; }

    /// <summary>
    /// Host (with a non-default port) of the URL that the last input check accepted.
    /// </summary>
    public string? HostName { get; private set; }

    public string ServerUrl { get => _serverUrl; set => SetProperty(ref _serverUrl, value); }
    public string UserName { get => _userName; set => SetProperty(ref _userName, value); }
    public string Password { get => _password; set => SetProperty(ref _password, value); }
    public string SsoUrl { get => _ssoUrl; set => SetProperty(ref _ssoUrl, value); }
    public string SecondFactor { get => _secondFactor; set => SetProperty(ref _secondFactor, value); }
    public bool IsUserConfigured { get => _isUserConfigured; private set => SetProperty(ref _isUserConfigured, value); }
    public bool IsSecondFactorVisible { get => _isSecondFactorVisible; private set => SetProperty(ref _isSecondFactorVisible, value); }
    public bool IsTotpTabVisible { get => _isTotpTabVisible; private set => SetProperty(ref _isTotpTabVisible, value); }
    public bool IsPassCodeTabVisible { get => _isPassCodeTabVisible; private set => SetProperty(ref _isPassCodeTabVisible, value); }
    public bool IsLoginCardTabVisible { get => _isLoginCardTabVisible; private set => SetProperty(ref _isLoginCardTabVisible, value); }

    /// <summary>
    /// The second factor the server prefers; the login view selects its tab.
    /// </summary>
    public LoginValidationType PreferredSecondFactor { get => _preferredSecondFactor; private set => SetProperty(ref _preferredSecondFactor, value); }

    public string LoginErrorMessage
    {
        get => _loginErrorMessage;
        private set
        {
            // HasLoginError is derived from the same field. It is announced every time this setter
            // runs, even when SetProperty skipped an unchanged value.
            SetProperty(ref _loginErrorMessage, value);
            OnPropertyChanged(nameof(HasLoginError));
        }
    }

    public bool HasLoginError => !string.IsNullOrEmpty(_loginErrorMessage);

    /// <summary>
    /// Null means a new account; a known user fixes server, user name and SSO URL.
    /// </summary>
    public void SetExistingUser(UserModel? user)
    {
        _existingUser = user;
        // IsUserConfigured is set before the early return, so switching back to a new account
        // clears it. HostName, ServerUrl, UserName and SsoUrl keep their previous values in that
        // case.
        IsUserConfigured = user != null;
        if (user == null)
        {
            return;
        }

        // HostName is taken straight from the stored key, so an Execute call can use it without
        // running an input check. ServerUrl is rebuilt from that host.
        HostName = user.DrabevexHostKey.HostName;
        ServerUrl = user.DrabevexHostKey.HostName.HostnameToServerUrl();
        UserName = user.UserName ?? string.Empty;
        SsoUrl = user.SsoUrl ?? string.Empty;
    }

    public bool IsBasicLoginInputCorrect()
    {
        // Only absolute http or https URLs pass. A bare host name without a scheme is rejected
        // because TryCreate with UriKind.Absolute fails on it.
        if (!TryGetHttpUri(ServerUrl, out var uri))
        {
            return SetError(LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_INVALIDURIFORMATSERVERURL));
        }

        // The user name needs some non-whitespace text. The password fails only when it is empty,
        // so a password of spaces passes.
        if (string.IsNullOrWhiteSpace(UserName) || string.IsNullOrEmpty(Password))
        {
            return SetError(_errorToTranslatedMessageService.Convert(LoginViewError.EMAIL_OR_PASSWORD_EMPTY));
        }

        HostName = uri!.Authority;
        LoginErrorMessage = string.Empty;
        return true;
    }

    public bool IsSsoLoginInputCorrect(out Uri? url)
    {
        url = null;
        if (!TryGetHttpUri(SsoUrl, out var uri))
        {
            return SetError(LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_INVALIDURLSSOLOGINURL));
        }

        // For a known account the SSO host must equal the stored host name, ignoring case.
        // Authority includes any non-default port, so the port is part of the comparison.
        if (_existingUser != null && !string.Equals(uri!.Authority, _existingUser.DrabevexHostKey.HostName, StringComparison.OrdinalIgnoreCase))
        {
            return SetError(LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_HOSTNAMENOTMATCHING));
        }

        HostName = uri!.Authority;
        LoginErrorMessage = string.Empty;
        url = uri;
        return true;
    }

    /// <summary>
    /// UserPassword runs the password step; a second-factor type sends the entered code.
    /// </summary>
    public void ExecuteLoginAndInitialSync(LoginValidationType loginValidationType)
    {
        _selectedVerificationType = loginValidationType;
        // The password is sent in both steps, but the code only when a second-factor type is
        // chosen. HostName! relies on an earlier successful check or on SetExistingUser.
        _loginCommand.Execute(new UserLoginBasicAuth(HostName!)
        {
            UserName = UserName,
            Password = Password,
            VerificationCode = loginValidationType == LoginValidationType.UserPassword ? string.Empty : SecondFactor,
            SelectedVerificationType = loginValidationType,
            OnVerificationCodeNeeded = (preferred, configured) => OnUiThread(() => ShowSecondFactor(preferred, configured)),
            OnLoginError = result => OnUiThread(() => ShowLoginError(result)),
            OnLoginCompletedSuccessfully = () => OnUiThread(() => LoginCompletedSuccessfully?.Invoke())
        });
    }

    public void ExecuteLoginWithSsoAndInitialSync(IEnumerable<Cookie> cookies)
    {
        // UserIdForReLogin is the known account's user id, or null for a new account.
        _loginWithSsoCommand.Execute(new UserLoginSsoAuth(HostName!)
        {
            SsoUrl = SsoUrl,
            Cookies = cookies,
            UserIdForReLogin = _existingUser?.DrabevexHostKey.UserId!,
            OnLoginError = result => OnUiThread(() => ShowLoginError(result)),
            OnLoginCompletedSuccessfully = () => OnUiThread(() => LoginCompletedSuccessfully?.Invoke())
        });
    }

    /// <summary>
    /// Shows the second-factor area with only the tabs the server names for this user (the
    /// preferred one when it names none), the preferred one chosen.
    /// </summary>
    private void ShowSecondFactor(LoginValidationType preferred, IEnumerable<LoginValidationType>? configured)
    {
        // A null or empty list falls back to the preferred type alone. For example, preferred TOTP
        // with no list shows only the TOTP tab.
        var types = configured?.ToList() is { Count: > 0 } list ? list : [preferred];
        IsTotpTabVisible = types.Contains(LoginValidationType.TOTP);
        IsPassCodeTabVisible = types.Contains(LoginValidationType.PASSCODE);
        IsLoginCardTabVisible = types.Contains(LoginValidationType.LOGINCARD);
        PreferredSecondFactor = preferred;
        // The area becomes visible only after its tabs and the preferred selection are set.
        IsSecondFactorVisible = true;
    }

    /// <summary>
    /// The password step also reports "verification code required" as its result; that only opens
    /// the second factor. In the second-factor step it, like wrong credentials, means the code was
    /// wrong (the password was accepted before).
    /// </summary>
    private void ShowLoginError(LoginResultRestApi result)
    {
        var isSecondFactorStep = _selectedVerificationType != LoginValidationType.UserPassword;
        // In the password step, VerificationCodeRequired is expected: it only clears the message,
        // and the second-factor area is opened by a separate callback. After a code was sent, the
        // same result falls through and is mapped below.
        if (result == LoginResultRestApi.VerificationCodeRequired && !isSecondFactorStep)
        {
            LoginErrorMessage = string.Empty;
            return;
        }

        // The "when" guard covers both patterns of the first arm. INVALID_CREDENTIALS after
        // sending a TOTP code gives the wrong-second-factor text, and the same result after the
        // password step gives the wrong-credentials text. The "!" assumes every key has a text.
        // "#[[drabevexServerUrl]]" is then filled with the checked host name.
        LoginErrorMessage = LocalizationResourceManager.GetL10NString(result switch
        {
            LoginResultRestApi.INVALID_CREDENTIALS or LoginResultRestApi.VerificationCodeRequired when isSecondFactorStep => TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_WRONG2NDFACTOR,
            LoginResultRestApi.INVALID_CREDENTIALS => TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_WRONGCREDENTIALS,
            LoginResultRestApi.BLOCKED => TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_TOOMANYATTEMPTS,
            LoginResultRestApi.PASSWORD_CHANGE_REQUIRED => TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_PASSWORDCHANGEENFORCED,
            LoginResultRestApi.SECOND_FACTOR_SETUP_REQUIRED => TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_TOTPSETUPREQUIRED,
            LoginResultRestApi.WrongUserId => TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_WRONGSSOUSER,
            LoginResultRestApi.Unexpected => TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_LOGINFAILEDUNEXPECTED,
            _ => TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_UNKNOWNAPIERROR
        })!.FillPlaceholder("drabevexServerUrl", HostName!);
    }

    /// <summary>
    /// Returns false so a failed check can set its message and report failure in one return
    /// statement.
    /// </summary>
    private bool SetError(string message)
    {
        LoginErrorMessage = message;
        return false;
    }

    private static bool TryGetHttpUri(string? text, out Uri? uri) =>
        Uri.TryCreate(text, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeHttp);

    private void OnUiThread(Action action)
    {
        // With a dispatcher the action is queued and runs later, after OnUiThread has returned.
        // Without one it runs at once on the calling thread.
        if (_dispatcherWrapper != null)
            _dispatcherWrapper.TryEnqueue(action);
        else
            action();
    }

    private void OnPropertyChanged([CallerMemberName] string? propertyName = null) =>
        PropertyChanged?.Invoke(this, new(propertyName));

    private void SetProperty<T>(ref T field, T value, [CallerMemberName] string? propertyName = null)
    {
        // The static Equals handles null on either side and compares value types by value. An
        // unchanged value raises no notification.
        if (Equals(field, value)) return;
        field = value;
        OnPropertyChanged(propertyName);
    }
}
