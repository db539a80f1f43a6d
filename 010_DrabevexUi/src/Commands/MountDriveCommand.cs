/*
 * Mounts the drive through the mount service. A failure is logged and swallowed, so callers never
 * see an exception from the mount.
 */
using Drabevex.Contracts.Services;
using Drabevex.Ui.Contracts;
using Drabevex.Utilities.Extensions;
using Microsoft.Extensions.Logging;
using System;

namespace Drabevex.Ui.Commands
{
    public class MountDriveCommand : DelegateCommand, IMountDriveCommand
    {
        public MountDriveCommand(
            ILogger logger,
            IMountDriveService mountDriveService)
            : base(async () =>
                   {
                       // This start message is logged before the try, so it appears even when the
                       // mount fails.
                       logger.LogInfoWithScope($"Mounting the drabevex drive ...");
                       try
                       {
                           await mountDriveService.MountDrive();
                       }
                       catch (Exception ex)
                       {
                           logger.LogExceptionWithScope(ex, $"Mounting the drive failed.");
                       }
                   })
        { }
    }
}
