/*
 * Code-behind for a login window whose first-factor tabs offer either a basic login or SSO. Enter
 * or the login button both lead to OnLogin. The basic tab validates input and passes the view
 * model a validation type taken from the second-factor tab. The SSO tab lazily builds an embedded
 * WebView2 and navigates it to the SSO URL. Each navigation start reads the cookies for that URL,
 * and once all of them match the host name, the web view is detached and closed and the cookies go
 * to the view model for the SSO login.
 */
using System.Net;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Ui.Converters;
using Drabevex.Ui.ViewModels;
using Microsoft.UI.Xaml;
using Microsoft.UI.Xaml.Controls;
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml.Media;
using Microsoft.Web.WebView2.Core;
using VirtualKey=Windows.System.VirtualKey;

namespace Drabevex.Ui.Views;

public partial class LoginView : BaseWindow, ILoginView
{
    private readonly IAppSettingsService _appSettingsService;

    /// <summary>
    /// Created on the first SSO attempt and set back to null after a successful SSO login, so a
    /// later attempt builds a new one.
    /// </summary>
    private WebView2? _ssoWebView;

    /// <summary>
    /// Stores the creation task so each attempt awaits the same initialization before setting
    /// Source; a finished task returns at once.
    /// </summary>
    private Task? _ssoWebViewInit;

    public LoginViewModel ViewModel { get; }

    public LoginView(
        LoginViewModel viewModel,
        IAppSettingsService appSettingsService,
        IBrandingService brandingService
    ) : base(brandingService, TranslationKeysAsEnum.WINDOWTITLE_LOGIN, 680, 600)
    {
        InitializeComponent();

        BaseMainContainer = MainContainer;
        _appSettingsService = appSettingsService;

        ViewModel = viewModel;

        MainContainer.DataContext = ViewModel;
    }

    public void SetExistingUser(UserModel user) => ViewModel.SetExistingUser(user);

    private async Task OnLogin()
    {
        // Index 0 is the basic login; any other index is handled as SSO.
        if (TabView1stFactorAuth.SelectedIndex == 0)
        {
            if (ViewModel.IsBasicLoginInputCorrect())
            {
                ViewModel.ExecuteLoginAndInitialSync(this.GetLoginValidationTypeFromTabViewIndex());
            }
        }
        else
        {
            if (ViewModel.IsSsoLoginInputCorrect(out var url) && url is not null)
            {
                if (_ssoWebView is null)
                {
                    _ssoWebViewInit = CreateSsoWebView();
                }

                if (_ssoWebViewInit is not null)
                {
                    await _ssoWebViewInit;
                }

                // The null-forgiving operator relies on CreateSsoWebView assigning the field
                // before its first await, which happens synchronously when the task is created.
                _ssoWebView!.Visibility = Visibility.Visible;
                _ssoWebView.Source = url;
            }
        }
    }

    private async Task CreateSsoWebView()
    {
        _ssoWebView = new Microsoft.UI.Xaml.Controls.WebView2()
        {
            MinHeight = 300,
            HorizontalAlignment = HorizontalAlignment.Stretch,
            VerticalAlignment = VerticalAlignment.Stretch,
            Visibility = Visibility.Collapsed
        };

        // Puts the view in row 2 of the SSO tab's grid; if the tab content is not a Grid, the view
        // is never added to the visual tree.
        Grid.SetRow(_ssoWebView, 2);

        _ssoWebView.NavigationStarting += SSOWebView_NavigationStarting;

        if (SsoTabItem.Content is Grid grid)
        {
            grid.Children.Add(_ssoWebView);
        }

        // Attached before the core is ensured so the settings are applied as soon as
        // initialization completes.
        _ssoWebView.CoreWebView2Initialized += (sender, args) =>
        {
            // sender is WebView
            sender.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
            sender.CoreWebView2.Settings.AreDevToolsEnabled = false;
        };

        await this.CreateWebViewWithEnvironment();
    }

    private LoginValidationType GetLoginValidationTypeFromTabViewIndex()
    {
        // With a second factor shown, the selected second-factor tab index is converted back into
        // a validation type; otherwise user/password is used.
        if (ViewModel.IsSecondFactorVisible is true)
        {
            var converter = new LoginValidationTypeToSelectedTabIndexConverter();
            return (LoginValidationType)converter.ConvertBack(
                TabView2ndFactor.SelectedIndex,
                typeof(LoginValidationType),
                null!,
                string.Empty
            );
        }
        return LoginValidationType.UserPassword;
    }

    private async void OnMainContainerKeyUp(object sender, KeyRoutedEventArgs e)
    {
        if (e.Key == VirtualKey.Enter)
        {
            await OnLogin();
            e.Handled = true;
        }
    }

    private async Task CreateWebViewWithEnvironment()
    {
        // WebView2 depends on the folder where executable resides. WinUI3 doesn't have write access to this folder.
        // We need to define the browser root folder where the user have write access.
        var environment = await CoreWebView2Environment.CreateWithOptionsAsync(
                null,
                _appSettingsService.BrowserDataFolder,
                new CoreWebView2EnvironmentOptions()
            );

        // If no environment is returned or the view has been cleared, the core is not ensured and
        // Source is set on an uninitialized view.
        if (_ssoWebView is not null && environment is not null)
        {
            await _ssoWebView.EnsureCoreWebView2Async(environment);
        }
    }

#pragma warning disable VSTHRD100 // Avoid async void methods
    private async void LoginButton_Click(object sender, RoutedEventArgs e) => await OnLogin();
#pragma warning restore VSTHRD100 // Avoid async void methods

    private async void SSOWebView_NavigationStarting(
        WebView2 sender,
        CoreWebView2NavigationStartingEventArgs args
    )
    {
        // Captured before the await so the domain check uses the host name from when navigation
        // started.
        var hostName = ViewModel.HostName;
        var cookie = await this.ReadSsoCookie(sender);

        // ReferenceEquals ignores events from a view that is no longer current. Domains match in
        // either direction: host "portal.corp.test" accepts cookie domain ".corp.test" because the
        // host contains it, while a cookie for "other.test" blocks the login. An empty cookie list
        // also blocks it.
        if (
            cookie.Any()
            && ReferenceEquals(_ssoWebView, sender)
            && hostName is not null
            && cookie.All(c => hostName.Contains(c.Domain) || c.Domain.Contains(hostName))
        )
        {
            // Remove event handler
            if (_ssoWebView is not null)
            {
                // Unsubscribing before Close stops further navigation events from starting a
                // second SSO login.
                _ssoWebView.NavigationStarting -= SSOWebView_NavigationStarting;
                _ssoWebView.Close();
            }
            _ssoWebView = null;
            ViewModel.ExecuteLoginWithSsoAndInitialSync(cookie);
        }
    }

    private async Task<IEnumerable<Cookie>> ReadSsoCookie(WebView2 webView)
    {
        // Get the cookies.
        var cookies = await webView.CoreWebView2.CookieManager.GetCookiesAsync(ViewModel.SsoUrl);
        List<Cookie> cookiesList = new();

        foreach (var cookie in cookies)
        {
            // WebView2 gives Expires in Unix seconds. Values of zero or below, as for session
            // cookies, become DateTime.MaxValue. The cast drops fractional seconds, so
            // 1700000000.7 becomes 1700000000.
            Cookie c =
                new(cookie.Name, cookie.Value, cookie.Path, cookie.Domain)
                {
                    Expires =
                        cookie.Expires > 0
                            ? DateTimeOffset.FromUnixTimeSeconds((long)cookie.Expires).DateTime
                            : DateTime.MaxValue,
                    Secure = cookie.IsSecure,
                    HttpOnly = cookie.IsHttpOnly,
                };
            cookiesList.Add(c);
        }

        return cookiesList;
    }

    private void Btn_Resend_RefreshSubmitted(
        AutoSuggestBox sender,
        AutoSuggestBoxQuerySubmittedEventArgs args
    )
    {
        // The host name is passed as the command parameter.
        ViewModel.ResendSmsCommand.Execute(ViewModel.HostName);
    }

    private void TxtSecondFactorSms_Loaded(object sender, RoutedEventArgs e)
    {
        if (sender is AutoSuggestBox autoSuggestBox)
        {
            // resend sms button
            if (FindVisualChild<Button>(autoSuggestBox, "QueryButton") is { } resendSmsButton)
            {
                ToolTipService.SetToolTip(
                    resendSmsButton,
                    LocalizationResourceManager.GetL10NString(TranslationKeysAsEnum.LOGINVIEW_RESENDSMS_BUTTONNAME)
                );
            }
        }
    }

    /// <summary>
    /// Depth-first, pre-order search that returns the first descendant of type T. When a name is
    /// given, only FrameworkElements with that exact Name count. Returns null if nothing matches.
    /// </summary>
    private T? FindVisualChild<T>(DependencyObject parent, string? name = null)
        where T : DependencyObject
    {
        for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
        {
            var child = VisualTreeHelper.GetChild(parent, i);
            if (child is T t)
            {
                if (name is null || (child as FrameworkElement)?.Name == name)
                {
                    return t;
                }
            }

            var childOfChild = FindVisualChild<T>(child, name);
            if (childOfChild is not null)
            {
                return childOfChild;
            }
        }

        return null; // Not found
    }
}
