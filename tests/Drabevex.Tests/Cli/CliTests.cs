/*
 * Runs the command-line program in two ways. One goes through Main, with console output and
 * cultures swapped for test values and restored afterwards, and checks help, version, errors and
 * the language switch. The other resolves the verb command classes from a started TestHost after
 * sign-in and box sync. There the sync-root service is a substitute and IUrlOpenerService is
 * replaced, so no drive is registered and no browser opens. Those tests check drive cleanup and
 * how jump-to-web maps a local path to a web URL or refuses it.
 */
using System.Globalization;
using Drabevex.CLI;
using Drabevex.CLI.Commands;
using Drabevex.CLI.Contracts;
using Drabevex.Contracts.Models;
using Drabevex.Contracts.Services;
using Drabevex.Tests.Support;
using Microsoft.Extensions.DependencyInjection;
using NSubstitute;

namespace Drabevex.Tests.Cli;

/// <summary>
/// With DisableParallelization set, this collection never runs at the same time as other
/// collections.
/// </summary>
[CollectionDefinition(nameof(ConsoleCollection), DisableParallelization = true)]
public class ConsoleCollection;

/// <summary>The CLI from Main, with Console and the culture captured; run alone, as they are process-wide.</summary>
[Collection(nameof(ConsoleCollection))]
public class CliMainTests
{
    /// <summary>Stdout is read under the writer's lock: the console logger writes it from its own thread.</summary>
    private static (int Code, Func<string> Out, string Err, CultureInfo UiCulture) RunMain(string startCulture, params string[] args)
    {
        // The originals are saved so that the finally block can restore them even if Main throws.
        var (stdout, stderr, ci, uici) = (Console.Out, Console.Error, CultureInfo.CurrentCulture, CultureInfo.CurrentUICulture);
        var (o, e) = (new StringWriter(), new StringWriter());
        var sync = TextWriter.Synchronized(o);
        Console.SetOut(sync);
        Console.SetError(e);
        // Both cultures start at the same value, so a language switch shows up as a change of the
        // UI culture.
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo(startCulture);
        try
        {
            var code = Program.Main(args);
            // Stdout is returned as a function so a caller can read it again later, after the
            // logger thread has written. The UI culture is captured before finally restores it.
            return (code, () => { lock (sync) return o.ToString(); }, e.ToString(), CultureInfo.CurrentUICulture);
        }
        finally
        {
            Console.SetOut(stdout);
            Console.SetError(stderr);
            CultureInfo.CurrentCulture = ci;
            CultureInfo.CurrentUICulture = uici;
        }
    }

    [Theory]
    [InlineData("", 0, "__/ |", "Usage:", "drabevex-cli [options] <command>", "drive-cleanup", "jump-to-web")]
    [InlineData("--help", 0, "© drabevex", "Description:", "Options:", "--language", "Commands:", "drive-cleanup", "jump-to-web")]
    [InlineData("jump-to-web --help", 0, "drabevex-cli jump-to-web [command-options]", "<path>")]
    [InlineData("foo", 1, "Verb 'foo' is not recognized")]
    public void HelpAndErrors_ArePrintedWithTheirExitCode(string commandLine, int exitCode, params string[] expected)
    {
        // RemoveEmptyEntries turns "" into no arguments at all, which is the plain-banner case.
        var (code, stdout, _, _) = RunMain("en-GB", commandLine.Split(' ', StringSplitOptions.RemoveEmptyEntries));

        Assert.Equal(exitCode, code);
        Assert.All(expected, text => Assert.Contains(text, stdout()));
    }

    [Fact]
    public void Version_PutsTheHeadlineOnStdoutAndTheVersionOnStderr()
    {
        var (code, stdout, stderr, _) = RunMain("en-GB", "--version");

        Assert.Equal(0, code);
        // The version has three or four numeric parts on stderr, and stdout holds the name
        // followed by that same version.
        Assert.Matches(@"^\d+\.\d+\.\d+(\.\d+)?$", stderr.Trim());
        Assert.Equal($"drabevex-cli {stderr.Trim()}", stdout().Trim());
    }

    [Theory]
    [InlineData("de-DE", "de-DE", "Beschreibung:", "Befehle:")]
    [InlineData("zz_!!", "it-IT", "Descrizione:", "Comandi:")]     // unknown: logged, the current culture kept
    public async Task LanguageSwitch_ChoosesTheCultureOfTheTexts(string language, string culture, params string[] expected)
    {
        var (code, stdout, _, uiCulture) = RunMain("it-IT", "-l", language, "--help");

        Assert.Equal(0, code);
        Assert.Equal(culture, uiCulture.Name);
        Assert.All(expected, text => Assert.Contains(text, stdout()));
        // The culture error is logged from the logger's thread and may arrive after Main has
        // returned, so stdout is polled until it appears.
        if (language != culture)
            await TestHost.Until(() => Task.FromResult(stdout().Contains("Miss-Configuration for the current CultureInfo")));
    }
}

/// <summary>
/// The verbs through their command classes as the full host builds them, with only the Windows
/// boundary doubled. Seed: alice's b1 "Projects" (d1 Contracts/{f2 offer.txt}) and b2 "Alice private".
/// </summary>
public class CliCommandTests
{
    [Fact]
    public async Task DriveCleanup_LeavesNoBoxFoldersPlaceholdersRowsOrSyncRoot()
    {
        await using var h = await new TestHost().StartAsync();
        await h.LoginAsync("alice", "alice-pw");
        await h.SelectAndSyncAsync("b1", "b2");
        var db = h.Get<IDrabevexDbAccessService>();
        var syncRoot = h.Get<IStorageProviderSyncRootService>();
        // The sync-root service is a substitute. Reporting it as registered sends the cleanup down
        // the path that unregisters the drive, which is checked once at the end.
        syncRoot.IsSyncRootAlreadyRegistered().Returns(true);
        Assert.NotEqual(0, await db.CountPlaceholders());
        Assert.True(Directory.Exists(h.InSyncRoot("Alice private")));

        // The host-built instance supplies the dependencies, while the new instance passed in
        // carries the verb's arguments; 0 means success.
        Assert.Equal(0, h.Get<DriveCleanupCommand>().FuncRun(new DriveCleanupCommand(), new GlobalSwitches()));

        Assert.Equal(0, await db.CountPlaceholders());
        Assert.Empty(await db.GetAllBoxes());
        // The key is alice's user id, under which the synced files were stored.
        Assert.Empty(await db.GetAllFilesByBox("b1", new DrabevexHostKey { HostName = h.HostName, UserId = "u1alice" }));
        Assert.Empty(await db.GetAllItemSyncStates());
        Assert.False(Directory.Exists(h.InSyncRoot("Projects")));
        Assert.False(Directory.Exists(h.InSyncRoot("Alice private")));
        syncRoot.Received(1).UnregisterDrive();
    }

    private static async Task<(TestHost Host, IUrlOpenerService Opener)> SyncedHostWithOpener()
    {
        var opener = Substitute.For<IUrlOpenerService>();
        // ReturnsForAnyArgs makes every Open succeed, so only the URL passed decides the
        // assertion.
        opener.Open(default!).ReturnsForAnyArgs(true);
        // Registered as a singleton in the host's services, so the commands resolve this
        // substitute.
        var h = await new TestHost(configure: s => s.AddSingleton(opener)).StartAsync();
        await h.LoginAsync("alice", "alice-pw");
        await h.SelectAndSyncAsync("b1");
        return (h, opener);
    }

    [Theory]
    [InlineData("Projects", "/#/main/box/b1")]
    [InlineData("Projects/Contracts", "/#/main/box/b1/folder/d1")]
    [InlineData("Projects/Contracts/offer.txt", "/#/main/box/b1/folder/d1/file/f2/properties")]
    public async Task JumpToWeb_OpensTheUrlOfTheItemAtThePath(string relativePath, string urlPath)
    {
        var (h, opener) = await SyncedHostWithOpener();
        // Disposes the host when the test ends.
        await using var _ = h;

        // The path segments are joined below the sync root: a box, a folder or a file.
        var code = h.Get<JumpToWebCommand>().FuncRun(new JumpToWebCommand { Path = h.InSyncRoot(relativePath.Split('/')) }, new GlobalSwitches());

        Assert.Equal(0, code);
        opener.Received(1).Open($"https://{h.HostName}{urlPath}");
    }

    [Theory]
    [InlineData("")]                       // the sync root itself
    [InlineData("/../outside.txt")]
    [InlineData("Evil/Projects")]          // a sibling folder whose name starts like the root
    [InlineData("/Projects/missing.txt")]  // inside, but no item of the drive
    public async Task JumpToWeb_RefusesAPathWithoutAnItemOfTheDrive(string suffix)
    {
        var (h, opener) = await SyncedHostWithOpener();
        await using var _ = h;

        // The suffix is appended to the root as a raw string, so "Evil/Projects" becomes a sibling
        // name that begins with the root's name, and "" is the root itself. Every case must exit
        // with 1 and never call the opener.
        var code = h.Get<JumpToWebCommand>().FuncRun(new JumpToWebCommand { Path = h.SyncRoot + suffix }, new GlobalSwitches());

        Assert.Equal(1, code);
        opener.DidNotReceiveWithAnyArgs().Open(default!);
    }
}
