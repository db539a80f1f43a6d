/*
 * Mounts the drive asynchronously, and disconnects or unmounts it synchronously.
 */
namespace Drabevex.Contracts.Services;

public interface IMountDriveService
{
    Task MountDrive();
    void DisconnectDrive();
    void UnmountDrive();
}
