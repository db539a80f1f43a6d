/*
 * Checks the rules of LoginViewModel and SelectBoxesViewModel without a server. The login command
 * is a substitute whose Execute calls back into the UserLoginBasicAuth parameter it receives. Each
 * login test scripts which callbacks the view model gets (verification needed, an error, or
 * success) and then inspects the visible tabs, the error text and the request that was sent. The
 * box-selection test builds its view model over substituted database, dialog and sync services. It
 * checks that a confirmed selection is written back and synced, and that a declined one changes
 * nothing.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Services.Utilities;
using Drabevex.Ui.Contracts;
using Drabevex.Ui.ViewModels;
using Drabevex.Ui.ViewModels.ListViewItems;
using Microsoft.Extensions.Logging.Abstractions;
using NSubstitute;

namespace Drabevex.Tests.Ui;

/// <summary>
/// The rules of the login and box-selection view models, with their commands and services doubled.
/// </summary>
public class ViewModelRuleTests
{
    /// <summary>
    /// Scripted per test through LoginAnswers; xUnit builds a new class instance for each test, so
    /// scripts do not carry over between tests.
    /// </summary>
    private readonly ILoginCommand _login = Substitute.For<ILoginCommand>();
    private readonly LoginViewModel _vm;

    public ViewModelRuleTests()
    {
        var branding = Substitute.For<IBrandingService>();
        branding.UrlDefaultPlatformHost.Returns("my.platform.example");
        _vm = new LoginViewModel(_login, Substitute.For<ILoginWithSsoCommand>(), Substitute.For<IResendSmsCommand>(), Substitute.For<IShowAboutCommand>(),
            new ErrorToTranslatedMessageService(), branding, null);
    }

    /// <summary>The login command answers the next Execute through the callbacks of its parameter.</summary>
    private void LoginAnswers(Action<UserLoginBasicAuth> answer) =>
        _login.When(c => c.Execute(Arg.Any<object>())).Do(ci => answer((UserLoginBasicAuth)ci[0]));

    private void EnterCredentials(string server = "https://127.0.0.1:8443", string user = "alice", string password = "pw")
    {
        _vm.ServerUrl = server;
        _vm.UserName = user;
        _vm.Password = password;
    }

    [Theory]
    [InlineData("https://127.0.0.1:8443", "alice", "pw", null)]
    [InlineData("not a url", "alice", "pw", TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_INVALIDURIFORMATSERVERURL)]
    [InlineData("ftp://host", "alice", "pw", TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_INVALIDURIFORMATSERVERURL)]
    [InlineData("https://host", "", "pw", TranslationKeysAsEnum.LOGIN_ERROR_EMAIL_OR_PASSWORD_EMPTY)]
    [InlineData("https://host", "alice", "", TranslationKeysAsEnum.LOGIN_ERROR_EMAIL_OR_PASSWORD_EMPTY)]
    public void BasicLoginInputIsChecked(string server, string user, string password, TranslationKeysAsEnum? error)
    {
        EnterCredentials(server, user, password);

        Assert.Equal(error == null, _vm.IsBasicLoginInputCorrect());
        Assert.Equal(error?.GetL10NString() ?? string.Empty, _vm.LoginErrorMessage);
        Assert.Equal(error != null, _vm.HasLoginError);
        // HostName keeps the host and port of the URL and drops the scheme.
        if (error == null)
            Assert.Equal("127.0.0.1:8443", _vm.HostName);
    }

    [Theory]
    [InlineData("https://127.0.0.1:8443/acme", null, null)]
    [InlineData("acme", null, TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_INVALIDURLSSOLOGINURL)]
    [InlineData("https://127.0.0.1:8443/acme", "other.example", TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_HOSTNAMENOTMATCHING)]
    public void SsoInputIsCheckedAgainstTheKnownUser(string ssoUrl, string? knownHost, TranslationKeysAsEnum? error)
    {
        // A known user pins the host: an SSO URL on a different host than that user's fails even
        // when it is well formed.
        if (knownHost != null)
            _vm.SetExistingUser(new UserModel { DrabevexHostKey = new DrabevexHostKey { HostName = knownHost, UserId = "u3carol" }, UserName = "carol" });
        _vm.SsoUrl = ssoUrl;

        // On success the parsed URL comes back through the out parameter; on failure it is null. A
        // bare "acme" has no scheme and fails as an invalid SSO URL.
        Assert.Equal(error == null, _vm.IsSsoLoginInputCorrect(out var url));
        Assert.Equal(error == null ? new Uri(ssoUrl) : null, url);
        Assert.Equal(error?.GetL10NString() ?? string.Empty, _vm.LoginErrorMessage);
    }

    [Theory]
    [InlineData(LoginValidationType.PASSCODE, new[] { LoginValidationType.PASSCODE, LoginValidationType.TOTP, LoginValidationType.LOGINCARD }, true, true, true)]
    [InlineData(LoginValidationType.TOTP, new[] { LoginValidationType.TOTP }, true, false, false)]
    [InlineData(LoginValidationType.LOGINCARD, new LoginValidationType[0], false, false, true)]
    public void SecondFactorShowsTheTabsTheServerNames(LoginValidationType preferred, LoginValidationType[] configured, bool totp, bool passCode, bool loginCard)
    {
        // Mimics a server asking for a second factor: first the types, then
        // VerificationCodeRequired, which the view model shows as a prompt rather than an error,
        // as HasLoginError stays false.
        LoginAnswers(c =>
        {
            c.OnVerificationCodeNeeded(preferred, configured);
            c.OnLoginError(LoginResultRestApi.VerificationCodeRequired);
        });
        EnterCredentials();
        Assert.True(_vm.IsBasicLoginInputCorrect());

        _vm.ExecuteLoginAndInitialSync(LoginValidationType.UserPassword);

        Assert.True(_vm.IsSecondFactorVisible);
        // The tabs follow the configured list and the preferred type: with an empty list and
        // LOGINCARD preferred, only the login-card tab shows; with TOTP alone, only TOTP.
        Assert.Equal((totp, passCode, loginCard), (_vm.IsTotpTabVisible, _vm.IsPassCodeTabVisible, _vm.IsLoginCardTabVisible));
        Assert.False(_vm.HasLoginError);
    }

    /// <summary>
    /// The same server result maps to different texts depending on the step. INVALID_CREDENTIALS
    /// means wrong credentials on the password step but a wrong second factor on PASSCODE.
    /// VerificationCodeRequired on a TOTP step also counts as a wrong second factor.
    /// </summary>
    [Theory]
    [InlineData(LoginResultRestApi.INVALID_CREDENTIALS, LoginValidationType.UserPassword, TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_WRONGCREDENTIALS)]
    [InlineData(LoginResultRestApi.INVALID_CREDENTIALS, LoginValidationType.PASSCODE, TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_WRONG2NDFACTOR)]
    [InlineData(LoginResultRestApi.VerificationCodeRequired, LoginValidationType.TOTP, TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_WRONG2NDFACTOR)]
    [InlineData(LoginResultRestApi.BLOCKED, LoginValidationType.UserPassword, TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_TOOMANYATTEMPTS)]
    [InlineData(LoginResultRestApi.PASSWORD_CHANGE_REQUIRED, LoginValidationType.UserPassword, TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_PASSWORDCHANGEENFORCED)]
    [InlineData(LoginResultRestApi.SECOND_FACTOR_SETUP_REQUIRED, LoginValidationType.UserPassword, TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_TOTPSETUPREQUIRED)]
    [InlineData(LoginResultRestApi.WrongUserId, LoginValidationType.UserPassword, TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_WRONGSSOUSER)]
    [InlineData(LoginResultRestApi.Unexpected, LoginValidationType.LOGINCARD, TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_LOGINFAILEDUNEXPECTED)]
    [InlineData(LoginResultRestApi.NotSuccessful, LoginValidationType.UserPassword, TranslationKeysAsEnum.LOGINVIEW_ERRORMESSAGE_UNKNOWNAPIERROR)]
    public void EachLoginFailureShowsItsText(LoginResultRestApi result, LoginValidationType step, TranslationKeysAsEnum expected)
    {
        // Captures the request so the test can check what the view model sent to the command.
        UserLoginBasicAuth? sent = null;
        LoginAnswers(c =>
        {
            sent = c;
            c.OnLoginError(result);
        });
        EnterCredentials();
        // Set for every case; the request carries it only when the step is a second factor.
        _vm.SecondFactor = "123456";
        Assert.True(_vm.IsBasicLoginInputCorrect());

        _vm.ExecuteLoginAndInitialSync(step);

        Assert.Equal((step == LoginValidationType.UserPassword ? "" : "123456", step, "127.0.0.1:8443"), (sent!.VerificationCode, sent.SelectedVerificationType, sent.HostName));
        // The texts that link to the server's help name the server the login went to.
        Assert.Equal(expected.GetL10NString()!.Replace("#[[drabevexServerUrl]]", "127.0.0.1:8443"), _vm.LoginErrorMessage);
        Assert.True(_vm.HasLoginError);
    }

    [Fact]
    public void SuccessfulLoginIsReported()
    {
        var reported = false;
        // The event has fired by the time ExecuteLoginAndInitialSync returns, because the
        // substitute calls back inside Execute.
        _vm.LoginCompletedSuccessfully += () => reported = true;
        LoginAnswers(c => c.OnLoginCompletedSuccessfully());
        EnterCredentials();
        Assert.True(_vm.IsBasicLoginInputCorrect());

        _vm.ExecuteLoginAndInitialSync(LoginValidationType.UserPassword);

        Assert.True(reported);
    }

    /// <summary>
    /// Primary confirms the dialog and Secondary declines it; only a confirmation saves, writes and
    /// syncs.
    /// </summary>
    [Theory]
    [InlineData(DialogResult.Primary, true)]
    [InlineData(DialogResult.Secondary, false)]
    public async Task BoxSelectionIsWrittenBackAfterConfirmation(DialogResult answer, bool written)
    {
        var host = new DrabevexHostKey { HostName = "127.0.0.1:8443", UserId = "u1alice" };
        var boxes = new[] { new BoxModel { DrabevexId = "b1", DrabevexHostKey = host, SelectedForSync = false }, new BoxModel { DrabevexId = "b2", DrabevexHostKey = host, SelectedForSync = true } };
        var db = Substitute.For<IDrabevexDbAccessService>();
        // Returns the same BoxModel objects the test inspects later, so changes the view model
        // makes to them show up in boxes.
        db.GetBoxByKey(host, Arg.Any<string>()).Returns(ci => boxes.Single(b => b.DrabevexId == ci.ArgAt<string>(1)));
        var dialogs = Substitute.For<IUserInteractionService>();
        dialogs.ShowDialog(default!, default, default, default, default, default, default).ReturnsForAnyArgs(answer);
        var sync = Substitute.For<ISyncService>();
        var vm = new SelectBoxesViewModel(NullLogger.Instance, db, dialogs, sync);
        var saved = new TaskCompletionSource();
        vm.SelectionSaved += (_, _) => saved.TrySetResult();

        vm.SetData(boxes.Select(b => new BoxListViewItemModel
        {
            HostKey = host, DrabevexId = b.DrabevexId, BoxName = b.DrabevexId, Description = "", BoxType = "DATAROOM", BoxTypeImagePath = "", IsSelectedForSync = b.SelectedForSync
        }), "Alice (127.0.0.1:8443)");
        // The filter narrows Items to b1, so Select All selects only the visible box and leaves b2
        // as it was.
        vm.FilterText = "b1";
        Assert.Equal(["b1"], vm.Items.Select(i => i.DrabevexId));
        vm.SelectAllCommand.Execute(null);
        vm.FilterText = "";
        // Net change: b1 goes from false to true and b2 from true to false, which gives two box
        // updates, so InsertOrUpdateBox is expected twice.
        vm.Items.Single(i => i.DrabevexId == "b2").IsSelectedForSync = false;
        vm.StartSyncCommand.Execute(null);

        // The wait runs only when a save is expected; when declined, the task is checked right
        // away and must still be incomplete.
        if (written)
            await saved.Task.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Equal(written, saved.Task.IsCompleted);
        // A declined dialog leaves both models at their starting values, with b1 false and b2
        // true.
        Assert.Equal((written, !written), (boxes[0].SelectedForSync, boxes[1].SelectedForSync));
        await db.Received(written ? 2 : 0).InsertOrUpdateBox(Arg.Any<BoxModel>());
        await sync.Received(written ? 1 : 0).SyncForAllActiveSessions();
    }
}
