/*
 * Shows the login window when asked and turns how it ends into a bool task. After
 * RegisterToLoginRequiredEvent, each LoginRequiredEvent from the coordinator goes through
 * OnLoginRequired to ShowLoginView. ShowLoginView shows the window through the navigation service
 * and attaches handlers that complete a TaskCompletionSource. It then gives the user to the view
 * and awaits the source. A successful login resolves it to true and closes the window; any other
 * close resolves it to false.
 */
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Ui.Views;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.UI.Xaml;
using Windows.Foundation;

namespace Drabevex.Ui.Services;

public class LoginService : ILoginService
{
    private readonly ILogger _logger;
    private readonly INavigationService _navigationService;
    private readonly ITaskCompletionSourceFactory _taskCompletionSourceFactory;
    private IAuthenticationCoordinatorService _coordinatorService;

    public LoginService(ILogger logger, INavigationService navigationService, ITaskCompletionSourceFactory taskCompletionSourceFactory, IAuthenticationCoordinatorService authenticationCoordinatorService)
    {
        _logger = logger;
        _navigationService = navigationService;
        _taskCompletionSourceFactory = taskCompletionSourceFactory;
        _coordinatorService = authenticationCoordinatorService;
    }

    /// <summary>
    /// Each call adds one more subscription, so calling it twice would run OnLoginRequired twice
    /// for one event.
    /// </summary>
    public void RegisterToLoginRequiredEvent()
    {
        _coordinatorService.LoginRequiredEvent += OnLoginRequired;
    }

    public void UnregisterFromLoginRequiredEvent()
    {
        _coordinatorService.LoginRequiredEvent -= OnLoginRequired;
    }

    /// <summary>
    /// Returns false if the view cannot be found or anything throws. Otherwise the task stays
    /// pending until the login succeeds or the window closes.
    /// </summary>
    public async Task<bool> ShowLoginView(UserModel? user)
    {
        try
        {
            _navigationService.ShowWindow<ILoginView>();
            var view = _navigationService.GetWindow<ILoginView>();
            // Shouldn't happen. Window is shown as window so view should be found
            if (view == null)
            {
                _logger.LogError("Login view could not be shown successfully. No view was found in open windows.");
                return false;
            }

            var loginCompletionSource = _taskCompletionSourceFactory.Create<bool>();
            RegisterToEventsForSettingResult(loginCompletionSource, view);
            view.SetExistingUser(user);

            var loginResult = await loginCompletionSource.Task;
            _logger.LogInfoWithScope($"Login view was closed. Login success result: {loginResult}");
            return loginResult;
        }
        catch (Exception ex)
        {
            // A null user is logged as "null". Otherwise the user shows as host name and user id
            // joined by an underscore, e.g. host "srv" and id 7 give "srv_7".
            var userInfoDisplay = user == null ? "null" :
                $"{user.DrabevexHostKey.HostName}_{user.DrabevexHostKey.UserId}";
            _logger.LogExceptionWithScope(ex, $"Error during showing login view for user {userInfoDisplay}");
            return false;
        }
    }

    private async Task<bool> OnLoginRequired(object? sender, Drabevex.Contracts.Events.LoginRequiredEventArgs e)
    {
        return await ShowLoginView(e.User);
    }

    private void RegisterToEventsForSettingResult(TaskCompletionSource<bool> loginCompletionSource, ILoginView view)
    {
        // Named handlers for correct unsubscription on success to avoid multiple Closed
        // event handler, which would lead to wrongly closing windows
        Drabevex.Contracts.Events.LoginCompletedSuccessfullyEventHandler? loginSuccessHandler = null;
        // The result is set to true before CloseWindow. When the Closed event then runs the close
        // handler, its TrySetResult(false) finds the source already completed and has no effect.
        loginSuccessHandler = () =>
        {
            loginCompletionSource.TrySetResult(true);
            view.ViewModel.LoginCompletedSuccessfully -= loginSuccessHandler;
            _navigationService.CloseWindow<ILoginView>();
        };
        // Handles every close that is not a successful login, such as the user dismissing the
        // window.
        TypedEventHandler<object, WindowEventArgs> windowClosedHandler = (sender, args) =>
        {
            loginCompletionSource.TrySetResult(false);
        };

        view.ViewModel.LoginCompletedSuccessfully += loginSuccessHandler;
        view.Closed += windowClosedHandler;
    }
}
