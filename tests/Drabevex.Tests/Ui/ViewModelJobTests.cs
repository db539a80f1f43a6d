/*
 * Drives the login and box-selection view models end to end through a started TestHost. The first
 * test logs in with a password and waits for the second-factor prompt. It then maps the server's
 * preferred factor to a tab index and back through the view's converter, and finishes with the
 * code from host.SmsCode(). The second test registers a substituted selection view whose ViewModel
 * is resolved from the container, so the test holds the same instance the selection service shows.
 * It deselects a synced box, confirms the removal dialog, and checks that the box stays deselected
 * and its folder stays gone after another sync.
 */
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.L10N;
using Drabevex.Tests.Support;
using Drabevex.Ui.Converters;
using Drabevex.Ui.ViewModels;
using Drabevex.Ui.Views;
using Microsoft.Extensions.DependencyInjection;
using NSubstitute;

namespace Drabevex.Tests.Ui;

/// <summary>
/// The login and box-selection view models as the tray builds them (TestHost), against the server
/// stand-in; their XAML views do not compile here.
/// </summary>
public class ViewModelJobTests
{
    /// <summary>
    /// Upper bound for every awaited completion in this class, so a hung login or sync fails the
    /// test instead of blocking it.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(15);

    [Fact]
    public async Task TheSecondFactorTabOfTheServersPreferredTypeIsChosen()
    {
        await using var host = await new TestHost().StartAsync();
        var vm = host.Get<LoginViewModel>();
        // Completed by the LoginCompletedSuccessfully event and awaited last, so the test passes
        // only once the second login step succeeds.
        var done = new TaskCompletionSource();
        vm.LoginCompletedSuccessfully += () => done.TrySetResult();
        (vm.ServerUrl, vm.UserName, vm.Password) = ($"https://{host.HostName}", "bob", "bob-pw");
        Assert.True(vm.IsBasicLoginInputCorrect());

        vm.ExecuteLoginAndInitialSync(LoginValidationType.UserPassword);

        // The first call stops at the second factor; polling until the prompt is visible keeps the
        // next steps from racing the server's answer.
        await TestHost.Until(() => Task.FromResult(vm.IsSecondFactorVisible));
        // The login view selects the tab through the converter and reads the type back from the tab.
        var converter = new LoginValidationTypeToSelectedTabIndexConverter();
        var tab = converter.Convert(vm.PreferredSecondFactor, typeof(int), null!, "");
        // Index 1 is what the converter gives for the preferred type this server reports; the code
        // entered next comes from host.SmsCode().
        Assert.Equal(1, tab);
        vm.SecondFactor = host.SmsCode();
        // Converting the tab index back yields the validation type for the second step, the same
        // way the view reads it.
        vm.ExecuteLoginAndInitialSync((LoginValidationType)converter.ConvertBack(tab, typeof(LoginValidationType), null!, ""));
        await done.Task.WaitAsync(Wait);
    }

    [Fact]
    public async Task ADeselectedBoxStaysOutOfTheSyncAndItsFolderIsRemoved()
    {
        SelectBoxesViewModel? vm = null;
        // The view factory stores the view model it hands out in vm, so the test drives the very
        // instance ShowBoxSelection displays.
        await using var host = await new TestHost(configure: services => services.AddTransient(sp =>
        {
            var view = Substitute.For<ISelectBoxesView>();
            view.ViewModel.Returns(vm = sp.GetRequiredService<SelectBoxesViewModel>());
            return view;
        })).StartAsync();
        // Set before login so only the box chosen by SelectAndSyncAsync is synced and gets its
        // Projects folder.
        host.Get<IAppSettingsService>().BoxSelectionBehaviour = BoxSelectionBehaviour.NoneSelected;
        await host.LoginAsync("alice", "alice-pw");
        await host.SelectAndSyncAsync("b1");
        Assert.True(Directory.Exists(host.InSyncRoot("Projects")));
        var dialogs = host.Get<IUserInteractionService>();
        // Every dialog answers Primary, which confirms the removal of the local box.
        dialogs.ShowDialog(default!, default, default, default, default, default, default).ReturnsForAnyArgs(DialogResult.Primary);
        var alice = new DrabevexHostKey { HostName = host.HostName, UserId = "u1alice" };
        await host.Get<IShowBoxSelectionViewService>().ShowBoxSelection(alice);
        var saved = new TaskCompletionSource();
        vm!.SelectionSaved += (_, _) => saved.TrySetResult();

        vm.Items.Single(i => i.DrabevexId == "b1").IsSelectedForSync = false;
        vm.StartSyncCommand.Execute(null);

        await saved.Task.WaitAsync(Wait);
        // Exactly one confirmation is shown, with the removed-items placeholder filled with 1 for
        // the single deselected box.
        await dialogs.Received(1).ShowDialog(
            TranslationKeysAsEnum.REMOVELOCALBOXES_CONFIRMATIONDIALOG_MESSAGE.GetL10NString()!.Replace("#[[totalNumberOfRemovedItems]]#", "1"),
            Arg.Any<(string, Action)>(), Arg.Any<(string, Action)?>(), Arg.Any<(string, Action)?>(), Arg.Any<string?>(), Arg.Any<string?>(), Arg.Any<bool>());
        var sync = host.Get<ISyncService>();
        // Waits until no sync runs and the folder is gone, then syncs again to show the
        // deselection persists and the folder is not recreated.
        await TestHost.Until(() => Task.FromResult(!sync.IsSyncRunning() && !Directory.Exists(host.InSyncRoot("Projects"))));
        await sync.SyncForAllActiveSessions();
        Assert.False((await host.Get<IDrabevexDbAccessService>().GetBoxByKey(alice, "b1"))!.SelectedForSync);
        Assert.False(Directory.Exists(host.InSyncRoot("Projects")));
    }
}
