using CommandLine;
using Drabevex.Contracts.Services;
using Drabevex.Utilities.Placeholders;
using Microsoft.Extensions.Logging;

namespace Drabevex.CLI.Commands;

/// <summary>
/// Removes what the client left on this machine for the drive: the box folders with their
/// placeholders, the database rows for them, the sync error states and the sync root's registration.
/// </summary>
[Verb("drive-cleanup", HelpText = "Removes the drive: the local box folders, their placeholders and data, and the sync root's registration.")]
public class DriveCleanupCommand : CliCommandBase<DriveCleanupCommand>
{
    private readonly ILogger? _logger;
    private readonly IDrabevexDbAccessService? _drabevexDbAccessService;
    private readonly IDeleteFromFilesystemService? _deleteFromFilesystemService;
    private readonly IDeleteLocalDataService? _deleteLocalDataService;
    private readonly ISyncErrorStateService? _syncErrorStateService;
    private readonly IMountDriveService? _mountDriveService;

    /// <summary>
    /// Used by the parser for the options object.
    /// </summary>
    public DriveCleanupCommand()
    {
    }

    public DriveCleanupCommand(ILogger logger, IDrabevexDbAccessService drabevexDbAccessService, IDeleteFromFilesystemService deleteFromFilesystemService,
        IDeleteLocalDataService deleteLocalDataService, ISyncErrorStateService syncErrorStateService, IMountDriveService mountDriveService)
    {
        _logger = logger;
        _drabevexDbAccessService = drabevexDbAccessService;
        _deleteFromFilesystemService = deleteFromFilesystemService;
        _deleteLocalDataService = deleteLocalDataService;
        _syncErrorStateService = syncErrorStateService;
        _mountDriveService = mountDriveService;
    }

    protected override int Run(DriveCleanupCommand options, GlobalSwitches globalSwitches)
    {
        try
        {
            RunAsync().GetAwaiter().GetResult();
            return 0;
        }
        catch (Exception ex)
        {
            _logger!.LogError(ex, "Drive cleanup failed");
            return 1;
        }
    }

    private async Task RunAsync()
    {
        foreach (var box in await _drabevexDbAccessService!.GetAllBoxes())
        {
            // The folder goes first: its path is found through the placeholder that the data
            // removal deletes.
            await _deleteFromFilesystemService!.DeleteBoxFromFilesystem(PlaceHolderIdentifierUtilities.CreatePlaceholderIdentifierForDrabevexItem(box), box.Name);
            await _deleteLocalDataService!.RemoveAllLocalDataForBox(box);
        }

        await _syncErrorStateService!.ClearAllSyncErrorStates();
        await _drabevexDbAccessService.DeleteAllPlaceholders();
        _mountDriveService!.UnmountDrive();
    }
}
