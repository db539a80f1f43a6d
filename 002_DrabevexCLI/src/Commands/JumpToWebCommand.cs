/*
 * Maps a local path to its stored placeholder and opens that item's page in the web front end. Run
 * makes the path relative to the sync root, rejects paths outside it, looks up the placeholder,
 * derives host key and item id from its identifier, builds the address and opens it, returning 1
 * at the first failure.
 */
using CommandLine;
using Drabevex.CLI.Contracts;
using Drabevex.Contracts.Enums;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Placeholders;
using Microsoft.Extensions.Logging;

namespace Drabevex.CLI.Commands;

/// <summary>
/// Opens the web front end's page of the box, folder or file at a path inside the sync root.
/// </summary>
[Verb("jump-to-web", HelpText = "Opens the page of a box, folder or file of the drive in the web front end.")]
public class JumpToWebCommand : CliCommandBase<JumpToWebCommand>
{
    /// <summary>
    /// These stay null on the instance the parser builds through the parameterless constructor. Run
    /// dereferences them with !, so it must be called on the instance the host builds through the
    /// injecting constructor.
    /// </summary>
    private readonly ILogger? _logger;
    private readonly ISyncRootSettingsService? _syncRootSettingsService;
    private readonly IDrabevexDbAccessService? _drabevexDbAccessService;
    private readonly IWebFrontendUrlBuilderService? _webFrontendUrlBuilderService;
    private readonly IUrlOpenerService? _urlOpenerService;

    [Value(0, MetaName = "<path>", Required = true)]
    public string Path { get; set; } = string.Empty;

    /// <summary>
    /// Used by the parser for the options object.
    /// </summary>
    public JumpToWebCommand()
    {
    }

    public JumpToWebCommand(ILogger logger, ISyncRootSettingsService syncRootSettingsService, IDrabevexDbAccessService drabevexDbAccessService,
        IWebFrontendUrlBuilderService webFrontendUrlBuilderService, IUrlOpenerService urlOpenerService)
    {
        _logger = logger;
        _syncRootSettingsService = syncRootSettingsService;
        _drabevexDbAccessService = drabevexDbAccessService;
        _webFrontendUrlBuilderService = webFrontendUrlBuilderService;
        _urlOpenerService = urlOpenerService;
    }

    protected override int Run(JumpToWebCommand options, GlobalSwitches globalSwitches)
    {
        // GetFullPath first resolves a relative argument against the current directory. With the
        // root C:\Sync, the path C:\Sync\Box1\a.txt gives "Box1\a.txt". The root itself gives ".",
        // C:\Other gives "..\Other", and a path on another drive comes back rooted; the check
        // below rejects all three.
        var relativePath = System.IO.Path.GetRelativePath(_syncRootSettingsService!.SyncRootPath, System.IO.Path.GetFullPath(options.Path));
        if (relativePath == "." || relativePath.StartsWith("..") || System.IO.Path.IsPathRooted(relativePath))
        {
            _logger!.LogError("The path is not inside the sync root {SyncRootPath}", _syncRootSettingsService.SyncRootPath);
            return 1;
        }

        // Run is synchronous, so it blocks on each asynchronous service call in turn.
        var placeholder = _drabevexDbAccessService!.GetPlaceholderByRelativePath(relativePath).GetAwaiter().GetResult();
        if (placeholder is null)
        {
            _logger!.LogError("No box, folder or file of the drive is stored for the path");
            return 1;
        }

        var (drabevexHostKey, drabevexItemId) = PlaceHolderIdentifierUtilities.GetDrabevexInfoFromPlaceholderItem(placeholder.Identifier);
        // The front end shows a file's properties; boxes and folders are opened.
        var action = placeholder.PlaceholderTargetType == PlaceholderTargetType.File ? WebFrontendAction.PROPERTIES : WebFrontendAction.OPEN;
        var url = _webFrontendUrlBuilderService!.GetUrl(drabevexHostKey, drabevexItemId, action).GetAwaiter().GetResult();

        // The && short-circuits, so an empty or null URL never reaches the opener and yields 1. A
        // false from the opener also yields 1.
        return !string.IsNullOrEmpty(url) && _urlOpenerService!.Open(url) ? 0 : 1;
    }
}
